/*
 * Runs each enrolment importer end to end against the small school database that EscolaEAlunos
 * seeds, feeding it portal XML and, for the older formats, a CSV built by Portal's helpers. Each
 * test follows the same order: build the importer with school year 2024 and its files, call
 * FicheirosSincronizados, then ProcessarDados, and only then read MatriculasGeradas and Log.
 * Results are compared through Resumos, one pipe-joined line per generated candidature, so the A,
 * B and C prefixes below stand for the student and guardian part of those lines. The Theories
 * check the year-text and kinship mappings across several importers at once.
 */
using System.Collections.Generic;
using System.Linq;
using AlvaBex.CentralCandidaturas;
using AlvaBex.CentralMatriculas;
using Xunit;
using static CentralMatriculas.Tests.Portal;

namespace CentralMatriculas.Tests
{
    public class ImportadoresTests
    {
        /// <summary>
        /// The expected logs are built from groups: an empty line, one of these two headings, then
        /// one line per student in the form "NIF: ... // Aluno: ... " with a trailing space.
        /// </summary>
        const string Atualizadas = "Candidaturas que foram atualizadas.";
        const string NaoImportadas = "Candidaturas que não foram importadas porque não foi possível detectar o ano da matricula.";

        // what A, B and C give, before their school lines
        const string A = "7|700|170000|170001|Maria Costa|4700-005|5|";
        /// <summary>
        /// B keeps PK 8 and process 800 although its XML document 99999999 differs from the stored
        /// 30000000, because its NIF 262345678 is in IdentAluno. Its current school 170002 comes
        /// from its 2023 class.
        /// </summary>
        const string B = "8|800|170000|170002|João Silva|4700-005|1|";
        /// <summary>
        /// C matches no IdentAluno row, so its identity and current school stay at 0. Its XML names
        /// carry stray spaces but are expected joined with a single space.
        /// </summary>
        const string C = "0|0|0|0|Rita Martins|4700-005|3|";

        /// <summary>
        /// xUnit creates a new instance for every test, so each test runs EscolaEAlunos again and
        /// starts from a reseeded database.
        /// </summary>
        public ImportadoresTests()
        {
            EscolaEAlunos();
        }

        [Fact]
        public void ImportaFormatoComCsvPorPosicao()
        {
            // Adds a fourth enrolment, id 4, which has no CSV row. The expected log lists it under
            // NaoImportadas, and no candidature is generated for it.
            string xml = Xml2019(Matriculas2019().Append(Matricula2019(4, "Zé", "Ninguém", "111", "1", 8, Escola2019(1, true, 170001))).ToArray());
            // Rows are paired with the XML IdMatricula through the first column. Row 3's non-empty
            // renewal column turns PRESC into year 2, renovação, and row 1's "s" sets
            // PaisMenoresEEstudantes for A.
            string csv = CsvPorPosicao((1, "1.º Ano", "", "s"), (2, "5.º ano", "", "n"), (3, "PRESC", "EB Sé", "n"), (5, "7.º Ano", "", "n"));
            var importador = new ImportadorMatriculasEletronicas(2024, Bd.Ficheiro(xml), Bd.Ficheiro(csv));

            // AnosQueVaiImportar returns the raw year texts of the CSV rows in row order, keeping
            // the lower-case 5.º ano as written.
            Assert.Equal("1.º Ano,5.º ano,PRESC,7.º Ano", importador.AnosQueVaiImportar());
            Assert.True(importador.FicheirosSincronizados());
            importador.ProcessarDados();
            List<Candidatura> geradas = importador.MatriculasGeradas();

            // For regular years the code is the school year plus four: 1.º Ano gives 5 and 5.º ano
            // gives 9, and the description is expected as 5.º Ano. A's religion flag 1 becomes the
            // Educação Moral e Religiosa option.
            Assert.Equal(new[]
            {
                A + "0|2024|True > 170001|170000|5|1.º Ano, Ensino Básico|521|Educação Moral e Religiosa",
                B + "0|2024|True > 170002|170000|9|5.º Ano, Ensino Básico|276|",
                C + "0|2024|True > 170001|170000|2|Ensino Pré-Escolar, renovação|480|"
            }, Resumos(geradas));
            Assert.Equal(new[] { true, false, false }, geradas.Select(c => c.PaisMenoresEEstudantes));
            // A's street and door number are joined as Rua A Nº 3, and its portal id 1 lands in
            // idMatriculaDoPortal. B's EscalaoAbonoFamilia keeps the XML text 2.
            Assert.Equal(new[] { "Rua A Nº 3", "1", "2" }, new[] { geradas[0].MoradaAluno, geradas[0].idMatriculaDoPortal.ToString(), geradas[1].EscalaoAbonoFamilia });
            // C is generated but not listed under Atualizadas, which holds only the students found
            // in IdentAluno.
            Assert.Equal(new[] { "", NaoImportadas, "NIF: 111 // Aluno: Zé Ninguém ", "", Atualizadas, "NIF: 251234567 // Aluno: Maria Costa ", "NIF: 262345678 // Aluno: João Silva " }, importador.Log);
        }

        [Fact]
        public void ImportaFormato2019ComCsvPorCabecalho()
        {
            // Columns follow CabecalhoCsv: id, year, previous school, parents under age, kinship,
            // modality, course and document validity. Mãe is expected as kinship 2, and A's last
            // column becomes DataValidadeDocIdentAluno. B and C leave kinship empty and are
            // expected with 1.
            string csv = CsvComCabecalho("1;1;;S;Mãe;Ensino Básico;;2030-01-01", "2;10;EB X;N;;Cursos Profissionais;Técnico de Multimédia;", "3;PRESC;;N;;Pré-Escolar;;");
            var importador = new ImportadorMatriculasEletronicas2019(2024, Bd.Ficheiro(Xml2019(Matriculas2019())), Bd.Ficheiro(csv), 14);

            Assert.True(importador.FicheirosSincronizados());
            importador.ProcessarDados();
            List<CandidaturaMatricula> geradas = importador.MatriculasGeradas();

            // B's 10 under Cursos Profissionais becomes year 14, 10.º Ano, Ensino Secundário, with
            // course 0. C's empty previous school keeps pre-school at 1, inscrição.
            Assert.Equal(new[]
            {
                A + "2|2024|True > 170001|170000|5|1.º Ano, Ensino Básico|521|Educação Moral e Religiosa",
                B + "1|2024|True > 170002|170000|14|10.º Ano, Ensino Secundário|0|",
                C + "1|2024|True > 170001|170000|1|Ensino Pré-Escolar, inscrição|480|"
            }, Resumos(geradas));
            Assert.Equal(new[] { "2030-01-01", "Técnico de Multimédia" }, new[] { geradas[0].DataValidadeDocIdentAluno, geradas[1].NomeCurso });
            Assert.Equal(new[] { "", Atualizadas, "NIF: 251234567 // Aluno: Maria Costa ", "NIF: 262345678 // Aluno: João Silva " }, importador.Log);
        }

        [Fact]
        public void ImportaFormato2020ComCsv()
        {
            // A carries an uncolocated preference -1 entry plus its placement. Its expected
            // CodEscolaAtual 170001 matches that -1 entry: the MatriculaT test drops the entry and
            // expects 0 for A's grouping and school.
            string xml = Xml2020(Matriculas2020("101", "102", "103",
                Escola2020(-1, false, "170001") + Escola2020(1, true, "170001", religiao: true), Escola2020(1, true, "170002"), Escola2020(1, true, "170001")));
            // The CSV keys MAT101, 102 and 103 are expected to pair with XML ids 101, 102 and 103,
            // so the MAT prefix on A's row does not stop the match. 7.º ano gives year 11.
            string csv = CsvComCabecalho("MAT101;1;;S;;Ensino Básico;;", "102;7.º ano;;N;;Ensino Básico;;", "103;;EB Sé;N;;Pré-Escolar;;");
            var importador = new ImportadorMatriculasEletronicas2020(2024, Bd.Ficheiro(xml), Bd.Ficheiro(csv), 14);

            Assert.True(importador.FicheirosSincronizados());
            importador.ProcessarDados();

            // Kinship now comes from the XML TipoRelacaoEE, so A's Pai gives 1 and B's Avó gives
            // 4.
            Assert.Equal(new[]
            {
                A + "1|2024|True > 170001|170000|5|1.º Ano, Ensino Básico|521|Educação Moral e Religiosa",
                B + "4|2024|True > 170002|170000|11|7.º Ano, Ensino Básico|277|",
                C + "0|2024|True > 170001|170000|2|Ensino Pré-Escolar, renovação|480|"
            }, Resumos(importador.MatriculasGeradas()));
            Assert.Equal(new[] { "", Atualizadas, "NIF: 251234567 // Aluno: Maria Costa ", "NIF: 262345678 // Aluno: João Silva " }, importador.Log);
        }

        [Fact]
        public void ImportaFormato2021SoXml()
        {
            // A's -1 entry is the private school 401234 seeded in EscolasPrivado_Misi, and the
            // expected line gives that code as both grouping and school. A's placement year comes
            // from AnoEscolaridade 3, which gives 7.
            string xml = Xml2020(Matriculas2020("201", "202", "203",
                Escola2020(-1, false, "401234") + Escola2020(1, true, "170001", "3", religiao: true),
                Escola2020(1, true, "170002", "10", "Cursos Profissionais", "Técnico de Multimédia"), Escola2020(1, true, "170001", "PRESC"), "Pré-Escolar"));
            var importador = new ImportadorMatriculasEletronicas2021_XMLOnly(2024, Bd.Ficheiro(xml), 14, 13, 12);

            Assert.True(importador.FicheirosSincronizados());
            importador.ProcessarDados();
            List<CandidaturaMatricula> geradas = importador.MatriculasGeradas();

            // C's PRESC with previous level Pré-Escolar becomes renewal, year 2. B's 10 under
            // Cursos Profissionais becomes 14, with its course name kept in NomeCurso.
            Assert.Equal(new[]
            {
                "7|700|401234|401234|Maria Costa|4700-005|5|1|2024|True > 170001|170000|7|3.º Ano, Ensino Básico|521|Educação Moral e Religiosa",
                B + "4|2024|True > 170002|170000|14|10.º Ano, Ensino Secundário|0|",
                C + "0|2024|True > 170001|170000|2|Ensino Pré-Escolar, renovação|480|"
            }, Resumos(geradas));
            Assert.Equal(new[] { "Técnico de Multimédia", "2030-01-01" }, new[] { geradas[1].NomeCurso, geradas[2].DataValidadeDocIdentAluno });
            Assert.Equal(new[] { "", Atualizadas, "NIF: 251234567 // Aluno: Maria Costa ", "NIF: 262345678 // Aluno: João Silva " }, importador.Log);
        }

        [Fact]
        public void ImportaFormato2024SoXml()
        {
            // The 2024 ids are not numeric, so idMatriculaDoPortalStr carries them. C's empty
            // AnoEscolaridade is expected as pre-school year 1, inscrição, even under the default
            // Ensino Básico modality.
            string xml = Xml2020(Matriculas2020("M-301", "M-302", "M-303",
                Escola2020(-1, false, "170001") + Escola2020(1, true, "170001", religiao: true), Escola2020(1, true, "170002", "7"), Escola2020(1, true, "170001", "")));
            var importador = new ImportadorMatriculasEletronicas2024_XMLOnly(2024, Bd.Ficheiro(xml), 14, 13, 12);

            Assert.True(importador.FicheirosSincronizados());
            importador.ProcessarDados();
            List<CandidaturaMatricula> geradas = importador.MatriculasGeradas();

            Assert.Equal(new[]
            {
                A + "1|2024|True > 170001|170000|5|1.º Ano, Ensino Básico|521|Educação Moral e Religiosa",
                B + "4|2024|True > 170002|170000|11|7.º Ano, Ensino Básico|277|",
                C + "0|2024|True > 170001|170000|1|Ensino Pré-Escolar, inscrição|480|"
            }, Resumos(geradas));
            Assert.Equal(new[] { "M-301", "M-302", "M-303" }, geradas.Select(c => c.idMatriculaDoPortalStr));
            Assert.Equal(new[] { "", Atualizadas, "NIF: 251234567 // Aluno: Maria Costa ", "NIF: 262345678 // Aluno: João Silva " }, importador.Log);
        }

        [Fact]
        public void ImportaFormato2024ComMatriculasDentroDeMatriculaT()
        {
            string[] matriculas = Matriculas2020("M-401", "M-402", "M-403", Escola2020(1, true, "170001"), Escola2020(1, true, "170002", "7"), Escola2020(1, true, "170001", ""));
            // Wraps all three records as MatriculaT children of one outer Matricula element. The
            // importer must still yield three candidatures in document order.
            string xml = Xml2020("<Matricula>" + string.Concat(matriculas.Select(m => m.Replace("<Matricula>", "<MatriculaT>").Replace("</Matricula>", "</MatriculaT>"))) + "</Matricula>");
            var importador = new ImportadorMatriculasEletronicas2024_XMLOnly(2024, Bd.Ficheiro(xml), 14, 13, 12);

            Assert.True(importador.FicheirosSincronizados());
            importador.ProcessarDados();

            Assert.Equal(new[] { "M-401", "M-402", "M-403" }, importador.MatriculasGeradas().Select(c => c.idMatriculaDoPortalStr));
            // Without a preference -1 entry, A gets grouping and school 0 even though its identity
            // is found. B's 170002 still comes from its 2023 class in the database.
            Assert.Equal(new[] { "7|700|0|0", "8|800|170000|170002", "0|0|0|0" },
                importador.MatriculasGeradas().Select(c => string.Join("|", c.PKAluno, c.Processo, c.CodAgrupamentoAtual, c.CodEscolaAtual)));
        }

        [Fact]
        public void AlunoEncontradoPeloCartaoDeCidadaoNaoSePerdePorUmNifDesconhecido()
        {
            // Student 1002 has no NIF and document 22222222, and its class 10 places it in school
            // 170002 in 2023.
            Bd.Inovar("INSERT INTO IdentAluno VALUES (1002, 502, NULL, '22222222')");
            Bd.Inovar("INSERT INTO Matricula VALUES (10, 1002, 1)");
            // The NIF 222222220 matches no row, while the document 222222224ZX7 begins with the
            // stored 22222222. The expected PK 1002 and current school can therefore come only
            // from the document match, which the unknown NIF must not discard.
            string xml = Xml2020(Matricula2020("M-501", "Rui", "Lopes", "222222220", "222222224ZX7", 8, "Pai", Escola2020(1, true, "170001")));
            var importador = new ImportadorMatriculasEletronicas2024_XMLOnly(2024, Bd.Ficheiro(xml), 14, 13, 12);
            importador.FicheirosSincronizados();
            importador.ProcessarDados();

            Candidatura gerada = importador.MatriculasGeradas().Single();
            Assert.Equal("1002|502|170000|170002", string.Join("|", gerada.PKAluno, gerada.Processo, gerada.CodAgrupamentoAtual, gerada.CodEscolaAtual));
        }

        [Fact]
        public void DocumentoVazioNaoEncontraOutroAlunoSemDocumento()
        {
            // Adds a student whose stored document is empty. The XML below also has an empty
            // document but carries B's NIF, and the expected PK 8 shows that empty documents are
            // not matched to each other.
            Bd.Inovar("INSERT INTO IdentAluno VALUES (9, 900, NULL, '')");
            string xml = Xml2020(Matricula2020("M-601", "João", "Silva", "262345678", "", 8, "Pai", Escola2020(1, true, "170002")));
            var importador = new ImportadorMatriculasEletronicas2024_XMLOnly(2024, Bd.Ficheiro(xml), 14, 13, 12);
            importador.FicheirosSincronizados();
            importador.ProcessarDados();

            Assert.Equal(new[] { 8, 800 }, new[] { importador.MatriculasGeradas()[0].PKAluno, importador.MatriculasGeradas()[0].Processo });
        }

        /// <summary>
        /// Using Single at both levels makes a test fail if an importer generates more than one
        /// candidature or more than one school line.
        /// </summary>
        static CandidaturaEscolas Linha(IEnumerable<Candidatura> geradas)
        {
            return geradas.Single().Linhas.Single();
        }

        [Theory]
        [InlineData("PRESC", "", 1, 480)]
        [InlineData("presc", "EB Sé", 2, 480)]
        [InlineData("4.º Ano", "", 8, 521)]
        [InlineData("3.º", "", 7, 521)]
        [InlineData("12.º Ano", "", 16, 0)]
        [InlineData("1º Ano", "", 0, 0)]
        public void AnoDoCsvPorPosicao(string texto, string renovacao, int ano, int curso)
        {
            // Uses only C's enrolment, id 3, so the year depends solely on the CSV year text and
            // renewal column. 1º Ano without the dot is expected as year 0 and course 0, yet the
            // candidature is still generated.
            var importador = new ImportadorMatriculasEletronicas(2024, Bd.Ficheiro(Xml2019(Matriculas2019()[2])), Bd.Ficheiro(CsvPorPosicao((3, texto, renovacao, ""))));
            importador.FicheirosSincronizados();
            importador.ProcessarDados();

            Assert.Equal(new[] { ano, curso }, new[] { Linha(importador.MatriculasGeradas()).Ano, Linha(importador.MatriculasGeradas()).CodigoCurso });
        }

        [Theory]
        [InlineData("9", "", "Ensino Básico", 13, 277)]
        [InlineData("", "", "Pré-Escolar", 1, 480)]
        [InlineData("", "EB X", "Pré-Escolar", 2, 480)]
        [InlineData("11.º ano", "", "Ensino Secundário", 15, 0)]
        [InlineData("12", "", "Cursos Profissionais", 14, 0)]
        [InlineData("T2", "", "Ensino Básico", 0, 0)]
        public void AnoDoCsvPorCabecalho(string texto, string anoAnterior, string modalidade, int ano, int curso)
        {
            // Builds one row for C with the given year, previous school and modality, and both CSV
            // importers must agree on it. T2 under Ensino Básico gives 0 here, and 12 under Cursos
            // Profissionais gives 14, the value passed as the last constructor argument.
            string csv = CsvComCabecalho("3;" + texto + ";" + anoAnterior + ";N;;" + modalidade + ";;");
            var de2019 = new ImportadorMatriculasEletronicas2019(2024, Bd.Ficheiro(Xml2019(Matriculas2019()[2])), Bd.Ficheiro(csv), 14);
            // Takes only C's record, whose id 3 matches the CSV key; A's and B's schools are left
            // empty.
            var de2020 = new ImportadorMatriculasEletronicas2020(2024, Bd.Ficheiro(Xml2020(Matriculas2020("1", "2", "3", "", "", Escola2020(1, true, "170001"))[2])), Bd.Ficheiro(csv), 14);
            de2019.FicheirosSincronizados();
            de2019.ProcessarDados();
            de2020.FicheirosSincronizados();
            de2020.ProcessarDados();

            foreach (CandidaturaEscolas linha in new[] { Linha(de2019.MatriculasGeradas()), Linha(de2020.MatriculasGeradas()) })
            {
                Assert.Equal(new[] { ano, curso }, new[] { linha.Ano, linha.CodigoCurso });
            }
        }

        [Theory]
        [InlineData("T2", "Ensino Básico", null, 13)]
        [InlineData("8", "Programa Integrado de Educação e Formação", null, 12)]
        [InlineData("PRESC", "Pré-Escolar", null, 1)]
        [InlineData("", "Pré-Escolar", "Pré-escolar", 2)]
        [InlineData(null, "Pré-Escolar", null, 1)]
        [InlineData("12", "Ensino Secundário", null, 16)]
        public void AnoDoXml(string texto, string modalidade, string nivelAnoAnterior, int ano)
        {
            // Unlike the CSV mapping, the XML-only importers read T2 under Ensino Básico as 13 and
            // 8 under the PIEF modality as 12, matching the 13 and 12 constructor arguments. An
            // empty year with previous level Pré-escolar means renewal, year 2, and a missing
            // AnoEscolaridade element with Pré-Escolar means year 1.
            string xml = Xml2020(Matricula2020("9", "Rita", "Martins", "273456789", "32345678", 8, "", Escola2020(1, true, "170001", texto, modalidade), nivelAnoAnterior));
            var de2021 = new ImportadorMatriculasEletronicas2021_XMLOnly(2024, Bd.Ficheiro(xml), 14, 13, 12);
            var de2024 = new ImportadorMatriculasEletronicas2024_XMLOnly(2024, Bd.Ficheiro(xml), 14, 13, 12);
            de2021.FicheirosSincronizados();
            de2021.ProcessarDados();
            de2024.FicheirosSincronizados();
            de2024.ProcessarDados();

            Assert.Equal(new[] { ano, ano }, new[] { Linha(de2021.MatriculasGeradas()).Ano, Linha(de2024.MatriculasGeradas()).Ano });
        }

        [Fact]
        public void AnoNaoDetetadoNoXmlNaoEImportadoEFicaNoLog()
        {
            // The text X matches no year, so neither XML-only importer generates anything. Both
            // log the student under NaoImportadas, and their logs are identical.
            string xml = Xml2020(Matricula2020("9", "Rita", "Martins", "273456789", "32345678", 8, "", Escola2020(1, true, "170001", "X")));
            var de2021 = new ImportadorMatriculasEletronicas2021_XMLOnly(2024, Bd.Ficheiro(xml), 14, 13, 12);
            var de2024 = new ImportadorMatriculasEletronicas2024_XMLOnly(2024, Bd.Ficheiro(xml), 14, 13, 12);
            de2021.FicheirosSincronizados();
            de2021.ProcessarDados();
            de2024.FicheirosSincronizados();
            de2024.ProcessarDados();

            Assert.Empty(de2021.MatriculasGeradas().Concat(de2024.MatriculasGeradas()));
            Assert.Equal(new[] { "", NaoImportadas, "NIF: 273456789 // Aluno: Rita Martins " }, de2021.Log);
            Assert.Equal(de2021.Log, de2024.Log);
        }

        [Fact]
        public void PrimoNaoEOProprioInteressado()
        {
            // Primo is not one of the mapped kinship words. Only the 2019 importer, which reads
            // its own 2019 XML, is expected to end with 1; the other three keep 0.
            string csv = CsvComCabecalho("3;1;;N;Primo;Ensino Básico;;");
            string xml = Xml2020(Matricula2020("3", "Rita", "Martins", "273456789", "32345678", 8, "Primo", Escola2020(1, true, "170001")));
            var de2019 = new ImportadorMatriculasEletronicas2019(2024, Bd.Ficheiro(Xml2019(Matriculas2019()[2])), Bd.Ficheiro(csv), 14);
            var de2020 = new ImportadorMatriculasEletronicas2020(2024, Bd.Ficheiro(xml), Bd.Ficheiro(csv), 14);
            var de2021 = new ImportadorMatriculasEletronicas2021_XMLOnly(2024, Bd.Ficheiro(xml), 14, 13, 12);
            var de2024 = new ImportadorMatriculasEletronicas2024_XMLOnly(2024, Bd.Ficheiro(xml), 14, 13, 12);
            de2019.FicheirosSincronizados();
            de2019.ProcessarDados();
            de2020.FicheirosSincronizados();
            de2020.ProcessarDados();
            de2021.FicheirosSincronizados();
            de2021.ProcessarDados();
            de2024.FicheirosSincronizados();
            de2024.ProcessarDados();

            Assert.Equal(new[] { 1, 0, 0, 0 }, new[] { de2019.MatriculasGeradas(), de2020.MatriculasGeradas(), de2021.MatriculasGeradas(), de2024.MatriculasGeradas() }.Select(m => m.Single().ParentescoEncEdu));
        }

        [Theory]
        [InlineData("Pai", 1)]
        [InlineData("mãe", 2)]
        [InlineData("Avô", 3)]
        [InlineData("avó", 4)]
        [InlineData("Tio", 5)]
        [InlineData("Tia", 6)]
        [InlineData("Irmão", 7)]
        [InlineData("Irmã", 8)]
        [InlineData("Próprio", 9)]
        [InlineData("Tutor", 10)]
        [InlineData("Outro", 11)]
        [InlineData("Vizinho", 0)]
        public void ParentescoEscrito(string relacao, int codigo)
        {
            // Kinship words match in lower case too (mãe, avó), and an unknown word such as
            // Vizinho gives 0. XML TipoDoc 1 is expected as TipoDocIDEncEduc 9, just as A's, B's
            // and C's 8, 4 and 2 become 5, 1 and 3.
            string xml = Xml2020(Matricula2020("9", "Rita", "Martins", "273456789", "32345678", 1, relacao, Escola2020(1, true, "170001")));
            var importador = new ImportadorMatriculasEletronicas2024_XMLOnly(2024, Bd.Ficheiro(xml), 14, 13, 12);
            importador.FicheirosSincronizados();
            importador.ProcessarDados();

            Assert.Equal(new[] { codigo, 9 }, new[] { importador.MatriculasGeradas()[0].ParentescoEncEdu, importador.MatriculasGeradas()[0].TipoDocIDEncEduc });
        }

        [Fact]
        public void CsvSemUmDosCabecalhosNaoTemNadaAImportar()
        {
            // Renames the Curso header to Cursos. A CSV lacking that header makes
            // FicheirosSincronizados false for both header-based importers.
            string csv = CsvComCabecalho("101;1;;N;;Ensino Básico;;").Replace(";Curso;", ";Cursos;");
            var de2019 = new ImportadorMatriculasEletronicas2019(2024, Bd.Ficheiro(Xml2019(Matriculas2019()[0])), Bd.Ficheiro(csv), 14);
            var de2020 = new ImportadorMatriculasEletronicas2020(2024, Bd.Ficheiro(Xml2020(Matricula2020("101", "Maria", "Costa", "1", "1", 8, "", Escola2020(1, true, "170001")))), Bd.Ficheiro(csv), 14);

            Assert.False(de2019.FicheirosSincronizados());
            Assert.False(de2020.FicheirosSincronizados());
            // ProcessarDados still runs after the failed sync. With no usable CSV, A's record gets
            // no year and is logged under NaoImportadas.
            de2020.ProcessarDados();
            Assert.Empty(de2020.MatriculasGeradas());
            Assert.Equal(new[] { "", NaoImportadas, "NIF: 1 // Aluno: Maria Costa " }, de2020.Log);
        }
    }
}
