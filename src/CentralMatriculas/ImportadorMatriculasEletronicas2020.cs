/*
 * Imports electronic enrolment records for one school year from an XML export and a
 * semicolon-separated CSV export, and turns each enrolment found in both into a
 * CandidaturaMatricula. The constructor reads both streams: the XML is deserialized whole and the
 * CSV is keyed by enrolment number. FicheirosSincronizados must run next, to split the ids into
 * those in both files and those in only one. ProcessarDados then builds a candidatura per
 * importable XML record, using database lookups for the pupil, the schools and the school year,
 * and writes messages to Log. MatriculasGeradas reads the results; IdMatParaCandidatura stays null
 * until ProcessarDados has run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using InovarDal.DALENSINOBASICO;
using InovarDal.DALIDENT;
using InovarDal.DALMISI;
using InovarMais.Core.Extensions;
using AlvaBex.CentralCandidaturas;
using Microsoft.VisualBasic.FileIO;
using SubSonic;

namespace AlvaBex.CentralMatriculas
{
    /// <summary>
    /// State flows one way through the instance: constructor data, then id lists from
    /// FicheirosSincronizados, then candidaturas from ProcessarDados, so each instance is meant for
    /// one import pass.
    /// </summary>
    public class ImportadorMatriculasEletronicas2020 : IImportadorMatriculasEletronicas
    {
        /// <summary>
        /// Taken from the XML's TotalMatriculas value, not counted from the deserialized Matricula
        /// list, so the two can differ.
        /// </summary>
        public int NrCandidaturasXML { get; set; }
        /// <summary>
        /// Stamped on every candidatura as AnoLetivo; anoL - 1 is the year searched when the XML
        /// gives no current school.
        /// </summary>
        private int anoL;
        /// <summary>
        /// RetornaAno returns this id for every professional-course row, whatever the year text
        /// says.
        /// </summary>
        private readonly int _idAnoProfissional;
        private ProxyXML2020.ListaMatriculas XmlData;
        /// <summary>
        /// Keyed by enrolment number; a later CSV row with the same number overwrites the earlier
        /// one.
        /// </summary>
        private Dictionary<int, CSVData> CsvData = new Dictionary<int, CSVData>();

        /// <summary>
        /// Both lists are appended to by FicheirosSincronizados and never cleared, so calling it
        /// twice duplicates their contents.
        /// </summary>
        private List<int> idsAImportar;
        private List<int> idsNaoImportados;
        /// <summary>
        /// One candidatura per XML enrolment id; a repeated id in the XML reuses the same object.
        /// </summary>
        private Dictionary<int, CandidaturaMatricula> IdMatParaCandidatura;

        /// <summary>
        /// Human-readable import report, in Portuguese, filled by ProcessarDados; callers read it
        /// after processing.
        /// </summary>
        public List<string> Log = new List<string>();

        /// <summary>
        /// Both streams are read to their end here. A malformed XML document makes XmlSerializer
        /// throw InvalidOperationException, so the instance is never built.
        /// </summary>
        public ImportadorMatriculasEletronicas2020(int anoLetivo, Stream ficheiroXML, Stream ficheiroCSV,
            int idAnoProfissional)
        {
            idsAImportar = new List<int>();
            idsNaoImportados = new List<int>();

            anoL = anoLetivo;
            _idAnoProfissional = idAnoProfissional;

            var serializer = new XmlSerializer(typeof(ProxyXML2020.ListaMatriculas));
            XmlData = (ProxyXML2020.ListaMatriculas) serializer.Deserialize(ficheiroXML);
            NrCandidaturasXML = XmlData.TotalMatriculas;
            CsvData = GetDataCSVFile(ficheiroCSV);
        }

        /// <summary>
        /// The first CSV row is the header, and eight columns are found by their exact header text.
        /// If any of them is missing, an empty dictionary is returned, and FicheirosSincronizados
        /// then finds no common ids.
        /// </summary>
        private Dictionary<int, CSVData> GetDataCSVFile(Stream ficheiroCSV)
        {
            var data = new Dictionary<int, CSVData>();

            var idMatriculaIdx = -1; // NºMatricula
            var anoEscolaridadeIdx = -1; // Aluno.Ano escolaridade
            var anoAnteriorIdx = -1; // Escola ano anterior
            var paisMenoresIdx = -1; // Aluno.Pais Estudantes Menores
            var parentescoEEIdx = -1; // EE.Parentesco
            var modalidadeEnsinoIdx = -1; // Modalidade Ensino
            var nomeCursoIdx = -1; // Curso
            var dataValidadeDocIdx = -1; // Aluno.DataValidade
            using (TextFieldParser parser = new TextFieldParser(ficheiroCSV))
            {
                parser.SetDelimiters(new string[] {";"});
                // With quoting off, quote characters stay in the field text, and a semicolon
                // inside quotes still splits the field.
                parser.HasFieldsEnclosedInQuotes = false;

                var csvFields = parser.ReadFields();

                for (int idx = 0; idx < csvFields.Length; idx++)
                {
                    string actual = csvFields[idx];
                    // Header matching is exact and case- and space-sensitive. If a header appears
                    // twice, the later column wins because the loop keeps reassigning.
                    if (actual == "NºMatricula")
                    {
                        idMatriculaIdx = idx;
                        continue;
                    }

                    if (actual == "EE.Parentesco")
                    {
                        parentescoEEIdx = idx;
                        continue;
                    }

                    if (actual == "Aluno.Pais Estudantes Menores")
                    {
                        paisMenoresIdx = idx;
                        continue;
                    }

                    if (actual == "Aluno.Ano escolaridade")
                    {
                        anoEscolaridadeIdx = idx;
                        continue;
                    }

                    if (actual == "Escola ano anterior")
                    {
                        anoAnteriorIdx = idx;
                        continue;
                    }

                    if (actual == "Modalidade Ensino")
                    {
                        modalidadeEnsinoIdx = idx;
                        continue;
                    }

                    if (actual == "Curso")
                    {
                        nomeCursoIdx = idx;
                        continue;
                    }

                    if (actual == "Aluno.DataValidade")
                    {
                        dataValidadeDocIdx = idx;

                    }
                }

                var indexes = new[]
                {
                    idMatriculaIdx, anoEscolaridadeIdx, anoAnteriorIdx, paisMenoresIdx, parentescoEEIdx,
                    modalidadeEnsinoIdx, nomeCursoIdx, dataValidadeDocIdx
                };
                // Any index still at -1 means a required header was absent.
                if (indexes.Any(x => x < 0))
                {
                    return data;
                }

                // Rows with no more than maxIndex fields are skipped below, so every indexed read
                // is in range. For example, with maxIndex 12, a row of 12 fields (indexes 0–11) is
                // dropped.
                var maxIndex = indexes.Max();

                while (!parser.EndOfData)
                {
                    string[] csvLine;
                    // Read current line fields, pointer moves to the next line.
                    csvLine = parser.ReadFields();
                    if (csvLine.Length <= maxIndex)
                    {
                        continue;
                    }

                    var textoIdMatricula = csvLine[idMatriculaIdx];
                    if (string.IsNullOrWhiteSpace(textoIdMatricula))
                    {
                        continue;
                    }

                    // A result of 0 is treated as "not parsed". The fallback parses the output of
                    // StringExt.ExtractDigits instead, and the row is dropped if that still gives
                    // 0.
                    var idMatricula = textoIdMatricula.ToInt32();
                    if (idMatricula == 0)
                    {
                        idMatricula = StringExt.ExtractDigits(textoIdMatricula).ToString().ToInt32();
                    }

                    if (idMatricula == 0)
                    {
                        continue;
                    }

                    // Both flags need an exact case-insensitive match with no trimming: "S" is
                    // true but " s" is false, and the course-type column must read exactly "cursos
                    // profissionais".
                    var paisMenores = csvLine[paisMenoresIdx].ToLower() == "s"; // campo Aluno.Pais Estudantes Menores
                    var isProfissional = csvLine[modalidadeEnsinoIdx].ToLower() == "cursos profissionais"; // campo Modalidade Ensino
                    // The indexer assignment keeps the last row for a repeated enrolment number
                    // rather than throwing.
                    data[idMatricula] = new CSVData(idMatricula, csvLine[anoEscolaridadeIdx], csvLine[anoAnteriorIdx],
                        paisMenores, csvLine[parentescoEEIdx], isProfissional, csvLine[nomeCursoIdx],
                        csvLine[dataValidadeDocIdx]);
                }
            }

            return data;
        }

        /// <summary>
        /// Holds the raw column text of one CSV row, except the two flags, which are already
        /// converted to bool.
        /// </summary>
        private class CSVData
        {
            public int IdMatricula { get; set; }

            public string AnoEscolariedade { get; set; }
            public string DadosAnoAnterior { get; set; }
            public bool PaisMenores { get; set; }

            public string ParentescoEE { get; set; }
            public bool IsProfissional { get; set; }
            public string NomeCurso { get; set; }
            public string DataValidadeDocAluno { get; set; }

            public CSVData(int id, string anoEsc, string anoAnterior, bool paisMenores, string parentescoEE,
                bool isProfissional, string nomeCurso, string dataValidadeDocAluno)
            {
                this.IdMatricula = id;
                this.AnoEscolariedade = anoEsc;
                this.DadosAnoAnterior = anoAnterior;
                this.PaisMenores = paisMenores;
                this.ParentescoEE = parentescoEE;
                this.IsProfissional = isProfissional;
                this.NomeCurso = nomeCurso;
                this.DataValidadeDocAluno = dataValidadeDocAluno;
            }
        }

        /// <summary>
        /// Ids present in both files are queued for import, and ids present in only one are
        /// recorded as not imported. Example: XML {1,2,3} and CSV {2,3,4} give import {2,3} and
        /// not-imported {1,4}. Intersect and Except both yield distinct values, so ids repeated
        /// within a file appear once. Returns true when at least one id can be imported.
        /// </summary>
        public bool FicheirosSincronizados()
        {
            var idsXML = XmlData.Matricula.Select(m => m.IdMatricula);
            var idsCSV = CsvData.Values.Select(a => a.IdMatricula).ToList();

            var existentes = idsXML.Intersect(idsCSV);
            var todos = new List<int>();
            todos.AddRange(idsXML);
            todos.AddRange(idsCSV);

            idsNaoImportados.AddRange(todos.Except(existentes));
            idsAImportar.AddRange(existentes);

            return idsAImportar.Count > 0;
        }

        /// <summary>
        /// Walks the XML records whose id was queued by FicheirosSincronizados. For each one it
        /// finds an existing pupil by NIF and document number and, if found, the pupil's current
        /// school. It copies pupil and guardian data, adds one line for the placed school, then
        /// refines year, course and kinship from the matching CSV row.
        /// </summary>
        public void ProcessarDados()
        {
            IdMatParaCandidatura = new Dictionary<int, CandidaturaMatricula>();
            var logProcessaCandidatura = new List<string>();

            foreach (var matricula in XmlData.Matricula.Where(x => x.IdMatricula.IsIn(idsAImportar)).ToList())
            {
                int anoEscolariedade;
                Tuple<int, string> oAno;

                CandidaturaMatricula oCandidatura = null;
                // A result of 0 means no existing pupil. That candidatura gets process number 0,
                // no current school, and no "updated" log line.
                var pkAluno = MunicipioSISOService.TryToLoadAluno(matricula.Aluno.NumNif.ToString(),
                    matricula.Aluno.NumDoc);
                var nrProcesso = 0;

                var lastYear = anoL - 1;

                if (pkAluno != 0)
                {
                    nrProcesso = MunicipioSISOService.RetornaNrProcesso(pkAluno);

                    oCandidatura = new CandidaturaMatricula();
                    oCandidatura.PreLoad();

                    // The school entry with Preferencia -1 is taken as the pupil's current school.
                    // It is looked up in the public school table first, then in the private one,
                    // where the single Codigo serves as both cluster and school code.
                    var rxEscola = matricula.Escola.FirstOrDefault(x => x.Preferencia == -1);
                    if (rxEscola != null)
                    {
                        var oEscola = new Escolas_Misi(Escolas_Misi.Columns.Cod_Escola, rxEscola.CodEscola);

                        if (!oEscola.IsNew)
                        {
                            oCandidatura.CodAgrupamentoAtual = oEscola.Agrup_Id;
                            oCandidatura.CodEscolaAtual = oEscola.Cod_Escola;
                        }
                        else
                        {
                            var oPrivada = new EscolasPrivado_Misi(EscolasPrivado_Misi.Columns.Codigo, rxEscola.CodEscola);
                            if (!oPrivada.IsNew)
                            {
                                oCandidatura.CodAgrupamentoAtual = Convert.ToInt32(oPrivada.Codigo);
                                oCandidatura.CodEscolaAtual = Convert.ToInt32(oPrivada.Codigo);
                            }
                        }
                    }
                    else
                    {
                        // Falls back to the pupil's class enrolment in the previous year. The
                        // dictionary always holds exactly one pair, (0,0) when nothing was found,
                        // so First() is safe.
                        var dicAgrupCodEscola = RetornaAgrupamentoEscolaMISI(lastYear, pkAluno);
                        oCandidatura.CodAgrupamentoAtual = dicAgrupCodEscola.First().Key;
                        oCandidatura.CodEscolaAtual = dicAgrupCodEscola.First().Value;
                    }
                }

                // Pupils not found in the database get a blank pre-loaded candidatura. Found
                // pupils are listed in the log as updated.
                if (oCandidatura == null)
                {
                    oCandidatura = new CandidaturaMatricula();
                    oCandidatura.PreLoad();
                }
                else
                {
                    logProcessaCandidatura.Add($"NIF: {matricula.Aluno.NumNif} // Aluno: {RemoveEspacosDuplicados(matricula.Aluno.NomeProprio + " " + matricula.Aluno.Apelido)} ");
                }

                // For a repeated XML id, the candidatura from the first occurrence is reused and
                // the one just built is dropped. Its current-school fields stay from the first
                // pass, and the fields below are overwritten with the later record.
                if (IdMatParaCandidatura.ContainsKey(matricula.IdMatricula))
                {
                    oCandidatura = IdMatParaCandidatura[matricula.IdMatricula];
                }
                else
                {
                    IdMatParaCandidatura.Add(matricula.IdMatricula, oCandidatura);
                }

                oCandidatura.PKAluno = pkAluno;
                oCandidatura.Processo = nrProcesso;
                oCandidatura.NomeAluno = RemoveEspacosDuplicados(matricula.Aluno.NomeProprio + " " + matricula.Aluno.Apelido);
                oCandidatura.CodigoPostalAluno =
                    TrataCodigoPostal(matricula.Aluno.Cp4, matricula.Aluno.Cp3);
                oCandidatura.LocalidadeAluno = matricula.Aluno.LocalPostal;
                oCandidatura.MoradaAluno = matricula.Aluno.Morada;
                oCandidatura.CEI = matricula.Aluno.Pei.ToBoolean();
                oCandidatura.numeroDeIdentificacao = matricula.Aluno.NumNif.ToString();
                // Uses the current culture. A date it cannot parse raises FormatException, which
                // leaves ProcessarDados without finishing the remaining records.
                oCandidatura.DataNascimentoAluno = Convert.ToDateTime(matricula.Aluno.DataNascimento);

                // encarregado de educação
                if (matricula.EncarregadoEducacao != null)
                {
                    oCandidatura.NomeEncEduc = matricula.EncarregadoEducacao.NomeProprio + " " + matricula.EncarregadoEducacao.Apelido;
                    oCandidatura.DocumentoIDEncEduc = matricula.EncarregadoEducacao.NumDoc;
                    // The XML document-type codes 8, 4 and 2 map to specific AlunoTipoBI values;
                    // any other code becomes Outro.
                    if (matricula.EncarregadoEducacao.TipoDoc == 8)
                    {
                        oCandidatura.TipoDocIDEncEduc = (int)AlunoTipoBI.CartaoDeCidadao;
                    }
                    else if (matricula.EncarregadoEducacao.TipoDoc == 4)
                    {
                        oCandidatura.TipoDocIDEncEduc = (int)AlunoTipoBI.PassaporteECaberdeVerde;
                    }
                    else if (matricula.EncarregadoEducacao.TipoDoc == 2)
                    {
                        oCandidatura.TipoDocIDEncEduc = (int)AlunoTipoBI.CartaoPermanenciaCidadaoNaoComunitario;
                    }
                    else
                    {
                        oCandidatura.TipoDocIDEncEduc = (int)AlunoTipoBI.Outro;
                    }

                    oCandidatura.MoaradaResidenciaEncEduc = matricula.EncarregadoEducacao.MoradaResidencia;
                    oCandidatura.CodigoPostalResidenciaEncEduc =
                        TrataCodigoPostal(matricula.EncarregadoEducacao.Cp4Residencia,
                            matricula.EncarregadoEducacao.Cp3Residencia);
                    oCandidatura.LocalidadeResidenciaEncEduc = matricula.EncarregadoEducacao.LocalPostalResidencia;
                }

                // outros dados necessários
                oCandidatura.ImportadaDoPortal = true;
                oCandidatura.AnoLetivo = anoL;
                oCandidatura.idMatriculaDoPortal = matricula.IdMatricula;
                // Cleared so a reused candidatura ends with only the line from the latest record.
                oCandidatura.Linhas.Clear();

                // Only the first school flagged Colocado yields a line. With none, the candidatura
                // is still returned but has no lines, and no year, course or CSV data is applied.
                ProxyXML2020.Escola rxEscolaColocada =
                    matricula.Escola.FirstOrDefault(e => e.Colocado);
                    
                if (rxEscolaColocada != null)
                {
                    var linhaCandidatura = new CandidaturaEscolas();
                    linhaCandidatura.Irmaos = rxEscolaColocada.TemIrmaosAFrequentar.ToBoolean();
                    linhaCandidatura.NomeEscola = rxEscolaColocada.NomeEscola;
                    linhaCandidatura.CodigoEscola = rxEscolaColocada.CodEscola.ToInt32();

                    // The cluster is set only when the school code exists in Escolas_Misi;
                    // otherwise Agrupamento keeps its default.
                    var oEscola = new Escolas_Misi(Escolas_Misi.Columns.Cod_Escola, linhaCandidatura.CodigoEscola);
                    if (!oEscola.IsNew)
                    {
                        linhaCandidatura.Agrupamento = oEscola.Agrup_Id;
                    }

                    if (rxEscolaColocada.FrequentaReligiaoEMoral.ToBoolean())
                    {
                        linhaCandidatura.Opcoes = "Educação Moral e Religiosa";
                    }

                    oCandidatura.Linhas.Add(linhaCandidatura);

                    if (matricula.InformacaoAdicional != null)
                    {
                        oCandidatura.EscalaoAbonoFamilia = matricula.InformacaoAdicional.EscalaoAbonoFamilia;
                    }

                    IdMatParaCandidatura[matricula.IdMatricula] = oCandidatura;

                    if (CsvData.ContainsKey(matricula.IdMatricula))
                    {
                        var dadosCsv = CsvData[matricula.IdMatricula];
                        // A non-blank previous-year school column marks a renewal, which changes
                        // how a blank or "PRESC" year is resolved in RetornaAno.
                        var renovacao = dadosCsv.DadosAnoAnterior.Trim() != "";
                        
                        oCandidatura.PaisMenoresEEstudantes = dadosCsv.PaisMenores;

                        // A year text starting with "t" (any case) skips year, course, kinship,
                        // course name and document validity, leaving only PaisMenoresEEstudantes
                        // set from the CSV.
                        if (!dadosCsv.AnoEscolariedade.ToLower().StartsWith("t"))
                        {
                            anoEscolariedade = RetornaAno(dadosCsv.AnoEscolariedade, renovacao, dadosCsv.IsProfissional);
                            oCandidatura.Linhas.ForEach(e => e.Ano = anoEscolariedade);

                            // The description is applied only when the resolved id is in the
                            // curricular-year list, so an unresolved 0 leaves it unset.
                            oAno = MunicipioSISOService.AnosCurriculares().FirstOrDefault(x => x.Item1 == anoEscolariedade);
                            if (oAno != null)
                            {
                                oCandidatura.Linhas.ForEach(e => e.AnoDescricao = oAno.Item2);
                            }

                            // Outside professional courses and years 10–12, each line gets the
                            // first course listed for the year. CursosPorAno must return at least
                            // one entry for that year, or indexing [0] throws.
                            if (!dadosCsv.IsProfissional && !anoEscolariedade.IsIn((int)AnoDeEscolaridades.SecundarioNivel_10, (int)AnoDeEscolaridades.SecundarioNivel_11, (int)AnoDeEscolaridades.SecundarioNivel_12))
                            {
                                var primeiroCursoDoAno = MunicipioSISOService.CursosPorAno(anoEscolariedade)[0];
                                oCandidatura.Linhas.ForEach(e => e.CodigoCurso = primeiroCursoDoAno.Item1);
                                oCandidatura.Linhas.ForEach(e => e.Curso = primeiroCursoDoAno.Item2);
                            }

                            // The current ParentescoEncEdu is the fallback, so unrecognised text
                            // keeps the pre-loaded value. The text compared is the XML's
                            // TipoRelacaoEE.
                            oCandidatura.ParentescoEncEdu = GetParentesco(oCandidatura.ParentescoEncEdu, matricula.Aluno.TipoRelacaoEE);
                            oCandidatura.NomeCurso = dadosCsv.NomeCurso;
                            oCandidatura.DataValidadeDocIdentAluno = dadosCsv.DataValidadeDocAluno;
                        }
                    }
                }
            }

            // Runs once after the loop, so the not-imported list comes after all processing.
            LogIdsNaoImportados();

            // The "updated" section is written only when at least one existing pupil was found.
            if (logProcessaCandidatura.Count > 0)
            {
                Log.Add("");
                Log.Add("Candidaturas que foram atualizadas.");
                Log.AddRange(logProcessaCandidatura);
            }
        }

        /// <summary>
        /// Maps a kinship text to a TipoParentesco value after trimming and lower-casing; unmatched
        /// text returns valorXML. Order matters: any text starting with "m" becomes Mae, and texts
        /// starting with "pr" become ProprioInteressado unless they start with "prim". For example,
        /// " Mãe " gives Mae, and "prima" matches nothing and returns valorXML.
        /// </summary>
        private int GetParentesco(int valorXML, string valorCSV)
        {
            if (string.IsNullOrEmpty(valorCSV))
            {
                valorCSV = "";
            }

            var csvTxt = valorCSV.Trim().ToLower();
            if (csvTxt == "pai")
            {
                return (int)TipoParentesco.Pai;
            }

            if (csvTxt == "mãe" ||
                csvTxt.StartsWith("m"))
            {
                return (int)TipoParentesco.Mae;
            }

            if (csvTxt == "avô" ||
                csvTxt.StartsWith("avô"))
            {
                return (int)TipoParentesco.Avo;
            }

            if (csvTxt == "avó" ||
                csvTxt.StartsWith("avó"))
            {
                return (int)TipoParentesco.AvoFeminino;
            }

            if (csvTxt == "tio")
            {
                return (int)TipoParentesco.Tio;
            }

            if (csvTxt == "tia")
            {
                return (int)TipoParentesco.Tia;
            }

            if (csvTxt == "irmão")
            {
                return (int)TipoParentesco.Irmao;
            }

            if (csvTxt == "irmã")
            {
                return (int)TipoParentesco.Irma;
            }

            if (csvTxt == "próprio" ||
                (csvTxt.StartsWith("pr") && !csvTxt.StartsWith("prim")))
            {
                return (int)TipoParentesco.ProprioInteressado;
            }

            if (csvTxt == "tutor")
            {
                return (int)TipoParentesco.Tutor;
            }

            if (csvTxt == "outro")
            {
                return (int)TipoParentesco.Outro;
            }

            // Second try on the original text: it is encoded with Encoding.Default and decoded as
            // UTF-8, so accented words whose UTF-8 bytes were read under the default code page can
            // match again. Only the four accented kinships are retried.
            var fixAgain = Encoding.UTF8.GetString(Encoding.Default.GetBytes(valorCSV)).Trim().ToLower();
            if (fixAgain == "avô")
            {
                return (int)TipoParentesco.Avo;
            }

            if (fixAgain == "avó")
            {
                return (int)TipoParentesco.AvoFeminino;
            }

            if (fixAgain == "irmão")
            {
                return (int)TipoParentesco.Irmao;
            }

            if (fixAgain == "irmã")
            {
                return (int)TipoParentesco.Irma;
            }

            return valorXML;
        }

        /// <summary>
        /// Names only ids that have an XML record. Ids that exist only in the CSV still cause the
        /// heading to be written, but no line follows for them.
        /// </summary>
        private void LogIdsNaoImportados()
        {
            if (idsNaoImportados.Any())
            {
                Log.Add("");
                Log.Add($"Candidaturas que não foram importadas porque não foi possível detectar o ano da matricula.");
                foreach (var matricula in XmlData.Matricula.Where(x => x.IdMatricula.IsIn(idsNaoImportados)).ToList())
                {
                    var nome = RemoveEspacosDuplicados(matricula.Aluno.NomeProprio + " " + matricula.Aluno.Apelido);
                    Log.Add($"NIF: {matricula.Aluno.NumNif} // Aluno: {nome} ");
                }
            }
        }

        /// <summary>
        /// Returns a new list over the dictionary values; ProcessarDados must have run first, since
        /// the dictionary is null before that.
        /// </summary>
        public List<CandidaturaMatricula> MatriculasGeradas()
        {
            return IdMatParaCandidatura.Values.ToList();
        }

        /// <summary>
        /// Finds the school of the pupil's enrolment class in the given year, excluding rows whose
        /// situation is 3, and uses the first row returned. That school is mapped through
        /// EscolasAgrupamento to its MISI code and then to Escolas_Misi. The result always has one
        /// entry: (cluster id, school code), or (0,0) when any step finds nothing.
        /// </summary>
        public Dictionary<int, int> RetornaAgrupamentoEscolaMISI(int anoLetivo, int pkAluno)
        {
            var retorno = new Dictionary<int, int>();

            var dtCodEscola = InovarDal.DALENSINOBASICO.DB.Select(Turma.Columns.Fk_Escola)
                .From(Matricula.Schema)
                .InnerJoin(Turma.Pk_TurmaColumn, Matricula.Fk_TurmaColumn)
                .Where(Turma.Columns.AnoLectivo).IsEqualTo(anoLetivo)
                .And(Matricula.Columns.Fk_Aluno).IsEqualTo(pkAluno)
                .And(Matricula.Columns.Fk_SituacaoDaMatricula).IsNotEqualTo(3)
                .ExecuteDataSet().Tables[0];

            var numeroEscola = 0;
            if (dtCodEscola.Rows.Count > 0)
            {
                numeroEscola = Convert.ToInt32(dtCodEscola.Rows[0][0]);
            }

            // With no enrolment row, numeroEscola stays 0 and that key is looked up, which
            // normally falls through to (0,0).
            var oEscolasAgrupamento = new EscolasAgrupamento(numeroEscola);
            if (!oEscolasAgrupamento.IsNew)
            {
                var oEscolasMisi = new Escolas_Misi(Escolas_Misi.Columns.Cod_Escola,
                    oEscolasAgrupamento.CodigoEscolaMISI);
                if (!oEscolasMisi.IsNew)
                {
                    retorno.Add(oEscolasMisi.Agrup_Id, oEscolasMisi.Cod_Escola);
                    return retorno;
                }
            }

            retorno.Add(0, 0);
            return retorno;
        }

        /// <summary>
        ///    SE descricaoAno vazio ou "PRESC" && renovacao é true, CONSIDERA ANO "2.º ANO"
        ///    SE descricaoAno vazio ou "PRESC" && renovacao é false, CONSIDERA ANO "1.º ANO"
        /// </summary>
        private int RetornaAno(string descricaoAno, bool renovacao, bool isProfissional)
        {
            // Professional courses skip all text parsing.
            if (isProfissional)
            {
                return _idAnoProfissional;
            }

            var retorno = 0;
            // A plain number 1–12 maps straight to its year. It survives the chain below because
            // "7" neither equals any "N.º ano" text nor starts with "N.". Any other number leaves
            // 0.
            int.TryParse(descricaoAno, out int idAno);
            if (idAno > 0)
            {
                if (idAno == 1) retorno = (int)AnoDeEscolaridades.Ciclo_1_AnoLetivo; /* "1.º ANO" */
                if (idAno == 2) retorno = (int)AnoDeEscolaridades.Ciclo_1_2Ano; /* "2.º ANO" */
                if (idAno == 3) retorno = (int)AnoDeEscolaridades.Ciclo_1_3Ano; /* "3.º ANO" */
                if (idAno == 4) retorno = (int)AnoDeEscolaridades.Ciclo_2_4Ano; /* "4.º ANO" */
                if (idAno == 5) retorno = (int)AnoDeEscolaridades.Ciclo_2_5Ano; /* "5.º ANO" */
                if (idAno == 6) retorno = (int)AnoDeEscolaridades.Ciclo_2_6Ano; /* "6.º ANO" */
                if (idAno == 7) retorno = (int)AnoDeEscolaridades.Ciclo_3_7Ano; /* "7.º ANO" */
                if (idAno == 8) retorno = (int)AnoDeEscolaridades.Ciclo_3_8Ano; /* "8.º ANO" */
                if (idAno == 9) retorno = (int)AnoDeEscolaridades.Ciclo_3_9Ano; /* "9.º ANO" */
                if (idAno == 10) retorno = (int)AnoDeEscolaridades.SecundarioNivel_10; /* "10.º ANO" */
                if (idAno == 11) retorno = (int)AnoDeEscolaridades.SecundarioNivel_11; /* "11.º ANO" */
                if (idAno == 12) retorno = (int)AnoDeEscolaridades.SecundarioNivel_12; /* "12.º ANO" */
            }
            
            // A blank or "PRESC" year returns Prescolar at once when it is not a renewal; a
            // renewal falls through to the next check.
            if (string.IsNullOrWhiteSpace(descricaoAno) || descricaoAno.ToUpper() == "PRESC")
            {
                if (!renovacao)
                {
                    retorno = (int)AnoDeEscolaridades.Prescolar; /* "1.º ANO" */
                    return retorno;
                }
            }

            // The exact "N.º ano" texts are tested before the one-digit prefixes because "10.º
            // ano" also starts with "1.".
            if ((string.IsNullOrWhiteSpace(descricaoAno) || descricaoAno.ToUpper() == "PRESC") && renovacao)
            {
                retorno = (int)AnoDeEscolaridades.Ciclo_Prescolaridade; /* "2.º ANO" */
            }
            else if (descricaoAno.ToLower() == "1.º ano")
            {
                retorno = (int)AnoDeEscolaridades.Ciclo_1_AnoLetivo;
            }
            else if (descricaoAno.ToLower() == "2.º ano")
            {
                retorno = (int)AnoDeEscolaridades.Ciclo_1_2Ano;
            }
            else if (descricaoAno.ToLower() == "3.º ano")
            {
                retorno = (int)AnoDeEscolaridades.Ciclo_1_3Ano;
            }
            else if (descricaoAno.ToLower() == "4.º ano")
            {
                retorno = (int)AnoDeEscolaridades.Ciclo_2_4Ano;
            }
            else if (descricaoAno.ToLower() == "5.º ano")
            {
                retorno = (int)AnoDeEscolaridades.Ciclo_2_5Ano;
            }
            else if (descricaoAno.ToLower() == "6.º ano")
            {
                retorno = (int)AnoDeEscolaridades.Ciclo_2_6Ano;
            }
            else if (descricaoAno.ToLower() == "7.º ano")
            {
                retorno = (int)AnoDeEscolaridades.Ciclo_3_7Ano;
            }
            else if (descricaoAno.ToLower() == "8.º ano")
            {
                retorno = (int)AnoDeEscolaridades.Ciclo_3_8Ano;
            }
            else if (descricaoAno.ToLower() == "9.º ano")
            {
                retorno = (int)AnoDeEscolaridades.Ciclo_3_9Ano;
            }
            else if (descricaoAno.ToLower() == "10.º ano")
            {
                retorno = (int)AnoDeEscolaridades.SecundarioNivel_10;
            }
            else if (descricaoAno.ToLower() == "11.º ano")
            {
                retorno = (int)AnoDeEscolaridades.SecundarioNivel_11;
            }
            else if (descricaoAno.ToLower() == "12.º ano")
            {
                retorno = (int)AnoDeEscolaridades.SecundarioNivel_12;
            }
            else if (descricaoAno.ToLower().StartsWith("1."))
            {
                // Prefix fallbacks catch other one-digit forms, e.g. "3.º Ano Letivo" gives
                // Ciclo_1_3Ano. They are reached only when no exact text matched.
                retorno = (int)AnoDeEscolaridades.Ciclo_1_AnoLetivo;
            }
            else if (descricaoAno.ToLower().StartsWith("2."))
            {
                retorno = (int)AnoDeEscolaridades.Ciclo_1_2Ano;
            }
            else if (descricaoAno.ToLower().StartsWith("3."))
            {
                retorno = (int)AnoDeEscolaridades.Ciclo_1_3Ano;
            }
            else if (descricaoAno.ToLower().StartsWith("4."))
            {
                retorno = (int)AnoDeEscolaridades.Ciclo_2_4Ano;
            }
            else if (descricaoAno.ToLower().StartsWith("5."))
            {
                retorno = (int)AnoDeEscolaridades.Ciclo_2_5Ano;
            }
            else if (descricaoAno.ToLower().StartsWith("6."))
            {
                retorno = (int)AnoDeEscolaridades.Ciclo_2_6Ano;
            }
            else if (descricaoAno.ToLower().StartsWith("7."))
            {
                retorno = (int)AnoDeEscolaridades.Ciclo_3_7Ano;
            }
            else if (descricaoAno.ToLower().StartsWith("8."))
            {
                retorno = (int)AnoDeEscolaridades.Ciclo_3_8Ano;
            }
            else if (descricaoAno.ToLower().StartsWith("9."))
            {
                retorno = (int)AnoDeEscolaridades.Ciclo_3_9Ano;
            }

            // Text that matches nothing returns 0, e.g. "abc".
            return retorno;
        }

        /// <summary>
        /// Collapses runs of spaces and trims the ends, e.g. " Ana  Silva " becomes "Ana Silva".
        /// Only the space character is treated as a separator.
        /// </summary>
        private string RemoveEspacosDuplicados(string frase)
        {
            return string.Join(" ", frase.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Builds "NNNN-NNN". cp4 is kept as given when it parses to a positive number, or becomes
        /// "0000". cp3 is left-padded to three digits, or becomes "000" when null or zero.
        /// Examples: ("4700", "5") gives "4700-005", and (null, "0") gives "0000-000". cp4 itself
        /// is not padded, so "47" stays "47".
        /// </summary>
        private string TrataCodigoPostal(string cp4, string cp3)
        {
            var codigoPostal = "";
            if (cp4 != null)
            {
                var cp4Value = 0;
                int.TryParse(cp4, out cp4Value);
                codigoPostal = cp4Value > 0 ? cp4 : "0000";
            }
            else
            {
                codigoPostal = "0000";
            }

            if (cp3 != null)
            {
                var cp3Value = 0;
                int.TryParse(cp3.PadLeft(3, '0'), out cp3Value);
                codigoPostal += "-" + (cp3Value > 0 ? cp3.PadLeft(3, '0') : "000");
            }
            else
            {
                codigoPostal += "-000";
            }
            return codigoPostal;
        }
    }

    /// <summary>
    /// Adds two values that ProcessarDados fills from the CSV, only when the row's year text does
    /// not start with "t".
    /// </summary>
    public class CandidaturaMatricula : Candidatura
    {
        public string NomeCurso { get; set; }

        public string DataValidadeDocIdentAluno { get; set; }

        public CandidaturaMatricula()
            : base()
        {

        }
    }
}
