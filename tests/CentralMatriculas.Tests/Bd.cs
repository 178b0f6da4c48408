using System.IO;
using System.Text;
using AlvaBex;
using InovarMais.Core;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace CentralMatriculas.Tests
{
    /// <summary>
    /// The databases the tests share: the school database (Inovar) and the document store (SisoDB).
    /// </summary>
    static class Bd
    {
        /// <summary>
        /// Empties both shared databases so a test starts with no rows. Because they are shared,
        /// test parallelization is disabled for the assembly.
        /// </summary>
        public static void Limpar()
        {
            DB.ResetData();
            Inovar("TRUNCATE IdentAluno, EscolasAgrupamento, Escolas_Misi, EscolasPrivado_Misi, Turma, Matricula");
        }

        public static void Inovar(string sql)
        {
            SQL.Q(sqlBD: Shared.BdItem.Inovar, sqlQuery: sql);
        }

        public static Stream Ficheiro(string conteudo)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(conteudo));
        }
    }
}
