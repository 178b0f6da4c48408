using System;
using System.Collections.Generic;

namespace AlvaBex.CentralCandidaturas {
/// <summary>
/// One preference line of a CandidaturaCab. The header's checks exclude lines by OrdemPreferencia
/// and filter them by CodigoAgrupamento.
/// </summary>
public class CandidaturaLinha {
		#region Properties

		public Int32 Id { get; set; }

		public Int32 Fk_CandidaturaCab { get; set; }
		public String Hash { get; set; }
		public Boolean ConfirmadoComoNaoColocado { get; set; }
		public String NomeAluno { get; set; }
		public String NumeroDeIdentificacao { get; set; }

		public Boolean TemIrmaosNaEscola { get; set; }

		/// <summary>
		/// Ano letivo a que se refere a candidatura
		/// </summary>
		public Int32 AnoLetivo { get; set; }

		/// <summary>
		/// The header's area checks exclude a line by this value, so it must be unique within a
		/// candidature for exactly one line to be skipped.
		/// </summary>
		public Int32 OrdemPreferencia { get; set; }

		public Int32 CodigoMunicipio { get; set; }

		public Int32 CodigoAgrupamento { get; set; }

		public Int32 CodigoEscola { get; set; }

		/// <summary>
		/// CandidaturaCab.GetCodAno takes the highest of these across the lines.
		/// </summary>
		public Int32 AnoCurricular { get; set; }

		/// <summary>
		///  Guarda descricao do ano curricular em causa
		/// </summary>
		public String AnoDescricao { get; set; }

		/// <summary>
		/// Codigo do curso da candidatura
		/// </summary>
		public Int32 CodigoCurso { get; set; }


		public String NomeCurso { get; set; }


		public String NomeEscola { get; set; }


		/// <summary>
		/// Guarda codigos das disciplinas desejadas para as disciplinas de opcao
		/// </summary>
		public List<String> DisciplinasDesejadas { get; set; }


		public Boolean FrequentouIpssDaArea { get; set; }


		/// <summary>
		/// Codigo da Situacao da candidatura relativamente ao domicilio 
		/// familiar do aluno
		/// </summary>	
		public Int32 SitInfluenciaMoradaAluno { get; set; }


		/// <summary>
		/// Codigo da Situacao da candidatura relativamente ao local de trabalho 
		/// do encarregado de educacao
		/// </summary>	
		public Int32 SitInfluenciaMoradaTrabalhoEncEduc { get; set; }


		/// <summary>
		/// Codigo da Situacao da candidatura relativamente a residencia 
		/// do encarregado de educacao
		/// </summary>	
		public Int32 SitInfluenciaMoradaResidenciaEncEduc { get; set; }


		/// <summary>
		/// Codigo da Area Influencia na qual está o domicilio de habitação do Candidato
		/// </summary>
		public String AreaInfluenciaCasaAluno { get; set; }


		/// <summary>
		/// Codigo da Area Influencia na qual está o local de trabalho do Candidato
		/// </summary>
		public String AreaInfluenciaTrabalhoAluno { get; set; }


		/// <summary>
		/// Codigo da Area Influencia na qual está o domicilio de habitação do EEducacao
		/// </summary>
		public String AreaInfluenciaCasaEncEdu { get; set; }


		/// <summary>
		/// Codigo da Area Influencia na qual está o local de trabalho do EEducacao
		/// </summary>
		public String AreaInfluenciaTrabalhoEncEdu { get; set; }


		public String NomesIrmaos { get; set; }


		public String AnosFreqIrmaos { get; set; }


		public Boolean CriadaPelaCentral { get; set; }

		public Boolean InvalidadaPorForcaMaior { get; set; }


		/// <summary>
		/// Justificação gravada para esta candidatura se tiver sido invalidada por força maior
		/// </summary>
		public String JustificacaoForcaMaior { get; set; }


		/// <summary>
		/// Processos dos irmaos
		/// </summary>
		public List<Int32> ProcessosDosIrmaos { get; set; }


		/// <summary>
		/// Flag que indica se a candidatura foi validada
		/// </summary>
		public Boolean Validada { get; set; }

		/// <summary>
		/// Flag que indica se a candidatura está colocada por força maior
		/// </summary>
		public Boolean ColocadaPorForcaMaior { get; set; }


		public Boolean CursoProfissional { get; set; }

		public Int32 CodigoCursoCentral { get; set; }
		/// <summary>
		/// Flag que indica se o curso da candidatura tem disciplinas de opção suportadas pelo Agrupamento
		/// </summary>
		public Boolean DisciplinasDeOpcaoSuportadas { get; set; }

		/// <summary>
		/// Flag que indica que esta candidatura é de mudança de curso
		/// </summary>
		public Boolean MudancaCurso { get; set; }

		public Boolean IntegraUnidadeELI { get; set; }


		public String Rating { get; set; }

		public Boolean BeneficiaFrequencia { get; set; }

		#endregion Properties

		#region Construtor

		public CandidaturaLinha() {
			// Only DisciplinasDesejadas is created here, so ProcessosDosIrmaos starts as null.
			DisciplinasDesejadas = new List<String>();
		}

		#endregion Construtor

		/// <summary>
		/// Método que devolve as disciplinas separadas por virgulas
		/// </summary>
		/// <returns>String com disciplinas separadas por virgulas</returns>
		public String Disciplinas() {
			// Joins with no spaces, so ["A","B"] becomes "A,B" and an empty list becomes "". A
			// code that itself holds a comma cannot be split back.
			return String.Join(",", DisciplinasDesejadas);
		}


		/// <summary>
		/// Returns the clickable action text only when this line belongs to the given agrupamento.
		/// Otherwise it returns the bare enum name, which is null for a value the enum does not
		/// define.
		/// </summary>
		public String RetornaDescricaoSitAreaInfluencia(Int32 _codigoAgrupamento, Int32 _situacao) {
			if (CodigoAgrupamento == _codigoAgrupamento) {
				return RetornaDescricao(_situacao);
			} else {
				return Enum.GetName(typeof(SituacaoCandidatura), _situacao);
			}
		}

		private String RetornaDescricao(Int32 situacao) {
			switch (situacao) {
				case (int)SituacaoCandidatura.Sim:
					return "Sim (anule clicando)";

				case (int)SituacaoCandidatura.Reclamado:
					return "Reclamado, cancelar";

				case (int)SituacaoCandidatura.Não:
					return "Não (assinale clicando)";

				// An unknown situation shows no text.
				default:
					return "";
			}
		}
	}
}
