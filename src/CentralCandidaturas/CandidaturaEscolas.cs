/*
 * Holds one school preference of an application: school and grouping codes, curricular year with
 * its label, and course. Candidatura.CodAno takes the largest Ano over these lines.
 */
namespace AlvaBex.CentralCandidaturas
{
    /// <summary>
    /// Linha de preferência (escola) de uma candidatura
    /// </summary>
    public class CandidaturaEscolas
    {
        public bool Irmaos { get; set; }
        public string NomeEscola { get; set; }
        public int CodigoEscola { get; set; }
        public int Agrupamento { get; set; }
        public string Opcoes { get; set; }
        public int Ano { get; set; }
        public string AnoDescricao { get; set; }
        public int CodigoCurso { get; set; }
        public string Curso { get; set; }
    }
}
