/*
 * Models one enrolment application as a document for the SisoDb store: pupil and guardian data,
 * portal identifiers and the school preferences in Linhas. The constructor starts Linhas empty,
 * CodAno reads the preferences, isNew looks only at Id, and PreLoad puts the scalar fields back to
 * blank values with Id 0, so the object reads as new again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlvaBex.CentralCandidaturas
{
    /// <summary>
    /// Candidatura guardada no SisoDb
    /// </summary>
    public class Candidatura
    {
        /// <summary>
        /// Given by the document store on Insert; isNew reports true only while it is 0.
        /// </summary>
        public int Id { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime UpdatedOn { get; set; }
        public int AnoLetivo { get; set; }
        public int PKAluno { get; set; }
        public int Processo { get; set; }
        public string numeroDeIdentificacao { get; set; }
        public string CodigoInterno { get; set; }
        public string NomeAluno { get; set; }
        public DateTime DataNascimentoAluno { get; set; }
        public string MoradaAluno { get; set; }
        public string CodigoPostalAluno { get; set; }
        public string LocalidadeAluno { get; set; }
        public bool CEI { get; set; }
        public bool PaisMenoresEEstudantes { get; set; }
        public string EscalaoAbonoFamilia { get; set; }
        public string NomeEncEduc { get; set; }
        public int ParentescoEncEdu { get; set; }
        public int TipoDocIDEncEduc { get; set; }
        public string DocumentoIDEncEduc { get; set; }
        public string MoaradaResidenciaEncEduc { get; set; }
        public string CodigoPostalResidenciaEncEduc { get; set; }
        public string LocalidadeResidenciaEncEduc { get; set; }
        public string CodInfluenciaMoradaResidenciaEncEduc { get; set; }
        public string MoaradaTrabalhoEncEduc { get; set; }
        public string CodigoPostalTrabalhoEncEduc { get; set; }
        public string LocalidadeTrabalhoEncEduc { get; set; }
        public int CodAgrupamentoAtual { get; set; }
        public int CodEscolaAtual { get; set; }
        public bool ImportadaDoPortal { get; set; }
        public int idMatriculaDoPortal { get; set; }
        public string idMatriculaDoPortalStr { get; set; }
        public List<CandidaturaEscolas> Linhas { get; set; }

        /// <summary>
        /// Ano curricular da candidatura: o maior ano das suas linhas
        /// </summary>
        public int CodAno
        {
            // Any() guards Max, which throws InvalidOperationException on an empty sequence: lines
            // with Ano 5, 6 and 5 give 6, and no lines give 0. Linhas must not be null here.
            get { return Linhas.Any() ? Linhas.Max(l => l.Ano) : 0; }
        }

        public Candidatura()
        {
            // CodAno and any caller that loops over Linhas expect a list, so it starts empty
            // rather than null.
            Linhas = new List<CandidaturaEscolas>();
        }

        public bool isNew()
        {
            return Id == 0;
        }

        /// <summary>
        /// Sets Id back to 0, so isNew turns true, and sets every string field to empty and every
        /// int field to 0. The dates, the bool flags (ImportadaDoPortal among them) and Linhas keep
        /// their values, so a caller reusing the object must reset those itself.
        /// </summary>
        public void PreLoad()
        {
            this.Id = 0;
            this.AnoLetivo = 0;
            this.PKAluno = 0;
            this.Processo = 0;
            this.numeroDeIdentificacao = "";
            this.CodigoInterno = "";
            this.NomeAluno = "";
            this.MoradaAluno = "";
            this.CodigoPostalAluno = "";
            this.LocalidadeAluno = "";
            this.EscalaoAbonoFamilia = "";
            this.NomeEncEduc = "";
            this.ParentescoEncEdu = 0;
            this.TipoDocIDEncEduc = 0;
            this.DocumentoIDEncEduc = "";
            this.MoaradaResidenciaEncEduc = "";
            this.CodigoPostalResidenciaEncEduc = "";
            this.LocalidadeResidenciaEncEduc = "";
            this.CodInfluenciaMoradaResidenciaEncEduc = "";
            this.MoaradaTrabalhoEncEduc = "";
            this.CodigoPostalTrabalhoEncEduc = "";
            this.LocalidadeTrabalhoEncEduc = "";
            this.CodAgrupamentoAtual = 0;
            this.CodEscolaAtual = 0;
            this.idMatriculaDoPortal = 0;
            this.idMatriculaDoPortalStr = "";
        }
    }
}
