/*
 * Exercises the candidature store behind MunicipioSISOService: saving, reading and deleting, plus
 * the year-scoped queries and data-quality reports. The constructor clears the database, so each
 * test starts empty. Nova builds each candidature with one school line, lets the test adjust it,
 * then saves it and returns the saved object, whose Id the assertions compare. Ids sorts the ids,
 * so query results are compared as sets whatever order the service returns them in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlvaBex.CentralCandidaturas;
using Xunit;

namespace CentralMatriculas.Tests
{
    public class MunicipioSISOServiceTests
    {
        public MunicipioSISOServiceTests()
        {
            Bd.Limpar();
        }

        /// <summary>
        /// Every candidature starts with one line in school 170001, course 521. A pkAluno of 0
        /// means no known student, which the PK-based queries below treat as missing.
        /// </summary>
        static Candidatura Nova(int anoLetivo, string nif, string nome, int ano, int pkAluno = 0, Action<Candidatura> preencher = null)
        {
            var c = new Candidatura();
            c.PreLoad();
            c.AnoLetivo = anoLetivo;
            c.numeroDeIdentificacao = nif;
            c.NomeAluno = nome;
            c.PKAluno = pkAluno;
            c.Linhas.Add(new CandidaturaEscolas { Ano = ano, CodigoEscola = 170001, CodigoCurso = 521, NomeEscola = "EB do Souto" });
            if (preencher != null)
            {
                preencher(c);
            }
            // Tests read the returned object, so Id, CreatedOn and UpdatedOn are expected to be
            // set on it.
            return MunicipioSISOService.Save(c);
        }

        static IEnumerable<int> Ids(IEnumerable<Candidatura> candidaturas)
        {
            return candidaturas.Select(c => c.Id).OrderBy(id => id);
        }

        [Fact]
        public void GuardaAtualizaLeEApaga()
        {
            Candidatura c = Nova(2024, "251234567", "Maria Costa", 5);
            // After one save the candidature is no longer new, has a real creation time, and has
            // an update time no earlier than that.
            Assert.False(c.isNew());
            Assert.NotEqual(DateTime.MinValue, c.CreatedOn);
            Assert.True(c.UpdatedOn >= c.CreatedOn);
            DateTime criada = c.CreatedOn;

            // A second save must keep CreatedOn and move UpdatedOn strictly forward. Reading by Id
            // must bring back the school line with its fields.
            c.NomeAluno = "Maria Inês Costa";
            MunicipioSISOService.Save(c);
            Candidatura lida = MunicipioSISOService.GetCandidaturaPorID(c.Id);

            Assert.Equal("Maria Inês Costa", lida.NomeAluno);
            Assert.Equal(criada, lida.CreatedOn);
            Assert.True(lida.UpdatedOn > criada);
            Assert.Equal(new object[] { 5, 170001, "EB do Souto" }, new object[] { lida.Linhas.Single().Ano, lida.Linhas.Single().CodigoEscola, lida.Linhas.Single().NomeEscola });
            Assert.Single(MunicipioSISOService.GetRegistos(2024));

            // After Delete, reading by Id gives null rather than throwing.
            MunicipioSISOService.Delete(lida);
            Assert.Null(MunicipioSISOService.GetCandidaturaPorID(c.Id));
        }

        [Fact]
        public void AtualizarCandidaturaSemDataDeCriacaoDaLheUma()
        {
            Candidatura c = Nova(2024, "251234567", "Maria Costa", 5);
            // Resetting CreatedOn to MinValue and saving again must restore a real creation time
            // on the stored row.
            c.CreatedOn = DateTime.MinValue;
            MunicipioSISOService.Save(c);

            Assert.NotEqual(DateTime.MinValue, MunicipioSISOService.GetCandidaturaPorID(c.Id).CreatedOn);
        }

        [Fact]
        public void LimpaAgrupamentoSoDasImportadasAte24DeJunhoDe2016()
        {
            // Marks a candidature as imported from the portal, with grouping 170000.
            Action<Candidatura> importada = c => { c.ImportadaDoPortal = true; c.CodAgrupamentoAtual = 170000; };
            Candidatura antiga = Nova(2016, "1", "A", 5, 0, importada);
            Candidatura recente = Nova(2016, "2", "B", 5, 0, importada);
            Candidatura manual = Nova(2016, "3", "C", 5, 0, c => c.CodAgrupamentoAtual = 170000);
            // Only antiga and manual get the fixed older creation time; recente keeps the time of
            // its first save.
            foreach (Candidatura c in new[] { antiga, manual })
            {
                c.CreatedOn = new DateTime(2016, 6, 24, 15, 0, 0);
                MunicipioSISOService.Save(c);
            }

            Assert.True(MunicipioSISOService.LimparAgrupamentosDasCandidaturasImportadas());

            // Only the old imported candidature loses its grouping. The recent import is too new,
            // and the manual one is not imported despite sharing the old date.
            Assert.Equal(new[] { 0, 170000, 170000 }, new[] { antiga, recente, manual }.Select(c => MunicipioSISOService.GetCandidaturaPorID(c.Id).CodAgrupamentoAtual));
        }

        [Fact]
        public void RecuperaCandidaturasDeOutrosAnosLetivos()
        {
            Candidatura doAno = Nova(2024, "1", "A", 5);
            Candidatura noLimbo = Nova(2023, "2", "B", 5);

            // Only candidatures from other school years are touched. The 2023 one gets a later
            // UpdatedOn, while the 2024 one keeps its value exactly.
            MunicipioSISOService.RecuperaCandidaturasNoLimbo(2024);

            Assert.Equal(doAno.UpdatedOn, MunicipioSISOService.GetCandidaturaPorID(doAno.Id).UpdatedOn);
            Assert.True(MunicipioSISOService.GetCandidaturaPorID(noLimbo.Id).UpdatedOn > noLimbo.UpdatedOn);
        }

        [Fact]
        public void ProcuraCandidaturas()
        {
            // a has every identifier, b has a PK and portal id but no grouping, and r has none.
            // The 2023 copy of a shares its NIF, PK, process, internal code and portal id, so each
            // query below must also filter by school year.
            Candidatura a = Nova(2024, "251234567", "Maria", 5, 7, c => { c.Processo = 700; c.CodigoInterno = "A1"; c.idMatriculaDoPortal = 11; c.CodAgrupamentoAtual = 170000; c.CodEscolaAtual = 170001; });
            Candidatura b = Nova(2024, "262345678", "João", 9, 8, c => { c.Processo = 800; c.idMatriculaDoPortal = 12; });
            Candidatura r = Nova(2024, "273456789", "Rita", 5);
            Nova(2023, "251234567", "Maria", 5, 7, c => { c.Processo = 700; c.CodigoInterno = "A1"; c.idMatriculaDoPortal = 11; });

            Assert.Equal(Ids(new[] { a, b, r }), Ids(MunicipioSISOService.GetRegistos(2024)));
            Assert.Equal(Ids(new[] { a, r }), Ids(MunicipioSISOService.GetRegistos(2024, 5)));
            Assert.Equal(2, MunicipioSISOService.GetTotalCandidaturas(2024, 5));
            Assert.Equal(Ids(new[] { a }), Ids(MunicipioSISOService.GetRegistosAlunos(2024, 7)));
            // r alone has PKAluno 0, and b alone has a PK without a grouping or school.
            Assert.Equal(Ids(new[] { r }), Ids(MunicipioSISOService.GetCandidaturaSemPK(2024)));
            Assert.Equal(Ids(new[] { b }), Ids(MunicipioSISOService.GetCandidaturaSemAgrupamentoEscolaComPKAluno(2024)));
            Assert.Equal(Ids(new[] { a }), Ids(MunicipioSISOService.GetCandidaturasPorNif("251234567", 2024)));
            Assert.Equal(Ids(new[] { a }), Ids(MunicipioSISOService.GetCandidaturasPorNif("251234567", 2024, 5)));
            Assert.Equal(a.Id, MunicipioSISOService.GetCandidaturaPorNif("251234567", 2024, 5).Id);
            // The year argument filters by a line's Ano: a is year 5, so year 9 finds nothing.
            Assert.Null(MunicipioSISOService.GetCandidaturaPorNif("251234567", 2024, 9));
            Assert.Equal(Ids(new[] { a }), Ids(MunicipioSISOService.GetCandidaturaPorProcesso(700, 2024)));
            Assert.Equal(a.Id, MunicipioSISOService.GetCandidaturaPorProcesso(700, 2024, 5).Id);
            Assert.Equal(Ids(new[] { b }), Ids(MunicipioSISOService.GetCandidaturasPorProcesso(800, 2024, 9)));
            Assert.Equal(Ids(new[] { a }), Ids(MunicipioSISOService.GetCandidaturasPorCodigoInterno("A1", 2024)));
            Assert.Empty(MunicipioSISOService.GetCandidaturasPorCodigoInterno("A1", 2024, 9));
            Assert.Equal(a.Id, MunicipioSISOService.GetCandidaturaPorPKAluno(7, 2024, 5).Id);
            Assert.Equal(Ids(new[] { b }), Ids(MunicipioSISOService.GetCandidaturasPorPKAluno(8, 2024, 9)));
            Assert.Equal(a.Id, MunicipioSISOService.GetCandidaturaPorIdMatriculaDOPortal(11, 2024, 5).Id);
        }

        [Fact]
        public void AnoCurricularDaCandidaturaEOMaiorDasLinhas()
        {
            // c has lines for years 5 and 6 and is found under 6. The candidature with no lines is
            // found under year 0.
            Candidatura c = Nova(2024, "1", "A", 5, 0, x => x.Linhas.Add(new CandidaturaEscolas { Ano = 6 }));
            Candidatura semLinhas = Nova(2024, "2", "B", 5, 0, x => x.Linhas.Clear());

            Assert.Equal(Ids(new[] { c }), Ids(MunicipioSISOService.GetRegistos(2024, 6)));
            Assert.Equal(Ids(new[] { semLinhas }), Ids(MunicipioSISOService.GetRegistos(2024, 0)));
        }

        [Fact]
        public void CandidaturasIncompletas()
        {
            // 170001 is inserted as active and 170002 as inactive.
            Bd.Inovar("INSERT INTO EscolasAgrupamento VALUES (1, '170001', true), (2, '170002', false)");
            // a has NIF 0, a postal code but no influence area, and no course. b has an empty NIF,
            // the inactive school 170002, no postal code and no course. r is complete.
            Candidatura a = Nova(2024, "0", "A", 14, 0, c => { c.CodigoPostalResidenciaEncEduc = "4700-012"; c.CodigoInterno = "A1"; c.Linhas[0].CodigoCurso = 0; });
            Candidatura b = Nova(2024, "", "B", 14, 0, c => { c.Linhas[0].CodigoEscola = 170002; c.Linhas[0].CodigoCurso = 0; });
            Candidatura r = Nova(2024, "251234567", "C", 5, 0, c => { c.CodigoPostalResidenciaEncEduc = "4700-012"; c.CodInfluenciaMoradaResidenciaEncEduc = "AI1"; });

            // Reports are keyed by curricular year. Single shows that 14 is the only key, so years
            // without an incomplete candidature are left out.
            Assert.Equal(Ids(new[] { a }), Ids(MunicipioSISOService.GetRegistosSemAreaInfluencia(2024)[14]));
            Assert.Single(MunicipioSISOService.GetRegistosSemAreaInfluencia(2024));
            Assert.Equal(Ids(new[] { a }), Ids(MunicipioSISOService.GetRegistosSemAreaInfluenciaPorAno(2024, 14)));
            Assert.Empty(MunicipioSISOService.GetRegistosSemAreaInfluenciaPorAno(2024, 5));
            // Both 0 and the empty string count as a missing NIF. The CodigoInterno A1 keeps a out
            // of the stricter report.
            Assert.Equal(Ids(new[] { a, b }), Ids(MunicipioSISOService.GetRegistosSemNIF(2024)[14]));
            Assert.Single(MunicipioSISOService.GetRegistosSemNIF(2024));
            Assert.Equal(Ids(new[] { a, b }), Ids(MunicipioSISOService.GetRegistosSemNIFPorAno(2024, 14)));
            Assert.Equal(Ids(new[] { b }), Ids(MunicipioSISOService.GetRegistosSemNIFECodigoInternoPorAno(2024, 14)));
            // b also has course 0 but is left out; its school 170002 is the inactive one.
            Assert.Equal(Ids(new[] { a }), Ids(MunicipioSISOService.GetRegistosSemCurso(2024)[14]));
            Assert.Single(MunicipioSISOService.GetRegistosSemCurso(2024));
            Assert.Equal(Ids(new[] { a }), Ids(MunicipioSISOService.GetRegistosSemCursoPorAno(2024, 14)));
            Assert.Empty(MunicipioSISOService.GetRegistosSemCursoPorAno(2024, 5));
        }

        [Fact]
        public void CandidaturasEmDuplicado()
        {
            // a1 and a2 repeat PK 7, NIF and name in year 5. b1 and b2 share a NIF but are in
            // years 9 and 11, and only b1 has a PK. The next two share NIF 0, and the 2023 entry
            // lies outside the year.
            Candidatura a1 = Nova(2024, "251234567", "Maria", 5, 7);
            Candidatura a2 = Nova(2024, "251234567", "Maria", 5, 7);
            Candidatura b1 = Nova(2024, "262345678", "João", 9, 8);
            Candidatura b2 = Nova(2024, "262345678", "João", 11);
            Nova(2024, "0", "Rita", 5, 9);
            Nova(2024, "0", "Ana", 5, 10);
            Nova(2023, "251234567", "Maria", 5, 7);

            // Only PK 7 repeats. NIF 0 is not reported as a duplicate even though two candidatures
            // carry it.
            Assert.Equal(new[] { 7 }, MunicipioSISOService.GetAlunosComCandidaturasEmDuplicado(2024));
            Assert.Equal(new[] { "251234567", "262345678" }, MunicipioSISOService.GetAlunosComCandidaturasEmDuplicadoNIF(2024));
            Assert.Equal(Ids(new[] { a1, a2 }), Ids(MunicipioSISOService.GetCandidaturasEmDuplicadoPorAno(2024)));
            Assert.Equal(Ids(new[] { a1, a2 }), Ids(MunicipioSISOService.GetCandidaturasEmDuplicadoPorAno(2024, 5)));
            // b1 and b2 are in different curricular years, so they appear here and not in the
            // per-year result.
            Assert.Equal(Ids(new[] { b1, b2 }), Ids(MunicipioSISOService.GetCandidaturasEmDuplicadoDiferentesAnos(2024)));
            Assert.Equal(Ids(new[] { a1, a2, b1, b2 }), Ids(MunicipioSISOService.GetCandidaturasEmDuplicadoPorNIF(2024)));
        }

        [Fact]
        public void DuplicadoEmDoisAnosApareceUmaVez()
        {
            // Two pairs of the same student, one pair in year 1 and one in year 2. Ids would list
            // an id twice if the result repeated it.
            Candidatura[] todas = { Nova(2024, "251234567", "Maria", 1), Nova(2024, "251234567", "Maria", 1), Nova(2024, "251234567", "Maria", 2), Nova(2024, "251234567", "Maria", 2) };

            Assert.Equal(Ids(todas), Ids(MunicipioSISOService.GetCandidaturasEmDuplicadoPorAno(2024)));
        }

        [Fact]
        public void MesmoNifComOutroNomeNaoEDuplicadoNoAno()
        {
            // The same NIF and year with different names is not a per-year duplicate, but the NIF
            // is still reported once.
            Nova(2024, "251234567", "Maria", 5);
            Nova(2024, "251234567", "Marta", 5);

            Assert.Empty(MunicipioSISOService.GetCandidaturasEmDuplicadoPorAno(2024));
            Assert.Empty(MunicipioSISOService.GetCandidaturasEmDuplicadoPorAno(2024, 5));
            Assert.Single(MunicipioSISOService.GetAlunosComCandidaturasEmDuplicadoNIF(2024));
        }

        [Fact]
        public void EscolasAtivasDoAgrupamento()
        {
            // Only rows flagged true are returned; 170002 is inserted inactive.
            Bd.Inovar("INSERT INTO EscolasAgrupamento VALUES (1, '170001', true), (2, '170002', false), (3, '170003', true)");

            Assert.Equal(new[] { "170001", "170003" }, MunicipioSISOService.EscolasAgrupamento().Select(e => e.CodigoEscolaMISI).OrderBy(c => c));
        }
    }
}
