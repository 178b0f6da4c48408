/*
 * Groups four integer codes with an Alunos list; the constructor zeroes every code and creates an
 * empty list, so Alunos is non-null from the start and callers can add to it immediately.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace AlvaBex.CentralMatriculas
{
    public class DadosComparador
    {
        public int CodigoMunicipio { get; set; }
        public int CodigoEscola { get; set; }
        public int AnoCurricular { get; set; }
        public int AnoLetivo { get; set; }
        public List<AlunosComparador> Alunos { get; set; }

        public DadosComparador()
        {
            CodigoMunicipio = 0;
            CodigoEscola = 0;
            AnoCurricular = 0;
            AnoLetivo = 0;
            Alunos = new List<AlunosComparador>();
        }
    }
}
