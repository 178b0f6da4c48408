/*
 * Holds one school application: the student's identity and address, guardian and parent data,
 * assorted flags, and the list of preference lines in LinhasCandidatura. The helper methods only
 * read that state. They find the highest curricular year across the lines, format the three
 * addresses, and check whether a preference line other than a given one has an influence-area
 * situation of Sim or Reclamado for a chosen address, optionally limited to one grouping code. A
 * static factory copies identity and address data into a fresh header that starts with no lines.
 */
namespace AlvaBex.CentralCandidaturas
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public class CandidaturaCab
	{
		public int Id { get; set; }
		public String NumeroDeIdentificacao { get; set; }
		public string NomeAluno { get; set; }
		public string Apelido { get; set; }
		public int Processo { get; set; }
		public int PkAluno { set; get; }
		public string MoaradaAluno { get; set; }
		public string CodigoPostalAluno { get; set; }
		public string LocalidadeAluno { get; set; }
		public DateTime DataNascimento { get; set; }
		public bool NeeReduzTurma { get; set; }
		public bool NeeCei { get; set; }
		public bool NEEDeclarado { set; get; }
		public int EscalaoAbonoFamilia { set; get; }
		public bool EncarregadoDelegadoNaoResidente { get; set; }
		public string PaiNome { get; set; }
		public string PaiApelido { get; set; }
		public string MaeNome { get; set; }
		public string MaeApelido { get; set; }
		public DateTime DataEntrada { get; set; }
		public int IdExterno { get; set; }
		public int AnoLetivo { get; set; }
		public int CodigoMunicipio { get; set; }
		public Boolean Repetente { get; set; }
		public String Proveniencia { get; set; }
		public string IdMatriculaDoPortal { get; set; }
		public bool CriadaPelaCentral { set; get; }
		public bool ImportadaDoPortal { set; get; }
		public string CandidaturaHash { set; get; }
		public int CodAnoAnterior { set; get; }
		public int CodigoAgrupamentoMISIEnvio { set; get; }
		public bool PaisEstudantesMenores { get; set; }
		public int CodigoAgrupamentoAnoAnterior { set; get; }
		public int CodigoEscolaAnoAnterior { set; get; }
		public bool CandidaturaTardia { set; get; }
		public bool CorrigidaPeloInovarAlunos { set; get; }
		public int ParentescoEncEduc { get; set; }
		public string NomeEncEduc { get; set; }
		public int TipoDocIDEncEduc { get; set; }
		public string DocumentoIDEncEduc { get; set; }

		public string MoaradaResidenciaEncEduc { get; set; }
		public string CodigoPostalResidenciaEncEduc { get; set; }
		public string LocalidadeResidenciaEncEduc { get; set; }
		public string MoaradaTrabalhoEncEduc { get; set; }
		public string CodigoPostalTrabalhoEncEduc { get; set; }
		public string LocalidadeTrabalhoEncEduc { get; set; }
		public string EmailEncEduc { get; set; }
		public string TelemovelEncEduc { get; set; }
		public bool Condicional { get; set; }
		/// <summary>
		/// The constructor sets this to an empty list, so every query helper works on a new
		/// instance; assigning null makes those LINQ queries throw ArgumentNullException.
		/// </summary>
		public List<CandidaturaLinha> LinhasCandidatura { get; set; }
		public string AreaInfluenciaCasaAluno { set; get; }
		public string AreaInfluenciaTrabalhoAluno { set; get; }
		public string AreaInfluenciaCasaEncEdu { set; get; }
		public string AreaInfluenciaTrabalhoEncEdu { set; get; }
		public Boolean ExcluidaDaSeriacao { get; set; }
		public string JustificacaoDaExclusao { get; set; }
		public bool CandidaturaManual { set; get; }
		public string Anotacoes { set; get; }
		public bool MilitarAtivoEncEduc { set; get; }

		/// <summary>
		/// Only the members set here get defaults. The student's address parts, Apelido, parent
		/// names, EmailEncEduc and TelemovelEncEduc stay null. DataNascimento starts as the current
		/// time, not a real birth date, so it must be overwritten before use.
		/// </summary>
		public CandidaturaCab()
		{
			this.Id = 0;
			// The identification number starts as the text "0", not as an empty string.
			this.NumeroDeIdentificacao = "0";
			this.NomeAluno = "";
			this.DataNascimento = DateTime.Now;
			this.NeeReduzTurma = false;
			this.NeeCei = false;
			this.IdExterno = 0;
			this.AnoLetivo = 0;
			this.CodigoMunicipio = 0;
			this.Repetente = false;
			this.Proveniencia = "";
			this.IdMatriculaDoPortal = "";
			this.CriadaPelaCentral = false;
			this.CodigoAgrupamentoMISIEnvio = 0;
			this.PaisEstudantesMenores = false;
			this.CodigoAgrupamentoAnoAnterior = 0;
			this.CodigoEscolaAnoAnterior = 0;
			this.NomeEncEduc = "";
			this.TipoDocIDEncEduc = 0;
			this.DocumentoIDEncEduc = "";
			this.MoaradaResidenciaEncEduc = "";
			this.CodigoPostalResidenciaEncEduc = "";
			this.LocalidadeResidenciaEncEduc = "";
			this.MoaradaTrabalhoEncEduc = "";
			this.CodigoPostalTrabalhoEncEduc = "";
			this.LocalidadeTrabalhoEncEduc = "";
			this.Anotacoes = "";
			this.PkAluno = 0;
			this.LinhasCandidatura = new List<CandidaturaLinha>();
		}

		/// <summary>
		/// DefaultIfEmpty makes an application with no lines return 0 instead of throwing on Max.
		/// For example, lines with AnoCurricular 3 and 5 give 5.
		/// </summary>
		public int GetCodAno()
		{
			return
				(from x in LinhasCandidatura select x.AnoCurricular).DefaultIfEmpty().Max();
		}

		/// <summary>
		/// Null parts print as empty text, so "Rua A", "1000-001", "Lisboa" gives "Rua A, 1000-001
		/// Lisboa", while a header with no address gives just the separators.
		/// </summary>
		public string GetMoradaCompletaResidenciaAluno()
		{
			return string.Format("{0}, {1} {2}", MoaradaAluno, CodigoPostalAluno, LocalidadeAluno);
		}

		/// <summary>
		/// Uses the same layout as the student address, built from the guardian's residence fields.
		/// </summary>
		public string GetMoradaCompletaResidenciaEncEdu()
		{
			return string.Format("{0}, {1} {2}", MoaradaResidenciaEncEduc, CodigoPostalResidenciaEncEduc, LocalidadeResidenciaEncEduc);
		}

		/// <summary>
		/// Uses the same layout again, built from the guardian's work fields.
		/// </summary>
		public string GetMoradaCompletaTrabalhoEncEdu()
		{
			return string.Format("{0}, {1} {2}", MoaradaTrabalhoEncEduc, CodigoPostalTrabalhoEncEduc, LocalidadeTrabalhoEncEduc);
		}


		/// <summary>
		/// Lines are skipped by their OrdemPreferencia value, so every line sharing the excluded
		/// order is ignored. An empty list gives false. For example, with preference 1 at Sim and
		/// preference 2 at neither value, excluding 1 gives false and excluding 2 gives true.
		/// </summary>
		public bool TenhoAreaDefinidaMoradaAlunoNoutraPreferencia(int OrdemPreferenciaAExcluir)
		{
			return (from x in LinhasCandidatura where x.OrdemPreferencia != OrdemPreferenciaAExcluir && (x.SitInfluenciaMoradaAluno == (int)SituacaoCandidatura.Sim || x.SitInfluenciaMoradaAluno == (int)SituacaoCandidatura.Reclamado) select x).Any();
		}

		/// <summary>
		/// Applies the same rule as the student check, to the guardian residence situation field.
		/// </summary>
		public bool TenhoAreaDefinidaMoradaResidenciaEENoutraPreferencia(int OrdemPreferenciaAExcluir)
		{
			return (from x in LinhasCandidatura where x.OrdemPreferencia != OrdemPreferenciaAExcluir && (x.SitInfluenciaMoradaResidenciaEncEduc == (int)SituacaoCandidatura.Sim || x.SitInfluenciaMoradaResidenciaEncEduc == (int)SituacaoCandidatura.Reclamado) select x).Any();
		}

		/// <summary>
		/// Applies the same rule as the student check, to the guardian work situation field.
		/// </summary>
		public bool TenhoAreaDefinidaMoradaTrabalhoEENoutraPreferencia(int OrdemPreferenciaAExcluir)
		{
			return (from x in LinhasCandidatura where x.OrdemPreferencia != OrdemPreferenciaAExcluir && (x.SitInfluenciaMoradaTrabalhoEncEduc == (int)SituacaoCandidatura.Sim || x.SitInfluenciaMoradaTrabalhoEncEduc == (int)SituacaoCandidatura.Reclamado) select x).Any();
		}


		/// <summary>
		/// Also requires CodigoAgrupamento to equal the given code, so a matching line in another
		/// grouping does not count.
		/// </summary>
		public bool TenhoAreaDefinidaMoradaAlunoNoutraPreferenciaNoAgrupamento(int OrdemPreferenciaAExcluir, int codigoAgrupamento)
		{
			return (from x in LinhasCandidatura where x.OrdemPreferencia != OrdemPreferenciaAExcluir && x.CodigoAgrupamento == codigoAgrupamento && (x.SitInfluenciaMoradaAluno == (int)SituacaoCandidatura.Sim || x.SitInfluenciaMoradaAluno == (int)SituacaoCandidatura.Reclamado) select x).Any();
		}

		/// <summary>
		/// Applies the grouping-limited rule to the guardian residence situation.
		/// </summary>
		public bool TenhoAreaDefinidaMoradaResidenciaEENoutraPreferenciaNoAgrupamento(int OrdemPreferenciaAExcluir, int codigoAgrupamento)
		{
			return (from x in LinhasCandidatura where x.OrdemPreferencia != OrdemPreferenciaAExcluir && x.CodigoAgrupamento == codigoAgrupamento && (x.SitInfluenciaMoradaResidenciaEncEduc == (int)SituacaoCandidatura.Sim || x.SitInfluenciaMoradaResidenciaEncEduc == (int)SituacaoCandidatura.Reclamado) select x).Any();
		}

		/// <summary>
		/// Applies the grouping-limited rule to the guardian work situation.
		/// </summary>
		public bool TenhoAreaDefinidaMoradaTrabalhoEENoutraPreferenciaNoAgrupamento(int OrdemPreferenciaAExcluir, int codigoAgrupamento)
		{
			return (from x in LinhasCandidatura where x.OrdemPreferencia != OrdemPreferenciaAExcluir && x.CodigoAgrupamento == codigoAgrupamento && (x.SitInfluenciaMoradaTrabalhoEncEduc == (int)SituacaoCandidatura.Sim || x.SitInfluenciaMoradaTrabalhoEncEduc == (int)SituacaoCandidatura.Reclamado) select x).Any();
		}

		/// <summary>
		/// Only the listed members are copied. CodAnoAnterior is fixed at 1, and Repetente,
		/// CriadaPelaCentral and ImportadaDoPortal are forced to false. Everything else, such as
		/// Id, IdExterno, Apelido, parent names, guardian email and phone, EscalaoAbonoFamilia and
		/// the lines, takes the constructor defaults. AnoLetivo is carried over unchanged. A null
		/// argument throws NullReferenceException.
		/// </summary>
		public static CandidaturaCab NovaCandidaturaParaOPre(CandidaturaCab candidatura)
		{
			return new CandidaturaCab
			{
				AnoLetivo = candidatura.AnoLetivo,
				CodAnoAnterior = 1,
				CodigoAgrupamentoAnoAnterior = candidatura.CodigoAgrupamentoAnoAnterior,
				CodigoAgrupamentoMISIEnvio = candidatura.CodigoAgrupamentoMISIEnvio,
				CodigoEscolaAnoAnterior = candidatura.CodigoEscolaAnoAnterior,
				CodigoMunicipio = candidatura.CodigoMunicipio,
				CodigoPostalAluno = candidatura.CodigoPostalAluno,
				CodigoPostalResidenciaEncEduc = candidatura.CodigoPostalResidenciaEncEduc,
				CodigoPostalTrabalhoEncEduc = candidatura.CodigoPostalTrabalhoEncEduc,
				CriadaPelaCentral = false,
				DataNascimento = candidatura.DataNascimento,
				DocumentoIDEncEduc = candidatura.DocumentoIDEncEduc,
				ImportadaDoPortal = false,
				LocalidadeAluno = candidatura.LocalidadeAluno,
				LocalidadeResidenciaEncEduc = candidatura.LocalidadeResidenciaEncEduc,
				LocalidadeTrabalhoEncEduc = candidatura.LocalidadeTrabalhoEncEduc,
				MoaradaAluno = candidatura.MoaradaAluno,
				MoaradaResidenciaEncEduc = candidatura.MoaradaResidenciaEncEduc,
				MoaradaTrabalhoEncEduc = candidatura.MoaradaTrabalhoEncEduc,
				NeeCei = candidatura.NeeCei,
				NeeReduzTurma = candidatura.NeeReduzTurma,
				NomeAluno = candidatura.NomeAluno,
				NomeEncEduc = candidatura.NomeEncEduc,
				NumeroDeIdentificacao = candidatura.NumeroDeIdentificacao,
				PaisEstudantesMenores = candidatura.PaisEstudantesMenores,
				PkAluno = candidatura.PkAluno,
				Processo = candidatura.Processo,
				Proveniencia = candidatura.Proveniencia,
				Repetente = false,
				TipoDocIDEncEduc = candidatura.TipoDocIDEncEduc
			};
		}
	}
}
