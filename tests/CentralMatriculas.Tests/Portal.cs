/*
 * Provides fixtures for the importer tests. EscolaEAlunos clears and seeds the school database,
 * the Xml and Csv helpers build files in the portal's 2019 and 2020/2024 layouts by string
 * concatenation, and Resumo flattens a generated candidature into one comparable line. The
 * Matriculas helpers return the same three students A, B and C, so a test can take one record by
 * index or give them its own Escola elements. Values are concatenated without escaping, so texts
 * passed in must contain no XML markup or CSV separators.
 */
using System.Collections.Generic;
using System.Linq;
using AlvaBex.CentralCandidaturas;

namespace CentralMatriculas.Tests
{
    /// <summary>
    /// Small files in the portal's export formats, the school database that they name, and a summary
    /// of what an importer computed.
    /// </summary>
    static class Portal
    {
        // A (7, 700) is known by its document, B (8, 800) by its NIF, and was in school 1 (170002) last year.
        public static void EscolaEAlunos()
        {
            Bd.Limpar();
            // The expected grouping 170000 for schools 170001 and 170002 comes from these rows.
            Bd.Inovar("INSERT INTO Escolas_Misi VALUES (170001, 170000, '030301'), (170002, 170000, '030302')");
            // When 401234 is a student's previous school, the tests expect it as both grouping and
            // school.
            Bd.Inovar("INSERT INTO EscolasPrivado_Misi VALUES ('401234')");
            // Local school number 1 maps to 170002, and the Turma rows refer to the school by that
            // number.
            Bd.Inovar("INSERT INTO EscolasAgrupamento VALUES (1, '170002', true)");
            // Each row gives PK, process, NIF and document. A matches by document 31234567; B
            // matches by NIF, since its stored document differs from the XML 99999999.
            Bd.Inovar("INSERT INTO IdentAluno VALUES (7, 700, '251234567', '31234567'), (8, 800, '262345678', '30000000')");
            // Class 10 is in 2023 and class 11 in 2022, both in school 1. B is in class 10 and A
            // in class 11, so only B has a class in the year before 2024.
            Bd.Inovar("INSERT INTO Turma VALUES (10, 1, 2023), (11, 1, 2022)");
            Bd.Inovar("INSERT INTO Matricula VALUES (10, 8, 1), (11, 7, 1)");
        }

        public static string Resumo(Candidatura c)
        {
            // Fields are joined with |, and each school line is appended after " > ", so a
            // candidature with two lines gets two suffixes in list order.
            return string.Join("|", c.PKAluno, c.Processo, c.CodAgrupamentoAtual, c.CodEscolaAtual, c.NomeAluno, c.CodigoPostalAluno,
                c.TipoDocIDEncEduc, c.ParentescoEncEdu, c.AnoLetivo, c.ImportadaDoPortal)
                + string.Concat(c.Linhas.Select(l => " > " + string.Join("|", l.CodigoEscola, l.Agrupamento, l.Ano, l.AnoDescricao, l.CodigoCurso, l.Opcoes)));
        }

        // ---- ProxyXML2019 (2018 and 2019 formats)

        public static string Xml2019(params string[] matriculas)
        {
            // The 2019 layout has a namespaced root, whereas Xml2020 has none and adds
            // DataExtracao. TotalMatriculas is the number of records passed.
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><m:ListaMatriculas xmlns:m=\"http://gepe.min.edu.pt/mnet/schemas/matricula/v1\">"
                + "<TotalMatriculas>" + matriculas.Length + "</TotalMatriculas>" + string.Concat(matriculas) + "</m:ListaMatriculas>";
        }

        public static string Matricula2019(int id, string nome, string apelido, string nif, string doc, int tipoDocEE, string escolas, int religiao = 0)
        {
            // Cp4 4700 and Cp3 5 are expected as postal code 4700-005, and Morada with NumPorta as
            // Rua A Nº 3. Every record has the same guardian, with Parentesco 1, and differs only
            // in TipoDoc.
            return "<Matricula><IdMatricula>" + id + "</IdMatricula><Aluno><NomeProprio>" + nome + "</NomeProprio><Apelido>" + apelido + "</Apelido>"
                + "<DataNascimento>2017-05-01</DataNascimento><LocalPostal>Braga</LocalPostal><Cp3>5</Cp3><Cp4>4700</Cp4><Morada>Rua A</Morada><NumPorta>3</NumPorta>"
                + "<NumDoc>" + doc + "</NumDoc><NumNif>" + nif + "</NumNif></Aluno>"
                + "<EncarregadoEducacao><Parentesco>1</Parentesco><NomeProprio>Ana</NomeProprio><Apelido>Costa</Apelido><LocalPostalResidencia>Braga</LocalPostalResidencia>"
                + "<Cp3Residencia>12</Cp3Residencia><Cp4Residencia>4710</Cp4Residencia><MoradaResidencia>Rua B</MoradaResidencia><TipoDoc>" + tipoDocEE + "</TipoDoc><NumDoc>1</NumDoc></EncarregadoEducacao>"
                + escolas + "<InformacaoAdicional><NecessEducativasEspeciais>0</NecessEducativasEspeciais><FrequentaReligiaoEMoral>" + religiao + "</FrequentaReligiaoEMoral>"
                + "<EscalaoAbonoFamilia>2</EscalaoAbonoFamilia></InformacaoAdicional></Matricula>";
        }

        public static string Escola2019(int preferencia, bool colocado, int codEscola)
        {
            // Colocado is lower-cased because bool.ToString gives True or False.
            return "<Escola><Preferencia>" + preferencia + "</Preferencia><Colocado>" + colocado.ToString().ToLower() + "</Colocado><NomeEscola>Escola " + codEscola
                + "</NomeEscola><CodEscola>" + codEscola + "</CodEscola><TemIrmaosAFrequentar>false</TemIrmaosAFrequentar></Escola>";
        }

        /// <summary>The three enrolments of the 2019 schema: A known, B known by NIF, C new.</summary>
        public static string[] Matriculas2019()
        {
            return new[]
            {
                Matricula2019(1, "Maria", "Costa", "251234567", "31234567", 8, Escola2019(-1, false, 170001) + Escola2019(1, true, 170001), 1),
                Matricula2019(2, "João", "Silva", "262345678", "99999999", 4, Escola2019(1, true, 170002)),
                Matricula2019(3, "Rita ", " Martins", "273456789", "32345678", 2, Escola2019(1, true, 170001))
            };
        }

        /// <summary>CSV read by position: id, year text, renewal in columns 24-25, "s" in 36.</summary>
        public static string CsvPorPosicao(params (int id, string ano, string renovacao, string paisMenores)[] linhas)
        {
            // The header is C0 to C36, 37 columns in all. Each row puts the id at index 0, the
            // year text at 1, the renewal text at 25 and the parents-under-age flag at 36, leaving
            // every other column empty.
            return string.Join("\n", new[] { string.Join(";", Enumerable.Range(0, 37).Select(i => "C" + i)) }.Concat(linhas.Select(l =>
            {
                var colunas = Enumerable.Repeat("", 37).ToArray();
                colunas[0] = l.id.ToString();
                colunas[1] = l.ano;
                colunas[25] = l.renovacao;
                colunas[36] = l.paisMenores;
                return string.Join(";", colunas);
            })));
        }

        /// <summary>
        /// CsvComCabecalho rows must give their eight fields in this order. One test renames Curso
        /// to make the header incomplete.
        /// </summary>
        public const string CabecalhoCsv = "NºMatricula;Aluno.Ano escolaridade;Escola ano anterior;Aluno.Pais Estudantes Menores;EE.Parentesco;Modalidade Ensino;Curso;Aluno.DataValidade";

        /// <summary>CSV found by its header names.</summary>
        public static string CsvComCabecalho(params string[] linhas)
        {
            return CabecalhoCsv + "\n" + string.Join("\n", linhas);
        }

        // ---- ProxyXML2020 and ProxyXML2024 (2020, 2021 and 2024 formats)

        public static string Xml2020(params string[] matriculas)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><ListaMatriculas><DataExtracao>2024-07-01</DataExtracao><TotalMatriculas>" + matriculas.Length
                + "</TotalMatriculas>" + string.Concat(matriculas) + "</ListaMatriculas>";
        }

        public static string Matricula2020(string id, string nome, string apelido, string nif, string doc, int tipoDocEE, string relacaoEE, string escolas, string nivelAnoAnterior = null)
        {
            // Unlike the 2019 record, kinship is text in TipoRelacaoEE, Cp4 comes before Cp3, and
            // there is no NumPorta. AnoAnterior is written only when a previous level is given.
            return "<Matricula><IdMatricula>" + id + "</IdMatricula><Aluno><NomeProprio>" + nome + "</NomeProprio><Apelido>" + apelido + "</Apelido>"
                + "<DataNascimento>2017-05-01</DataNascimento><LocalPostal>Braga</LocalPostal><Cp4>4700</Cp4><Cp3>5</Cp3><Morada>Rua A</Morada>"
                + "<NumDoc>" + doc + "</NumDoc><DataValidadeDoc>2030-01-01</DataValidadeDoc><NumNif>" + nif + "</NumNif><Pei>false</Pei><TipoRelacaoEE>" + relacaoEE + "</TipoRelacaoEE>"
                + "<FilhoPaisMenores>true</FilhoPaisMenores></Aluno>"
                + "<EncarregadoEducacao><NomeProprio>Ana</NomeProprio><Apelido>Costa</Apelido><LocalPostalResidencia>Braga</LocalPostalResidencia><Cp4Residencia>4710</Cp4Residencia>"
                + "<Cp3Residencia>12</Cp3Residencia><MoradaResidencia>Rua B</MoradaResidencia><TipoDoc>" + tipoDocEE + "</TipoDoc><NumDoc>1</NumDoc></EncarregadoEducacao>"
                + escolas + (nivelAnoAnterior == null ? "" : "<AnoAnterior><NivelEnsino>" + nivelAnoAnterior + "</NivelEnsino></AnoAnterior>")
                + "<InformacaoAdicional><EscalaoAbonoFamilia>A</EscalaoAbonoFamilia></InformacaoAdicional></Matricula>";
        }

        public static string Escola2020(int preferencia, bool colocado, string codEscola, string ano = "1", string modalidade = "Ensino Básico", string curso = "", bool religiao = false)
        {
            // A null year omits AnoEscolaridade entirely, while an empty string writes an empty
            // element, so tests can cover both a missing year and an empty one.
            return "<Escola><Preferencia>" + preferencia + "</Preferencia>" + (ano == null ? "" : "<AnoEscolaridade>" + ano + "</AnoEscolaridade>") + "<Colocado>" + colocado.ToString().ToLower() + "</Colocado>"
                + "<NomeEscola>Escola " + codEscola + "</NomeEscola><CodEscola>" + codEscola + "</CodEscola><Curso>" + curso + "</Curso><ModalidadeEnsino>" + modalidade + "</ModalidadeEnsino>"
                + "<TemIrmaosAFrequentar>false</TemIrmaosAFrequentar><FrequentaReligiaoEMoral>" + religiao.ToString().ToLower() + "</FrequentaReligiaoEMoral></Escola>";
        }

        /// <summary>Three enrolments of the 2020/2024 schemas: A known, B known by NIF, C new; A's and B's years are given.</summary>
        public static string[] Matriculas2020(string idA, string idB, string idC, string escolaA, string escolaB, string escolaC, string nivelAnoAnteriorC = null)
        {
            // A and B carry the same NIFs and documents as in the 2019 set. C's names keep stray
            // spaces, so the expected single-spaced name checks how names are joined.
            return new[]
            {
                Matricula2020(idA, "Maria", "Costa", "251234567", "31234567", 8, "Pai", escolaA),
                Matricula2020(idB, "João", "Silva", "262345678", "99999999", 4, "Avó", escolaB),
                Matricula2020(idC, "Rita ", " Martins", "273456789", "32345678", 2, "", escolaC, nivelAnoAnteriorC)
            };
        }

        public static List<string> Resumos(IEnumerable<Candidatura> candidaturas)
        {
            // Builds the summaries into a list in the order the importer returned the
            // candidatures.
            return candidaturas.Select(Resumo).ToList();
        }
    }
}
