/*
 * Turns a portal export of enrolment applications into CandidaturaMatricula objects. The
 * constructor reads an XML list of enrolments and a semicolon-separated CSV keyed by enrolment
 * number. FicheirosSincronizados must be called next: it marks the ids found in both files for
 * import and sets aside the rest. ProcessarDados then builds one application per marked id from
 * the XML, links known students and their current school through MunicipioSISOService and database
 * lookups, and adds CSV-only values such as school year, guardian relationship and course name.
 * MatriculasGeradas reads what ProcessarDados built, and Log collects readable messages from both
 * steps.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using ProxyXML2019;
using Microsoft.VisualBasic.FileIO;
using InovarDal.DALIDENT;
using InovarDal.DALENSINOBASICO;
using InovarDal.DALMISI;
using AlvaBex;
using AlvaBex.CentralCandidaturas;
using InovarMais.Core.Extensions.Collections;

namespace AlvaBex.CentralMatriculas
{
    public class ImportadorMatriculasEletronicas2019
    {
        /// <summary>
        /// Copied from the XML's declared TotalMatriculas value, not counted from the parsed
        /// entries.
        /// </summary>
        public int NrCandidaturasXML { get; set; }

        /// <summary>
        /// Stamped on every built application; ProcessarDados also passes the year before it to
        /// find a student's previous school.
        /// </summary>
        private int anoL;
        // idMatricula XML, CSV
        private Dictionary<int, CSVData> CsvData = new Dictionary<int, CSVData>();

        private ListaMatriculas XmlData;

        /// <summary>
        /// Filled only by FicheirosSincronizados with ids present in both files; ProcessarDados
        /// imports just these.
        /// </summary>
        private List<int> idsAImportar;
        /// <summary>
        /// Ids present in only one of the two files, listed in the log after processing.
        /// </summary>
        private List<int> idsNaoImportados;
        public List<string> Log = new List<string>();

        /// <summary>
        /// Maps portal enrolment id to its built application; replaced by a new dictionary on each
        /// ProcessarDados call, so MatriculasGeradas needs that call first.
        /// </summary>
        Dictionary<int, CandidaturaMatricula> IdMatParaCandidatura;

        /// <summary>
        /// Year id given to every vocational-course application, whatever year text the CSV holds.
        /// </summary>
        private int _idAnoProfissional;

        /// <summary>
        /// Both streams are read to the end here, so the object holds all data before any other
        /// method runs.
        /// </summary>
        public ImportadorMatriculasEletronicas2019(int anoLetivo, Stream ficheiroXML, Stream ficheiroCSV, int idAnoProfissional)
        {
            idsAImportar = new List<int>();
            idsNaoImportados = new List<int>();
            anoL = anoLetivo;
            _idAnoProfissional = idAnoProfissional;

            XmlSerializer serializer = new XmlSerializer(typeof(ListaMatriculas));

            this.XmlData = (ListaMatriculas)serializer.Deserialize(ficheiroXML);

            this.NrCandidaturasXML = this.XmlData.TotalMatriculas;

            // A CSV missing any expected header yields an empty dictionary, so
            // FicheirosSincronizados will find no shared ids.
            CsvData = GetDataCSVFile(ficheiroCSV);
        }
        
        /// <summary>
        /// Finds the eight needed columns by exact header text in the first record, then turns each
        /// later row into a CSVData keyed by enrolment number.
        /// </summary>
        private Dictionary<int, CSVData> GetDataCSVFile(Stream ficheiroCSV)
        {
            Dictionary<int, CSVData> dados = new Dictionary<int, CSVData>();

            // -1 means the header was not found; any -1 left after the scan stops the parse.
            int indexIdMatricula = -1;
            int indexAnoEscolariedade = -1;
            int indexAnoAnterior = -1;
            int indexPaisMenores = -1;
            int indexParentescoEE = -1;
            int indexModalidadeEnsino = -1;
            int indexNomeCurso = -1;
            int indexDataValidadeDoc = -1;

            using (TextFieldParser csvReader = new TextFieldParser(ficheiroCSV))
            {
                csvReader.SetDelimiters(new string[] { ";" });
                // Quotes are not treated as enclosures, so a semicolon inside a value splits it
                // into two fields.
                csvReader.HasFieldsEnclosedInQuotes = false;

                string[] headerFields = csvReader.ReadFields();

                for (int i = 0; i < headerFields.Length; i++)
                {
                    string head = headerFields[i];
                    // Matching is exact and case-sensitive; if a header repeats, the last matching
                    // column wins.
                    if (head == "NºMatricula")
                    {
                        indexIdMatricula = i;
                    }
                    else if (head == "EE.Parentesco")
                    {
                        indexParentescoEE = i;
                    }
                    else if (head == "Aluno.Pais Estudantes Menores")
                    {
                        indexPaisMenores = i;
                    }
                    else if (head == "Aluno.Ano escolaridade")
                    {
                        indexAnoEscolariedade = i;
                    }
                    else if (head == "Escola ano anterior")
                    {
                        indexAnoAnterior = i;
                    }
                    else if (head == "Modalidade Ensino")
                    {
                        indexModalidadeEnsino = i;
                    }
                    else if (head == "Curso")
                    {
                        indexNomeCurso = i;
                    }
                    else if (head == "Aluno.DataValidade")
                    {
                        indexDataValidadeDoc = i;
                    }
                }
                int[] allIndexes = new int[] { indexIdMatricula, indexAnoEscolariedade, indexAnoAnterior, indexPaisMenores, indexParentescoEE, indexModalidadeEnsino, indexNomeCurso, indexDataValidadeDoc };
                if (allIndexes.Any(x => x < 0))
                {
                    return dados;
                }

                // The highest column index sets the minimum row width; with indexes up to 12, a
                // row needs at least 13 fields.
                int maxIndex = allIndexes.Max();

                while (!csvReader.EndOfData)
                {
                    string[] fieldData = csvReader.ReadFields();

                    // Shorter rows are skipped without any log entry.
                    if (fieldData.Length <= maxIndex)
                    {
                        continue;
                    }

                    int id = fieldData[indexIdMatricula].ToInt32();
                    // Only "s", in either case, counts as true; empty or any other text is false.
                    bool paisMenores = fieldData[indexPaisMenores].ToLower() == "s";
                    bool isProf = fieldData[indexModalidadeEnsino].ToLower() == "cursos profissionais";

                    var csvData = new CSVData(id, fieldData[indexAnoEscolariedade], fieldData[indexAnoAnterior], paisMenores, fieldData[indexParentescoEE], isProf, fieldData[indexNomeCurso], fieldData[indexDataValidadeDoc]);

                    // Indexer assignment lets a repeated enrolment number overwrite instead of
                    // throwing.
                    dados[id] = csvData;

                }
            }

            return dados;
        }
        
        /// <summary>
        /// Raw CSV values for one enrolment; year and previous-school texts stay strings and are
        /// interpreted in ProcessarDados.
        /// </summary>
        private class CSVData
        {
            public int IdMatricula { get; set; }
            public string AnoEscolariedade { get; set; }
            /// <summary>
            /// ProcessarDados treats any non-blank value here as a renewal, which changes how
            /// RetornaAno reads pre-school entries.
            /// </summary>
            public string DadosAnoAnterior { get; set; }
            public bool PaisMenores { get; set; }
            public string ParentescoEE { get; set; }

            public bool IsProfissional { get; set; }

            public string NomeCurso { get; set; }

            public string DataValidadeDocAluno { get; set; }

            public CSVData(int id, string anoEsc, string anoAnterior, bool paisMenores, string parentescoEE, bool isProfissional, string nomeCurso, string dataValidadeDocAluno)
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
        /// Splits enrolment ids into those in both files (to import) and those in only one (not
        /// imported), and returns true when at least one id is shared. Example: XML ids {1,2,3} and
        /// CSV ids {2,3,4} give the shared set {2,3}; the combined list [1,2,3,2,3,4] minus {2,3}
        /// leaves {1,4} as not imported. Both lists are appended to, not reset, on each call.
        /// </summary>
        public bool FicheirosSincronizados()
        {
            // Deferred query over the XML entries, evaluated again each time it is enumerated
            // below.
            IEnumerable<int> idsXML = this.XmlData.Matricula.Select(m => m.IdMatricula);
            List<int> idsCSV = CsvData.Values.Select(a => a.IdMatricula).ToList();

            IEnumerable<int> idsIntersect = idsXML.Intersect(idsCSV);

            List<int> idsTodos = new List<int>();
            idsTodos.AddRange(idsXML);
            idsTodos.AddRange(idsCSV);

            IEnumerable<int> idsDiferem = idsTodos.Except(idsIntersect);

            idsNaoImportados.AddRange(idsDiferem.Distinct());

            idsAImportar.AddRange(idsIntersect);

            return idsAImportar.Count > 0;
        }

        /// <summary>
        /// For each XML enrolment marked for import, builds or reuses an application, fills it from
        /// the XML, and adds the placed school as its only row with CSV values when present.
        /// Messages go to a local list and are added to Log at the end, after the not-imported
        /// entries.
        /// </summary>
        public void ProcessarDados()
        {
            IdMatParaCandidatura = new Dictionary<int, CandidaturaMatricula>();

            List<string> logs = new List<string>();

            foreach (var m1 in this.XmlData.Matricula.Where(x => x.IdMatricula.IsIn(idsAImportar)).ToList())
            {
                CandidaturaMatricula candidatura = null;

                // A result of 0 is treated as no existing student; a blank application is then
                // made and the process number stays 0.
                int pkAluno = MunicipioSISOService.TryToLoadAluno(m1.Aluno.NumNif.ToString(), m1.Aluno.NumDoc);
                int nrProc = 0;

                if (pkAluno != 0)
                {
                    nrProc = MunicipioSISOService.RetornaNrProcesso(pkAluno);

                    candidatura = new CandidaturaMatricula();
                    candidatura.PreLoad();

                    // The school entry with Preferencia -1 is taken as the current school: looked
                    // up first among public schools by code, then among private ones, where Codigo
                    // fills both agrupamento and school. If neither lookup finds it, both fields
                    // keep their defaults.
                    Escola escola = m1.Escola.FirstOrDefault(x => x.Preferencia == -1);

                    if (escola != null)
                    {
                        Escolas_Misi escolaPublica = new Escolas_Misi(Escolas_Misi.Columns.Cod_Escola, escola.CodEscola);

                        if (!escolaPublica.IsNew)
                        {
                            candidatura.CodAgrupamentoAtual = escolaPublica.Agrup_Id;
                            candidatura.CodEscolaAtual = escolaPublica.Cod_Escola;
                        }
                        else
                        {
                            EscolasPrivado_Misi escolaPrivada = new EscolasPrivado_Misi(EscolasPrivado_Misi.Columns.Codigo, escola.CodEscola);
                            if (!escolaPrivada.IsNew)
                            {
                                candidatura.CodAgrupamentoAtual = Convert.ToInt32(escolaPrivada.Codigo);
                                candidatura.CodEscolaAtual = Convert.ToInt32(escolaPrivada.Codigo);
                            }
                        }
                    }
                    else
                    {
                        // With no such entry, the school of the student's enrolment in the
                        // previous year is used; this lookup yields exactly one pair, (0, 0) when
                        // nothing is found.
                        var dados = RetornaAgrupamentoEscolaMISI(anoL - 1, pkAluno);
                        candidatura.CodAgrupamentoAtual = dados.First().Key;
                        candidatura.CodEscolaAtual = dados.First().Value;
                    }
                }

                if (candidatura == null)
                {
                    candidatura = new CandidaturaMatricula();
                    candidatura.PreLoad();
                }
                else
                {
                    // Only students matched to an existing record are listed under the updated
                    // applications heading.
                    logs.Add(String.Format("NIF: {0} // Aluno: {1} ", m1.Aluno.NumNif, RemoveEspacosDuplicados(m1.Aluno.NomeProprio + " " + m1.Aluno.Apelido)));
                }

                // When an enrolment id repeats in the XML, the application stored for the first
                // occurrence is reused and its fields are overwritten, and the one just built is
                // dropped.
                if (IdMatParaCandidatura.ContainsKey(m1.IdMatricula))
                {
                    candidatura = IdMatParaCandidatura[m1.IdMatricula];
                }
                else
                {
                    IdMatParaCandidatura.Add(m1.IdMatricula, candidatura);
                }
                candidatura.PKAluno = pkAluno;
                candidatura.Processo = nrProc;
                candidatura.NomeAluno = RemoveEspacosDuplicados(m1.Aluno.NomeProprio + " " + m1.Aluno.Apelido);
                candidatura.CodigoPostalAluno = TrataCodigoPostal(m1.Aluno.Cp4, m1.Aluno.Cp3);
                candidatura.LocalidadeAluno = m1.Aluno.LocalPostal;
                candidatura.MoradaAluno = m1.Aluno.Morada;
                candidatura.CEI = Convert.ToBoolean(m1.InformacaoAdicional.NecessEducativasEspeciais);
                candidatura.numeroDeIdentificacao = m1.Aluno.NumNif.ToString();
                candidatura.DataNascimentoAluno = Convert.ToDateTime(m1.Aluno.DataNascimento);
                candidatura.NomeEncEduc = m1.EncarregadoEducacao.NomeProprio + " " + m1.EncarregadoEducacao.Apelido;
                candidatura.DocumentoIDEncEduc = m1.EncarregadoEducacao.NumDoc;
                // XML document type codes 8, 4 and 2 map to the named AlunoTipoBI values; any
                // other code becomes Outro.
                if (m1.EncarregadoEducacao.TipoDoc == 8)
                {
                    candidatura.TipoDocIDEncEduc = (int)AlunoTipoBI.CartaoDeCidadao;
                }
                else if (m1.EncarregadoEducacao.TipoDoc == 4)
                {
                    candidatura.TipoDocIDEncEduc = (int)AlunoTipoBI.PassaporteECaberdeVerde;
                }
                else if (m1.EncarregadoEducacao.TipoDoc == 2)
                {
                    candidatura.TipoDocIDEncEduc = (int)AlunoTipoBI.CartaoPermanenciaCidadaoNaoComunitario;
                }
                else
                {
                    candidatura.TipoDocIDEncEduc = (int)AlunoTipoBI.Outro;
                }
                // Starts from the XML's numeric value; the CSV text can replace it further down
                // through GetParentesco.
                candidatura.ParentescoEncEdu = m1.EncarregadoEducacao.Parentesco;
                candidatura.MoaradaResidenciaEncEduc = m1.EncarregadoEducacao.MoradaResidencia;
                candidatura.CodigoPostalResidenciaEncEduc = TrataCodigoPostal(m1.EncarregadoEducacao.Cp4Residencia, m1.EncarregadoEducacao.Cp3Residencia);
                candidatura.LocalidadeResidenciaEncEduc = m1.EncarregadoEducacao.LocalPostalResidencia;

                candidatura.ImportadaDoPortal = true;

                candidatura.AnoLetivo = this.anoL;
                candidatura.idMatriculaDoPortal = m1.IdMatricula;
                // Cleared so that a reused application keeps only the placed school from the
                // latest entry.
                candidatura.Linhas.Clear();

                // Only the school flagged Colocado becomes a row; without one, the application has
                // no rows, no allowance level and no CSV values.
                Escola colocado = m1.Escola.FirstOrDefault(e => e.Colocado);

                if (colocado != null)
                {
                    CandidaturaEscolas linha = new CandidaturaEscolas();
                    linha.Irmaos = colocado.TemIrmaosAFrequentar;
                    linha.NomeEscola = colocado.NomeEscola;
                    linha.CodigoEscola = colocado.CodEscola;

                    var esc = new Escolas_Misi(Escolas_Misi.Columns.Cod_Escola, linha.CodigoEscola);
                    // Agrupamento is set only when the code is found among public schools.
                    if (!esc.IsNew)
                    {
                        linha.Agrupamento = esc.Agrup_Id;
                    }


                    if (Convert.ToBoolean(m1.InformacaoAdicional.FrequentaReligiaoEMoral))
                    {
                        linha.Opcoes = "Educação Moral e Religiosa";
                    }

                    candidatura.Linhas.Add(linha);

                    candidatura.EscalaoAbonoFamilia = m1.InformacaoAdicional.EscalaoAbonoFamilia;

                    IdMatParaCandidatura[m1.IdMatricula] = candidatura;
                    // For ids chosen by FicheirosSincronizados this lookup always succeeds,
                    // because they were taken from the CSV's own keys.
                    if (CsvData.ContainsKey(m1.IdMatricula))
                    {
                        CSVData data = CsvData[m1.IdMatricula];
                        // A non-blank previous-school column marks the application as a renewal.
                        bool renovacao = data.DadosAnoAnterior.Trim() != "";
                        candidatura.PaisMenoresEEstudantes = data.PaisMenores;

                        // Year text starting with "t", in either case, skips the year, course,
                        // relationship, course name and document validity; only PaisMenores is
                        // set.
                        if (!data.AnoEscolariedade.ToLower().StartsWith("t"))
                        {
                            int anoEscolariedade = RetornaAno(data.AnoEscolariedade, renovacao, data.IsProfissional);
                            // Applied to every row, though at this point there is exactly one.
                            candidatura.Linhas.ForEach(e => e.Ano = anoEscolariedade);
                            var oAno = MunicipioSISOService.AnosCurriculares().FirstOrDefault(x => x.Item1 == anoEscolariedade);
                            if (oAno != null)
                            {
                                candidatura.Linhas.ForEach(e => e.AnoDescricao = oAno.Item2);
                            }

                            // Non-vocational years outside secondary 10–12 get the first course
                            // listed for that year, so the code takes element 0 of the returned
                            // list.
                            if (!data.IsProfissional && !anoEscolariedade.IsIn((int)AnoDeEscolaridades.SecundarioNivel_10, (int)AnoDeEscolaridades.SecundarioNivel_11, (int)AnoDeEscolaridades.SecundarioNivel_12))
                            {
                                var curso = MunicipioSISOService.CursosPorAno(anoEscolariedade)[0];
                                candidatura.Linhas.ForEach(e => e.CodigoCurso = curso.Item1);
                                candidatura.Linhas.ForEach(e => e.Curso = curso.Item2);
                            }


                            // Readable relationship text from the CSV takes precedence over the
                            // XML number.
                            candidatura.ParentescoEncEdu = this.GetParentesco(candidatura.ParentescoEncEdu, data.ParentescoEE);
                            candidatura.NomeCurso = data.NomeCurso;
                            candidatura.DataValidadeDocIdentAluno = data.DataValidadeDocAluno;
                        }


                    }
                }

            }

            LogIdsNaoImportados();

            if (logs.Count > 0)
            {
                this.Log.Add("");
                this.Log.Add("Candidaturas que foram atualizadas.");
                this.Log.AddRange(logs);
            }
        }

        // Recebe um valor numérico xml, mas pode ter no CSV o valor por escrito, que é prioritário.
        private int GetParentesco(int valorXML, string valorCSV)
        {
            // Null becomes empty, which matches nothing and falls through to the XML value.
            if (String.IsNullOrEmpty(valorCSV))
            {
                valorCSV = "";
            }
            string parentescoLower = valorCSV.Trim().ToLower();
            if (parentescoLower == "pai")
            {
                return (int)TipoParentesco.Pai;
            }
            else if (parentescoLower == "mãe" || parentescoLower.StartsWith("m"))
            {
                return (int)TipoParentesco.Mae;
            }
            else if (parentescoLower == "avô" || parentescoLower.StartsWith("avô"))
            {
                return (int)TipoParentesco.Avo;
            }
            else if (parentescoLower == "avó" || parentescoLower.StartsWith("avó"))
            {
                return (int)TipoParentesco.AvoFeminino;
            }
            else if (parentescoLower == "tio")
            {
                return (int)TipoParentesco.Tio;
            }
            else if (parentescoLower == "tia")
            {
                return (int)TipoParentesco.Tia;
            }
            else if (parentescoLower == "irmão")
            {
                return (int)TipoParentesco.Irmao;
            }
            else if (parentescoLower == "irmã")
            {
                return (int)TipoParentesco.Irma;
            }
            else if (parentescoLower == "próprio" || (parentescoLower.StartsWith("pr") && !parentescoLower.StartsWith("prim")))
            {
                return (int)TipoParentesco.ProprioInteressado;
            }
            else if (parentescoLower == "tutor")
            {
                return (int)TipoParentesco.Tutor;
            }
            else if (parentescoLower == "outro")
            {
                return (int)TipoParentesco.Outro;
            }

            // Second pass: the text's bytes in the default encoding are re-read as UTF-8, so
            // accented words whose UTF-8 bytes had been read in another code page compare equal
            // again.
            byte[] bytes = Encoding.Default.GetBytes(valorCSV);
            string nomeUTF8 = Encoding.UTF8.GetString(bytes);

            parentescoLower = nomeUTF8.Trim().ToLower();

            if (parentescoLower == "avô")
            {
                return (int)TipoParentesco.Avo;
            }
            else if (parentescoLower == "avó")
            {
                return (int)TipoParentesco.AvoFeminino;
            }
            else if (parentescoLower == "irmão")
            {
                return (int)TipoParentesco.Irmao;
            }
            else if (parentescoLower == "irmã")
            {
                return (int)TipoParentesco.Irma;
            }


            // Unrecognised or empty text keeps the XML value.
            return valorXML;
        }

        /// <summary>
        /// Writes a heading and one line per not-imported id found in the XML; ids present only in
        /// the CSV are not listed, since name and NIF come from the XML.
        /// </summary>
        private void LogIdsNaoImportados()
        {
            if (!idsNaoImportados.Any())
            {
                return;
            }

            this.Log.Add("");
            this.Log.Add("Candidaturas que não foram importadas porque não foi possível detectar o ano da matricula.");

            foreach (var m1 in this.XmlData.Matricula.Where(x => x.IdMatricula.IsIn(idsNaoImportados)).ToList())
            {
                string aluno = RemoveEspacosDuplicados(m1.Aluno.NomeProprio + " " + m1.Aluno.Apelido);
                this.Log.Add(String.Format("NIF: {0} // Aluno: {1} ", m1.Aluno.NumNif, aluno));
            }

        }

        /// <summary>
        /// Relies on the dictionary created by ProcessarDados.
        /// </summary>
        public List<CandidaturaMatricula> MatriculasGeradas()
        {
            return IdMatParaCandidatura.Values.ToList();
        }

        /// <summary>
        /// Returns a one-entry dictionary from agrupamento id to MISI school code for the student's
        /// school in the given year. The class school of the first non-annulled enrolment gives a
        /// school record, whose MISI code is looked up among public schools; when any step finds
        /// nothing, the result is {0: 0}.
        /// </summary>
        public Dictionary<int, int> RetornaAgrupamentoEscolaMISI(int anoLetivo, int pkAluno)
        {
            Dictionary<int, int> retorno = new Dictionary<int, int>();

            var matricula = InovarDal.DALENSINOBASICO.DB.Select(Turma.Columns.Fk_Escola)                
                .From(InovarDal.DALENSINOBASICO.Matricula.Schema)
                .InnerJoin(Turma.Pk_TurmaColumn, InovarDal.DALENSINOBASICO.Matricula.Fk_TurmaColumn)
                .Where(Turma.Columns.AnoLectivo).IsEqualTo(anoLetivo)
                .And(InovarDal.DALENSINOBASICO.Matricula.Columns.Fk_Aluno).IsEqualTo(pkAluno)
                .And(InovarDal.DALENSINOBASICO.Matricula.Columns.Fk_SituacaoDaMatricula).IsNotEqualTo(3) //Anuladas
                .ExecuteDataSet().Tables[0];

            int pkEscolaIdent = 0;
            
            if (matricula.Rows.Count > 0)
            {
                // No ordering is applied, so with several enrolments the row used depends on what
                // the query returns first.
                pkEscolaIdent = Convert.ToInt32(matricula.Rows[0][0]);
            }

            // With no enrolment row, 0 is passed here and the result depends on that lookup.
            var escIdent = new EscolasAgrupamento(pkEscolaIdent);

            if (!escIdent.IsNew)
            {
                var escMisi = new Escolas_Misi(Escolas_Misi.Columns.Cod_Escola, escIdent.CodigoEscolaMISI);

                if (!escMisi.IsNew)
                {
                    retorno.Add(escMisi.Agrup_Id, escMisi.Cod_Escola);
                    return retorno;
                }
            }

            retorno.Add(0, 0);

            return retorno;
        }

        /// <summary>
        /// Converts the CSV school-year text into an AnoDeEscolaridades value, returning 0 when
        /// nothing matches. Vocational applications return the configured year at once. A plain
        /// number from 1 to 12 is mapped first; the text checks below then leave that result
        /// unchanged, e.g. "5" gives Ciclo_2_5Ano and "13" gives 0. "10.º ano" fails the number
        /// parse and is matched by the text list instead.
        /// </summary>
        private int RetornaAno(string descricaoAno, bool renovacao, bool isProfissional)
        {
            if (isProfissional)
            {
                return this._idAnoProfissional;
            }
            int retorno = 0;
            // Formato PRESC
            int idAno = 0;
            int.TryParse(descricaoAno, out idAno);
            if (idAno > 0)
            {
                if (idAno == 1) { retorno = (int)AnoDeEscolaridades.Ciclo_1_AnoLetivo; }
                if (idAno == 2) { retorno = (int)AnoDeEscolaridades.Ciclo_1_2Ano; }
                if (idAno == 3) { retorno = (int)AnoDeEscolaridades.Ciclo_1_3Ano; }
                if (idAno == 4) { retorno = (int)AnoDeEscolaridades.Ciclo_2_4Ano; }
                if (idAno == 5) { retorno = (int)AnoDeEscolaridades.Ciclo_2_5Ano; }
                if (idAno == 6) { retorno = (int)AnoDeEscolaridades.Ciclo_2_6Ano; }
                if (idAno == 7) { retorno = (int)AnoDeEscolaridades.Ciclo_3_7Ano; }
                if (idAno == 8) { retorno = (int)AnoDeEscolaridades.Ciclo_3_8Ano; }
                if (idAno == 9) { retorno = (int)AnoDeEscolaridades.Ciclo_3_9Ano; }
                if (idAno == 10) { retorno = (int)AnoDeEscolaridades.SecundarioNivel_10; }
                if (idAno == 11) { retorno = (int)AnoDeEscolaridades.SecundarioNivel_11; }
                if (idAno == 12) { retorno = (int)AnoDeEscolaridades.SecundarioNivel_12; }
            }

            // Blank or "PRESC" means pre-school for a new application and Ciclo_Prescolaridade for
            // a renewal; the next line handles the renewal case.
            if (string.IsNullOrWhiteSpace(descricaoAno) || descricaoAno.ToUpper() == "PRESC")
            {
                if (!renovacao)
                    return (int)AnoDeEscolaridades.Prescolar;
            }
            if ((string.IsNullOrWhiteSpace(descricaoAno) || descricaoAno.ToUpper() == "PRESC") && renovacao) { retorno = (int)AnoDeEscolaridades.Ciclo_Prescolaridade; }
            else if (descricaoAno.ToLower() == "1.º ano") { retorno = (int)AnoDeEscolaridades.Ciclo_1_AnoLetivo; }
            else if (descricaoAno.ToLower() == "2.º ano") { retorno = (int)AnoDeEscolaridades.Ciclo_1_2Ano; }
            else if (descricaoAno.ToLower() == "3.º ano") { retorno = (int)AnoDeEscolaridades.Ciclo_1_3Ano; }
            else if (descricaoAno.ToLower() == "4.º ano") { retorno = (int)AnoDeEscolaridades.Ciclo_2_4Ano; }
            else if (descricaoAno.ToLower() == "5.º ano") { retorno = (int)AnoDeEscolaridades.Ciclo_2_5Ano; }
            else if (descricaoAno.ToLower() == "6.º ano") { retorno = (int)AnoDeEscolaridades.Ciclo_2_6Ano; }
            else if (descricaoAno.ToLower() == "7.º ano") { retorno = (int)AnoDeEscolaridades.Ciclo_3_7Ano; }
            else if (descricaoAno.ToLower() == "8.º ano") { retorno = (int)AnoDeEscolaridades.Ciclo_3_8Ano; }
            else if (descricaoAno.ToLower() == "9.º ano") { retorno = (int)AnoDeEscolaridades.Ciclo_3_9Ano; }
            else if (descricaoAno.ToLower() == "10.º ano") { retorno = (int)AnoDeEscolaridades.SecundarioNivel_10; }
            else if (descricaoAno.ToLower() == "11.º ano") { retorno = (int)AnoDeEscolaridades.SecundarioNivel_11; }
            else if (descricaoAno.ToLower() == "12.º ano") { retorno = (int)AnoDeEscolaridades.SecundarioNivel_12; }
            else if (descricaoAno.ToLower().StartsWith("1.")) { retorno = (int)AnoDeEscolaridades.Ciclo_1_AnoLetivo; }
            else if (descricaoAno.ToLower().StartsWith("2.")) { retorno = (int)AnoDeEscolaridades.Ciclo_1_2Ano; }
            else if (descricaoAno.ToLower().StartsWith("3.")) { retorno = (int)AnoDeEscolaridades.Ciclo_1_3Ano; }
            else if (descricaoAno.ToLower().StartsWith("4.")) { retorno = (int)AnoDeEscolaridades.Ciclo_2_4Ano; }
            else if (descricaoAno.ToLower().StartsWith("5.")) { retorno = (int)AnoDeEscolaridades.Ciclo_2_5Ano; }
            else if (descricaoAno.ToLower().StartsWith("6.")) { retorno = (int)AnoDeEscolaridades.Ciclo_2_6Ano; }
            else if (descricaoAno.ToLower().StartsWith("7.")) { retorno = (int)AnoDeEscolaridades.Ciclo_3_7Ano; }
            else if (descricaoAno.ToLower().StartsWith("8.")) { retorno = (int)AnoDeEscolaridades.Ciclo_3_8Ano; }
            else if (descricaoAno.ToLower().StartsWith("9.")) { retorno = (int)AnoDeEscolaridades.Ciclo_3_9Ano; }

            return retorno;
        }

        /// <summary>
        /// Splits on spaces only and rejoins with single spaces, e.g. "  Ana   Silva " becomes "Ana
        /// Silva"; tabs stay inside words.
        /// </summary>
        private string RemoveEspacosDuplicados(string frase)
        {
            return string.Join(" ", frase.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Builds "cp4-cp3": cp4 is kept as given when it parses to a positive number, otherwise
        /// "0000"; cp3 is left-padded to three digits under the same rule, otherwise "000".
        /// Example: ("1000", "5") gives "1000-005"; ("abc", null) gives "0000-000".
        /// </summary>
        private string TrataCodigoPostal(string cp4, string cp3)
        {
            string codigoPostal = "";

            if (cp4 != null)
            {
                int cp4Int = 0;
                int.TryParse(cp4, out cp4Int);
                codigoPostal = cp4Int > 0 ? cp4 : "0000";
            }
            else
            {
                codigoPostal = "0000";
            }

            if (cp3 != null)
            {
                int cp3Int = 0;
                int.TryParse(cp3.PadLeft(3, '0'), out cp3Int);
                codigoPostal += "-" + (cp3Int > 0 ? cp3.PadLeft(3, '0') : "000");
            }
            else
            {
                codigoPostal += "-000";
            }

            return codigoPostal;
        }
    }
}
