/*
 * Holds one application record as a plain bag of public get/set properties: identity and address
 * data for the pupil and for the guardian, intake details, the requested year, school and course,
 * and flag and code fields used as placement criteria. The class has no behaviour, so it does not
 * validate, relate or fill in any value itself.
 */
using System;
using System.Linq.Expressions;
using SisoDb;
using System.Collections.Generic;

namespace AlvaBex.CentralCandidaturas
{
    public class CandidaturasCentral
    {
        public int Id { get; set; }
        public string NumeroDeIdentificacao { get; set; }
        public string NomeAluno { get; set; }
        public string CodigoInterno { get; set; }
        public string MoaradaAluno { get; set; }
        public string CodigoPostalAluno { get; set; }
        public string LocalidadeAluno { get; set; }
        public bool Repetente { get; set; }
        public string NomeEncEduc { get; set; }
        /// <summary>
        /// The document type is a bare integer, so no set of codes is enforced here.
        /// </summary>
        public int TipoDocIDEncEduc { get; set; }
        public string DocumentoIDEncEduc { get; set; }
        public string MoaradaResidenciaEncEduc { get; set; }
        public string CodigoPostalResidenciaEncEduc { get; set; }
        public string LocalidadeResidenciaEncEduc { get; set; }
        public string MoaradaTrabalhoEncEduc { get; set; }
        public string CodigoPostalTrabalhoEncEduc { get; set; }
        public string LocalidadeTrabalhoEncEduc { get; set; }
        /// <summary>
        /// A date that is never assigned stays at DateTime.MinValue, not null, so callers cannot
        /// detect a missing date by a null check.
        /// </summary>
        public DateTime DataEntrada { get; set; }
        public string Proveniencia { get; set; }
        public int IdExterno { get; set; }
        public int IdMatriculaDoPortal { get; set; }
        public bool CriadaPelaCentral { get; set; }
        public int CodigoAgrupamentoMISIEnvio { get; set; }
        public int OrdemPreferencia { get; set; }
        public int AnoLetivo { get; set; }
        public int CodigoMunicipio { get; set; }
        public int CodigoAgrupamento { get; set; }
        public int CodigoEscola { get; set; }
        public int AnoCurricular { get; set; }
        public int Curso { get; set; }
        /// <summary>
        /// The list is not created by the class, so it is null until assigned and callers must
        /// check it before enumerating or adding.
        /// </summary>
        public List<string> DisciplinasDesejadas { get; set; }
        public DateTime DataNascimento { get; set; }
        public bool NeeReduzTurma { get; set; }
        public bool NeeCei { get; set; }
        public bool CandidaturaCondicional { get; set; }
        public bool PaisEstudantesMenores { get; set; }
        public bool TemIrmaosNaEscola { get; set; }
        public string AreaInfluenciaCasaAluno { get; set; }
        public string AreaInfluenciaTrabalhoAluno { get; set; }
        public string AreaInfluenciaCasaEncEdu { get; set; }
        public string AreaInfluenciaTrabalhoEncEdu { get; set; }
        public int CodigoAgrupamentoAnoAnterior { get; set; }
        public int CodigoEscolaAnoAnterior { get; set; }
        public int AnoCurricularAnoAnterior { get; set; }
        public bool FrequentouIpssDaArea { get; set; }

        /// <summary>
        /// These three integers have no range check and default to 0 when left unset.
        /// </summary>
        public int SitInfluenciaMoradaAluno { get; set; }

        public int SitInfluenciaMoradaTrabalhoEncEduc { get; set; }

        public int SitInfluenciaMoradaResidenciaEncEduc { get; set; }

    }
}
