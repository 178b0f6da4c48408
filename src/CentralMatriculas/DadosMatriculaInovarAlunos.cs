/*
 * Holds one student's enrolment values as plain settable properties: student key, process number,
 * previous agrupamento and school codes, allowance, portal id and two flags.
 */
namespace AlvaBex.CentralMatriculas
{
    public class DadosMatriculaInovarAlunos
    {
        public int pkAluno { get; set; }

        public int processo { get; set; }

        public int codigoAgrupamentoAnterior { get; set; }

        public int codigoEscolaAnterior { get; set; }

        public int abonoFamilia { get; set; }

        public int idPortal { get; set; }

        public bool matriculadoAnoAnterior { get; set; }

        public bool reprovado { get; set; }
    }
}
