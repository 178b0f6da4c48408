/*
 * Checks the application model CandidaturaCab and its preference lines CandidaturaLinha against
 * one fixed application with three preferences. Each test builds a fresh copy through
 * Candidatura(), so changing a line in one test does not affect the others. The facts cover the
 * derived year, the joined addresses, the copy made by NovaCandidaturaParaOPre, the discipline
 * list, and which other preference counts as defining an influence area. The theory covers the
 * situation labels.
 */
using System;
using System.Collections.Generic;
using AlvaBex.CentralCandidaturas;
using Xunit;

namespace CentralMatriculas.Tests
{
    public class CandidaturaModeloTests
    {
        /// <summary>
        /// Preferences 1 and 3 share grouping 100 and preference 2 is in 200. Each preference sets
        /// a different one of the three SitInfluencia fields, to 1, 2 and 3, which the area tests
        /// below rely on.
        /// </summary>
        static CandidaturaCab Candidatura()
        {
            var cab = new CandidaturaCab
            {
                NomeAluno = "Maria Costa", AnoLetivo = 2024, PkAluno = 7, Processo = 700, Repetente = true,
                MoaradaAluno = "Rua A 1", CodigoPostalAluno = "4700-012", LocalidadeAluno = "Braga",
                MoaradaResidenciaEncEduc = "Rua B 2", CodigoPostalResidenciaEncEduc = "4710-300", LocalidadeResidenciaEncEduc = "Braga",
                MoaradaTrabalhoEncEduc = "Rua C 3", CodigoPostalTrabalhoEncEduc = "4000-001", LocalidadeTrabalhoEncEduc = "Porto",
                ImportadaDoPortal = true, CodAnoAnterior = 5, TipoDocIDEncEduc = 5
            };
            cab.LinhasCandidatura.Add(new CandidaturaLinha { OrdemPreferencia = 1, CodigoAgrupamento = 100, AnoCurricular = 5, SitInfluenciaMoradaAluno = 1 });
            cab.LinhasCandidatura.Add(new CandidaturaLinha { OrdemPreferencia = 2, CodigoAgrupamento = 200, AnoCurricular = 6, SitInfluenciaMoradaResidenciaEncEduc = 2 });
            cab.LinhasCandidatura.Add(new CandidaturaLinha { OrdemPreferencia = 3, CodigoAgrupamento = 100, AnoCurricular = 5, SitInfluenciaMoradaTrabalhoEncEduc = 3 });
            return cab;
        }

        [Fact]
        public void RegrasDaCandidatura()
        {
            CandidaturaCab cab = Candidatura();
            // 6 is the largest AnoCurricular among the three preferences (5, 6, 5). Each address
            // is expected as street, comma and space, postcode, space and locality.
            Assert.Equal(6, cab.GetCodAno());
            Assert.Equal("Rua A 1, 4700-012 Braga", cab.GetMoradaCompletaResidenciaAluno());
            Assert.Equal("Rua B 2, 4710-300 Braga", cab.GetMoradaCompletaResidenciaEncEdu());
            Assert.Equal("Rua C 3, 4000-001 Porto", cab.GetMoradaCompletaTrabalhoEncEdu());
            // Preference 1 has SitInfluenciaMoradaAluno 1, so it is found when preference 2 asks
            // about the other preferences.
            Assert.True(cab.TenhoAreaDefinidaMoradaAlunoNoutraPreferencia(2));

            CandidaturaCab pre = CandidaturaCab.NovaCandidaturaParaOPre(cab);
            // The copy keeps name, year, PkAluno, Processo, the guardian's residence postcode and
            // document type. It sets CodAnoAnterior to 1 and both flags to false, and it has no
            // lines, so GetCodAno gives 0 instead of the original's 6.
            Assert.Equal(new object[] { "Maria Costa", 2024, 7, 700, "4710-300", 5 },
                new object[] { pre.NomeAluno, pre.AnoLetivo, pre.PkAluno, pre.Processo, pre.CodigoPostalResidenciaEncEduc, pre.TipoDocIDEncEduc });
            Assert.Equal(new object[] { 1, false, false }, new object[] { pre.CodAnoAnterior, pre.Repetente, pre.ImportadaDoPortal });
            Assert.Empty(pre.LinhasCandidatura);
            Assert.Equal(0, pre.GetCodAno());

            var linha = new CandidaturaLinha { CodigoAgrupamento = 100, DisciplinasDesejadas = new List<string> { "Francês", "Alemão" } };
            // The disciplines are expected in list order, joined by a comma with no space.
            Assert.Equal("Francês,Alemão", linha.Disciplinas());
            // Grouping 100 equals the line's CodigoAgrupamento, which gives the clickable wording;
            // the theory below shows the plain wording for another grouping.
            Assert.Equal("Sim (anule clicando)", linha.RetornaDescricaoSitAreaInfluencia(100, 1));
        }

        [Fact]
        public void AreaDefinidaNoutraPreferenciaSoContaSituacao1Ou2()
        {
            CandidaturaCab cab = Candidatura();
            // Only preference 1 has a pupil situation, so leaving it out finds none. Preference
            // 2's residence situation 2 counts only when asked from another preference. Preference
            // 3's work situation is 3, which the last assertion expects not to count.
            Assert.False(cab.TenhoAreaDefinidaMoradaAlunoNoutraPreferencia(1));
            Assert.True(cab.TenhoAreaDefinidaMoradaResidenciaEENoutraPreferencia(1));
            Assert.False(cab.TenhoAreaDefinidaMoradaResidenciaEENoutraPreferencia(2));
            Assert.False(cab.TenhoAreaDefinidaMoradaTrabalhoEENoutraPreferencia(1));
        }

        [Fact]
        public void AreaDefinidaNoutraPreferenciaDoAgrupamento()
        {
            CandidaturaCab cab = Candidatura();
            // Preference 1 (grouping 100, pupil situation 1) counts for grouping 100 but not 200.
            // Preference 2 (grouping 200, residence situation 2) counts only for 200.
            Assert.True(cab.TenhoAreaDefinidaMoradaAlunoNoutraPreferenciaNoAgrupamento(3, 100));
            Assert.False(cab.TenhoAreaDefinidaMoradaAlunoNoutraPreferenciaNoAgrupamento(3, 200));
            Assert.True(cab.TenhoAreaDefinidaMoradaResidenciaEENoutraPreferenciaNoAgrupamento(1, 200));
            Assert.False(cab.TenhoAreaDefinidaMoradaResidenciaEENoutraPreferenciaNoAgrupamento(1, 100));
            // Giving preference 1 work situation 2 makes it count for preference 3 in grouping
            // 100. Asked from preference 1 itself, the only other work situation is preference 3's
            // 3, so the result is false.
            cab.LinhasCandidatura[0].SitInfluenciaMoradaTrabalhoEncEduc = 2;
            Assert.True(cab.TenhoAreaDefinidaMoradaTrabalhoEENoutraPreferenciaNoAgrupamento(3, 100));
            Assert.False(cab.TenhoAreaDefinidaMoradaTrabalhoEENoutraPreferenciaNoAgrupamento(1, 100));
        }

        [Theory]
        [InlineData(100, 0, "Não (assinale clicando)")]
        [InlineData(100, 2, "Reclamado, cancelar")]
        [InlineData(100, 7, "")]
        [InlineData(999, 1, "Sim")]
        [InlineData(999, 2, "Reclamado")]
        public void DescricaoDaSituacaoDependeDoAgrupamento(int agrupamento, int situacao, string descricao)
        {
            // The line's grouping stays 100 in every case. A matching grouping gives the clickable
            // wording and another grouping gives the plain one. Situation 7 gives an empty label.
            var linha = new CandidaturaLinha { CodigoAgrupamento = 100 };
            Assert.Equal(descricao, linha.RetornaDescricaoSitAreaInfluencia(agrupamento, situacao));
        }
    }
}
