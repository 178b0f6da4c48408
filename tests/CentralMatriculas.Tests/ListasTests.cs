/*
 * Checks the static reference tables in Listas: the curricular years and their V2 variant, courses
 * per year, options per course and year, and the municipality and grouping lookups. It also checks
 * what unknown codes give back.
 */
using System;
using System.Linq;
using AlvaBex.CentralCandidaturas;
using Xunit;

namespace CentralMatriculas.Tests
{
    public class ListasTests
    {
        [Fact]
        public void ListasDeReferencia()
        {
            Assert.Equal(14, Listas.AnosCurriculares().Count);
            Assert.Equal(Tuple.Create(2, "Ensino Pré-Escolar, renovação"), Listas.AnosCurriculares()[1]);
            Assert.Equal(Listas.AnosCurriculares(), MunicipioSISOService.AnosCurriculares());
            // V2 drops code 2, the pre-school renewal, and names its first entry plain Ensino
            // Pré-Escolar.
            Assert.DoesNotContain(Listas.AnosCurricularesV2(), a => a.Item1 == 2);
            Assert.Equal("Ensino Pré-Escolar", Listas.AnosCurricularesV2()[0].Item2);
            Assert.Equal("Técnico de Multimédia", Listas.Cursos().Single(c => c.Item1 == 5254).Item2);
            Assert.Equal(new[] { 521 }, Listas.CursosPorAno(7).Select(c => c.Item1));
            Assert.Equal(new[] { "Educação Moral e Religiosa" }, Listas.OpcoesPorCursoAno(276, 9));
            Assert.Contains(170264, Listas.DevolveAgrupamentosDoMunicipio(1115));
            Assert.Equal(1105, Listas.DevolveCodigoMunicipioDoAgrupamento(508410));
        }

        [Theory]
        [InlineData(1, 480)]
        [InlineData(2, 480)]
        [InlineData(8, 521)]
        [InlineData(10, 276)]
        [InlineData(13, 277)]
        [InlineData(14, 0)]
        public void CursosPorAnoDaCadaCiclo(int anoCurricular, int curso)
        {
            // Each year tested yields exactly one course: pre-school years 1 and 2 share 480, and
            // year 14 has only course 0.
            Assert.Equal(new[] { curso }, Listas.CursosPorAno(anoCurricular).Select(c => c.Item1));
        }

        [Fact]
        public void CursoSecundarioSemCursoTemDescricaoVazia()
        {
            // Year 16 also maps to course 0, with an empty description.
            Assert.Equal(Tuple.Create(0, ""), Listas.CursosPorAno(16).Single());
        }

        [Fact]
        public void OpcoesDoCursoProfissionalNo10AnoSaoAsLinguas()
        {
            Assert.Equal(new[] { "Inglês", "Francês" }, Listas.OpcoesPorCursoAno(5254, 14));
            Assert.Empty(Listas.OpcoesPorCursoAno(5254, 15));
            Assert.Equal(5, Listas.OpcoesPorCursoAno(277, 11).Count);
            Assert.Empty(Listas.OpcoesPorCursoAno(480, 1));
        }

        [Fact]
        public void MunicipioOuAgrupamentoDesconhecido()
        {
            Assert.Empty(Listas.DevolveAgrupamentosDoMunicipio(9999));
            // Unknown codes give an empty list and 0 rather than null or an exception.
            Assert.Equal(0, Listas.DevolveCodigoMunicipioDoAgrupamento(1));
        }
    }
}
