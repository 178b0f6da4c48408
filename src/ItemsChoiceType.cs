/*
 * Names the personal, address and contact fields a serialized choice can carry;
 * IncludeInSchema=false keeps the enum out of generated XML schemas.
 */
using System;

[Serializable]
[System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false)]
public enum ItemsChoiceType
{
    AndarLado,
    Apelido,
    CodigoDiCoFreResidencia,
    Cp3,
    Cp4,
    DataNascimento,
    Email,
    FormacaoAcademica,
    LocalPostal,
    Morada,
    Nacionalidade,
    NaturalidadePais,
    NomeProprio,
    NumDoc,
    NumPorta,
    Profissao,
    SituacaoEmprego,
    TelfFixo,
    TelfMovel,
    TelfTrab,
    TipoDoc,
}
