/*
 * Checks the student lookup against a freshly seeded IdentAluno table, covering matches by tax
 * number or document and blank keys that yield nothing.
 */
using System.Collections.Generic;
using System.Linq;
using AlvaBex.CentralMatriculas;
using Xunit;

namespace CentralMatriculas.Tests
{
    public class StudentFinderTests
    {
        public StudentFinderTests()
        {
            // xUnit builds a new instance for each test, so every test starts from these three
            // rows.
            Bd.Limpar();
            Bd.Inovar("INSERT INTO IdentAluno VALUES (1, 101, '251234567', '12345678 9ZZ1'), (2, 102, '262345678', '30987654'), (3, 103, NULL, '11223344 5ZX0')");
        }

        [Fact]
        public void EncontraAlunosPorNifEDocumento()
        {
            var procura = new List<StudentFinder.NIFeBi>
            {
                new StudentFinder.NIFeBi { NIF = 251234567 },
                new StudentFinder.NIFeBi { BI = "30987654" },
                new StudentFinder.NIFeBi { BI = "11223344 0AB9" }
            };

            List<StudentFinder.NIFeBi> encontrados = StudentFinder.TryToLoadIdsAlunos(procura);

            // Row 3 is found though only the part before the space matches its stored document,
            // and rows matched by document report NIF as 0.
            Assert.Equal(new[] { "1:101:251234567:", "2:102:0:30987654", "2:102:0:30987654", "3:103:0:11223344" },
                encontrados.Select(x => x.IdAluno + ":" + x.Processo + ":" + x.NIF + ":" + x.BI));
        }

        [Fact]
        public void NifEDocumentoVaziosSaoIgnorados()
        {
            // A zero NIF and a whitespace-only BI count as absent keys.
            var procura = new List<StudentFinder.NIFeBi> { new StudentFinder.NIFeBi { NIF = 0, BI = " " } };

            Assert.Empty(StudentFinder.TryToLoadIdsAlunos(procura));
        }
    }
}
