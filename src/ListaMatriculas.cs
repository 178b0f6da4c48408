#pragma warning disable 1591
namespace ProxyXML2019;

/// <summary>
/// The root element is namespace-qualified, but its children use an empty namespace, so unqualified
/// TotalMatriculas and Matricula elements are expected inside a qualified root.
/// </summary>
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://gepe.min.edu.pt/mnet/schemas/matricula/v1")]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://gepe.min.edu.pt/mnet/schemas/matricula/v1", IsNullable=false)]
public class ListaMatriculas {
    /// <summary>
    /// Read as given, with a range of 0 to 65535. Nothing here checks it against the number of
    /// Matricula entries.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Namespace="")]
    public ushort TotalMatriculas {
        get;
        set;
    }

    /// <summary>
    /// Each Matricula child element maps straight to one array entry, with no wrapper element
    /// around them.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("Matricula", Namespace="")]
    public Matricula[] Matricula {
        get;
        set;
    }
}

/// <summary>
/// The XmlRoot with an empty namespace lets a single record be serialized or read on its own as
/// well as inside the list.
/// </summary>
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class Matricula {
    public int IdMatricula {
        get;
        set;
    }

    public string Tipo {
        get;
        set;
    }

    public MatriculaAluno Aluno {
        get;
        set;
    }

    public MatriculaEncarregadoEducacao EncarregadoEducacao {
        get;
        set;
    }

    public MatriculaPai Pai {
        get;
        set;
    }

    public MatriculaMae Mae {
        get;
        set;
    }

    /// <summary>
    /// Repeated Escola elements appear directly under Matricula, one per preferred school.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("Escola")]
    public Escola[] Escola {
        get;
        set;
    }

    public MatriculaInformacaoMedica InformacaoMedica {
        get;
        set;
    }

    public MatriculaInformacaoAdicional InformacaoAdicional {
        get;
        set;
    }

    public string Estado {
        get;
        set;
    }

    /// <summary>
    /// A missing element and an explicit 0 both leave MotivoPai at 0, so MotivoPaiSpecified is what
    /// tells them apart after reading. It must be set to true for the value to be written.
    /// </summary>
    public byte MotivoPai {
        get;
        set;
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MotivoPaiSpecified {
        get;
        set;
    }

    public byte MotivoMae {
        get;
        set;
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool MotivoMaeSpecified {
        get;
        set;
    }

    /// <summary>
    /// Kept as raw text, with no conversion to a boolean.
    /// </summary>
    public string EstaDelegadaNaUO {
        get;
        set;
    }
}

/// <summary>
/// The student's date fields are plain strings, so any date conversion falls to the code that
/// consumes this object.
/// </summary>
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class MatriculaAluno {
    public string NomeProprio {
        get;
        set;
    }

    public string Apelido {
        get;
        set;
    }

    public string Sexo {
        get;
        set;
    }

    public string DataNascimento {
        get;
        set;
    }

    public int NaturalidadePais {
        get;
        set;
    }

    public int Nacionalidade {
        get;
        set;
    }

    public string LocalPostal {
        get;
        set;
    }

    /// <summary>
    /// The postal code parts are strings, so their text, including leading zeros, is kept as
    /// written.
    /// </summary>
    public string Cp3 {
        get;
        set;
    }

    public string Cp4 {
        get;
        set;
    }

    public string CodigoDiCoFreResidencia {
        get;
        set;
    }

    public string Morada {
        get;
        set;
    }

    public string NumPorta {
        get;
        set;
    }

    public string AndarLado {
        get;
        set;
    }

    public int TipoDoc {
        get;
        set;
    }

    public string NumDoc {
        get;
        set;
    }

    public string DataValidadeDoc {
        get;
        set;
    }

    public string NumSns {
        get;
        set;
    }

    /// <summary>
    /// Uses ulong, the widest numeric member here, so a long identifier fits without overflow.
    /// </summary>
    public ulong NumNiss {
        get;
        set;
    }

    public int NumNif {
        get;
        set;
    }

    public string Email {
        get;
        set;
    }

    /// <summary>
    /// Written only when TelfFixoSpecified is true, and an absent phone reads back as 0 with the
    /// flag false.
    /// </summary>
    public int TelfFixo {
        get;
        set;
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool TelfFixoSpecified {
        get;
        set;
    }

    public int TelfMovel {
        get;
        set;
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool TelfMovelSpecified {
        get;
        set;
    }

    /// <summary>
    /// Has no Specified flag, so it is always written, even as 0.
    /// </summary>
    public int ContactoEmergencia {
        get;
        set;
    }

    public int AnosFrequentadosPreEscolar {
        get;
        set;
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool AnosFrequentadosPreEscolarSpecified {
        get;
        set;
    }

    public string EstabelecimentoPreEscolar {
        get;
        set;
    }

    public int CodigoGEPE {
        get;
        set;
    }

    /// <summary>
    /// Follows the same pairing rule as the phone numbers: CodigoGEPE is emitted only with its flag
    /// set.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool CodigoGEPESpecified {
        get;
        set;
    }

    public int CodigoDGRHE {
        get;
        set;
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool CodigoDGRHESpecified {
        get;
        set;
    }
}

/// <summary>
/// Groups the guardian's residence and work addresses. In the work group, CodigoDiCoFreTrabalho,
/// Cp4Trabalho and Cp3Trabalho are strings that still have Specified flags, so they are left out on
/// write unless the flag is set, even when the string is not null.
/// </summary>
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class MatriculaEncarregadoEducacao {
    public int Parentesco {
        get;
        set;
    }

    public string NomeProprio {
        get;
        set;
    }

    public string Apelido {
        get;
        set;
    }

    public string Sexo {
        get;
        set;
    }

    public string DataNascimento {
        get;
        set;
    }

    public int NaturalidadePais {
        get;
        set;
    }

    public int Nacionalidade {
        get;
        set;
    }

    public string LocalPostalResidencia {
        get;
        set;
    }

    public string Cp3Residencia {
        get;
        set;
    }

    public string Cp4Residencia {
        get;
        set;
    }

    public string CodigoDiCoFreResidencia {
        get;
        set;
    }

    public string MoradaResidencia {
        get;
        set;
    }

    public string NumPortaResidencia {
        get;
        set;
    }

    public string AndarLadoResidencia {
        get;
        set;
    }

    public int TipoDoc {
        get;
        set;
    }

    public string NumDoc {
        get;
        set;
    }

    /// <summary>
    /// Profissao, SituacaoEmprego and FormacaoAcademica have no flags, so they are always written
    /// and reading requires numbers in the short and byte ranges.
    /// </summary>
    public short Profissao {
        get;
        set;
    }

    public byte SituacaoEmprego {
        get;
        set;
    }

    public byte FormacaoAcademica {
        get;
        set;
    }

    public string CodigoDiCoFreTrabalho {
        get;
        set;
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool CodigoDiCoFreTrabalhoSpecified {
        get;
        set;
    }

    public string MoradaTrabalho {
        get;
        set;
    }

    public string NumPortaTrabalho {
        get;
        set;
    }

    public string AndarLadoTrabalho {
        get;
        set;
    }

    public string Cp4Trabalho {
        get;
        set;
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool Cp4TrabalhoSpecified {
        get;
        set;
    }

    public string Cp3Trabalho {
        get;
        set;
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool Cp3TrabalhoSpecified {
        get;
        set;
    }

    public string LocalPostalTrabalho {
        get;
        set;
    }

    public string Email {
        get;
        set;
    }

    public int TelfFixo {
        get;
        set;
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool TelfFixoSpecified {
        get;
        set;
    }

    public int TelfMovel {
        get;
        set;
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool TelfMovelSpecified {
        get;
        set;
    }

    /// <summary>
    /// The guardian has a third phone, work, that follows the same Specified rule as the fixed and
    /// mobile numbers.
    /// </summary>
    public int TelfTrab {
        get;
        set;
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool TelfTrabSpecified {
        get;
        set;
    }
}

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class MatriculaPai {
    /// <summary>
    /// Unlike the other person types, the father's fields are not named properties.
    /// </summary>
    public string NomeProprio {
        get;
        set;
    }

    public string Apelido {
        get;
        set;
    }

    [System.Xml.Serialization.XmlElementAttribute("AndarLado", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("CodigoDiCoFreResidencia", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("Cp3", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("Cp4", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("DataNascimento", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("Email", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("FormacaoAcademica", typeof(byte))]
    [System.Xml.Serialization.XmlElementAttribute("LocalPostal", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("Morada", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("Nacionalidade", typeof(byte))]
    [System.Xml.Serialization.XmlElementAttribute("NaturalidadePais", typeof(byte))]
    [System.Xml.Serialization.XmlElementAttribute("NumDoc", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("NumPorta", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("Profissao", typeof(short))]
    [System.Xml.Serialization.XmlElementAttribute("SituacaoEmprego", typeof(byte))]
    [System.Xml.Serialization.XmlElementAttribute("TelfFixo", typeof(int))]
    [System.Xml.Serialization.XmlElementAttribute("TelfMovel", typeof(int))]
    [System.Xml.Serialization.XmlElementAttribute("TelfTrab", typeof(int))]
    [System.Xml.Serialization.XmlElementAttribute("TipoDoc", typeof(byte))]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
    public object[] Items {
        get;
        set;
    }

    [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public ItemsChoiceType[] ItemsElementName {
        get;
        set;
    }
}

/// <summary>
/// The mother's fields are named properties with Specified flags. NaturalidadePais and
/// Nacionalidade are bytes here, unlike the int fields for the student and guardian, so a value
/// above 255 cannot be read into them.
/// </summary>
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class MatriculaMae {
    public string NomeProprio {
        get;
        set;
    }

    public string Apelido {
        get;
        set;
    }

    public string DataNascimento {
        get;
        set;
    }

    public byte NaturalidadePais {
        get;
        set;
    }

    public byte Nacionalidade {
        get;
        set;
    }

    public string LocalPostal {
        get;
        set;
    }

    public string Cp3 {
        get;
        set;
    }

    /// <summary>
    /// Even though Cp3 is a string, it is written only when Cp3Specified is true.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool Cp3Specified {
        get;
        set;
    }

    public string Cp4 {
        get;
        set;
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool Cp4Specified {
        get;
        set;
    }

    public string CodigoDiCoFreResidencia {
        get;
        set;
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool CodigoDiCoFreResidenciaSpecified {
        get;
        set;
    }

    public string Morada {
        get;
        set;
    }

    public string NumPorta {
        get;
        set;
    }

    public string AndarLado {
        get;
        set;
    }

    /// <summary>
    /// TipoDoc is a byte paired with a flag, so a missing document type reads back as 0 with
    /// TipoDocSpecified false.
    /// </summary>
    public byte TipoDoc {
        get;
        set;
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool TipoDocSpecified {
        get;
        set;
    }

    public string NumDoc {
        get;
        set;
    }

    public short Profissao {
        get;
        set;
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool ProfissaoSpecified {
        get;
        set;
    }

    public byte SituacaoEmprego {
        get;
        set;
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool SituacaoEmpregoSpecified {
        get;
        set;
    }

    public byte FormacaoAcademica {
        get;
        set;
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool FormacaoAcademicaSpecified {
        get;
        set;
    }

    public string Email {
        get;
        set;
    }

    public int TelfFixo {
        get;
        set;
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool TelfFixoSpecified {
        get;
        set;
    }

    public int TelfMovel {
        get;
        set;
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool TelfMovelSpecified {
        get;
        set;
    }

    public int TelfTrab {
        get;
        set;
    }

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool TelfTrabSpecified {
        get;
        set;
    }
}

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class Escola {
    /// <summary>
    /// Preferencia gives the school's place in the applicant's ordering, and Colocado reads XML
    /// booleans written as "true", "false", "1" or "0".
    /// </summary>
    public int Preferencia {
        get;
        set;
    }

    public bool Colocado {
        get;
        set;
    }

    public string NomeEscola {
        get;
        set;
    }

    public int CodEscola {
        get;
        set;
    }

    public bool TemIrmaosAFrequentar {
        get;
        set;
    }
}

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class MatriculaInformacaoMedica {
    public string CentroSaude {
        get;
        set;
    }

    /// <summary>
    /// A byte code rather than a bool, so XML such as "true" would not read.
    /// </summary>
    public byte TemVacinasEmDia {
        get;
        set;
    }

    public int ContactoCasoDeEmergencia {
        get;
        set;
    }
}

[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public class MatriculaInformacaoAdicional {
    public string LinguaEstrangeira {
        get;
        set;
    }

    /// <summary>
    /// These indicators are numeric codes held in bytes, accepting 0 to 255.
    /// </summary>
    public byte NecessEducativasEspeciais {
        get;
        set;
    }

    public byte NecessApoioSocialEscolar {
        get;
        set;
    }

    public byte RecebeAbonoFamilia {
        get;
        set;
    }

    public byte FrequentaReligiaoEMoral {
        get;
        set;
    }

    public string MudancaModalidade {
        get;
        set;
    }

    public string MudancaCurso {
        get;
        set;
    }

    public string DisciplinasGerais {
        get;
        set;
    }

    public string Disciplinas {
        get;
        set;
    }

    /// <summary>
    /// Kept as text here, so an integer value is only obtained by parsing it.
    /// </summary>
    public string EscalaoAbonoFamilia {
        get;
        set;
    }
}
