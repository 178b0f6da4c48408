/*
 * Turns a pair of exported enrollment files, an XML list of matriculas and a semicolon-separated
 * CSV, into Candidatura objects for one school year. The constructor parses both streams.
 * FicheirosSincronizados must run next: it splits matricula ids into those present in both files
 * and those found in only one, and ProcessarDados imports only the shared ids. ProcessarDados
 * builds one Candidatura per imported id from the XML, matching existing students and their
 * current school, then fills year and course from the CSV and writes warnings into Log.
 * MatriculasGeradas returns the results and needs ProcessarDados to have created its dictionary
 * first.
 */
using InovarDal.DALENSINOBASICO;
using InovarDal.DALIDENT;
using InovarDal.DALMISI;
using InovarMais.Core.Extensions.Collections;
using ProxyXML2019;
using AlvaBex.CentralCandidaturas;
using Microsoft.VisualBasic.FileIO;
using SubSonic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;


namespace AlvaBex.CentralMatriculas
{
    public class ImportadorMatriculasEletronicas
    {
        /// <summary>
        /// School year given to the constructor; it is stamped on every Candidatura and, minus one,
        /// used to find the student's class school from the previous year.
        /// </summary>
        private int anoL;
        private ListaMatriculas XmlData;
        /// <summary>
        /// CSV rows without the header. Column 0 holds the matricula id and column 1 the year
        /// description; columns 24, 25 and 36 are also read, so each row needs at least 37 fields.
        /// </summary>
        private List<String[]> CsvData;
        /// <summary>
        /// Both id lists are filled by FicheirosSincronizados, which appends rather than replaces,
        /// so repeated calls add the same ids again.
        /// </summary>
        private List<int> idsAImportar;
        private List<int> idsNaoImportados;
        public List<String> Log = new List<string>();
        /// <summary>
        /// Keyed by XML IdMatricula; created by ProcessarDados and read by MatriculasGeradas.
        /// </summary>
        private Dictionary<int, Candidatura> IdMatParaCandidatura;
        /// <summary>
        /// Taken from the XML's declared TotalMatriculas value, not counted from its entries.
        /// </summary>
        public int NrCandidaturasXML { get; set; }

        public ImportadorMatriculasEletronicas(int anoLetivo, System.IO.Stream ficheiroXML, System.IO.Stream ficheiroCSV)
        {
            idsAImportar = new List<int>();
            idsNaoImportados = new List<int>();
            anoL = anoLetivo;
            XmlSerializer xmls = new XmlSerializer(typeof(ListaMatriculas));
            XmlData = (ListaMatriculas)xmls.Deserialize(ficheiroXML);
            NrCandidaturasXML = XmlData.TotalMatriculas;
            CsvData = new List<string[]>();
            // Fields are split on semicolons only, and quote characters are read as ordinary text.
            TextFieldParser parser = new TextFieldParser(ficheiroCSV);
            parser.Delimiters = new string[] { ";" };
            parser.HasFieldsEnclosedInQuotes = false;
            bool first = true;
            while (true)
            {
                // ReadFields returns null once the stream is exhausted, which ends the loop.
                String[] parts = parser.ReadFields();
                if (parts == null)
                {
                    break;
                }              
                // The first record is treated as a header and dropped.
                if (!first)
                {
                    CsvData.Add(parts);
                }              
                first = false;
            }
        }

        /// <summary>
        /// Ids found in both files go to idsAImportar and ids found in only one go to
        /// idsNaoImportados. For example, XML ids {1,2,3} and CSV ids {2,3,4} give {2,3} to import
        /// and {1,4} not imported, and the method returns true. Intersect and Except both yield
        /// distinct values, so an id repeated within one file is stored once.
        /// </summary>
        public bool FicheirosSincronizados()
        {
            var idsXML = XmlData.Matricula.Select(m => m.IdMatricula);
            // Column 0 must parse as an integer, or Convert.ToInt32 throws.
            var idsCSV = CsvData.Select(a => Convert.ToInt32(a[0])).ToList();
            var idsIntersecao = idsXML.Intersect(idsCSV);
            var todosIds = new List<int>();
            todosIds.AddRange(idsXML);
            todosIds.AddRange(idsCSV);
            var idsAFicar = todosIds.Except(idsIntersecao);
            idsNaoImportados.AddRange(idsAFicar);
            idsAImportar.AddRange(idsIntersecao);
            return idsAImportar.Count > 0;
        }

        /// <summary>
        /// Joins the distinct raw year descriptions from column 1 of every CSV row, including rows
        /// whose ids will not be imported. For example, rows "1.º ano", "5.º ano", "1.º ano" give
        /// "1.º ano,5.º ano".
        /// </summary>
        public String AnosQueVaiImportar()
        {
            var anosCsv = CsvData.Select(a => a[1]).Distinct();
            return String.Join(",", anosCsv);

        }

        public void ProcessarDados()
        {
            IdMatParaCandidatura = new Dictionary<int, Candidatura>();
            List<String> avisoCandidaturaAtualizadas = new List<string>();
            Dictionary<int, int> dicioApoio = RetornaDicionarioIDCandidaturaAno();
            // Only matriculas whose id appeared in both files are processed; an empty idsAImportar
            // processes none.
            foreach (var m in XmlData.Matricula.Where(x => Extensions.IsIn(x.IdMatricula, idsAImportar)).ToList())
            {
                Candidatura candAtualizar = null;
                // A non-zero result means the student already exists, found by NIF and document
                // number. Zero leaves PKAluno and Processo at 0, and a fresh Candidatura is
                // created below.
                int pkAluno = MunicipioSISOService.TryToLoadAluno(m.Aluno.NumNif.ToString(), m.Aluno.NumDoc);
                int processo = 0;
                if (pkAluno != 0)
                {
                    var codAno = dicioApoio.Try(m.IdMatricula, 0);
                    processo = MunicipioSISOService.RetornaNrProcesso(pkAluno);
                    candAtualizar = new Candidatura();
                    candAtualizar.PreLoad();
                    // The school entry with Preferencia -1 is taken as the student's current
                    // school.
                    var escMarc = m.Escola.FirstOrDefault(x => x.Preferencia == -1);
                    if (escMarc != null)
                    {
                        // The code is looked up first among Escolas_Misi. When it is not found
                        // there, the private-school table is tried, and its Codigo fills both the
                        // agrupamento and school fields. If neither table has it, both fields keep
                        // whatever PreLoad set.
                        Escolas_Misi escola = new Escolas_Misi(Escolas_Misi.Columns.Cod_Escola,escMarc.CodEscola);
                        if (!escola.IsNew)
                        {
                            candAtualizar.CodAgrupamentoAtual = escola.Agrup_Id;
                            candAtualizar.CodEscolaAtual = escola.Cod_Escola;
                        }
                        else { 
                            EscolasPrivado_Misi escolaPrivada = new EscolasPrivado_Misi(EscolasPrivado_Misi.Columns.Codigo, escMarc.CodEscola);
                            if (!escolaPrivada.IsNew) {
                                candAtualizar.CodAgrupamentoAtual = Convert.ToInt32(escolaPrivada.Codigo);
                                candAtualizar.CodEscolaAtual = Convert.ToInt32(escolaPrivada.Codigo);
                            }
                        }
                    }
                    else
                    {
                        //caso nao exista uma escola marcada temos que atribuir ao aluno uma escola, existente na sua turma do ano anterior
                        var dicioEscola = RetornaAgrupamentoEscolaMISI(anoL-1,pkAluno);
                        // RetornaAgrupamentoEscolaMISI always returns exactly one entry, (0,0)
                        // when no school is found, so First() always has a pair to read.
                        candAtualizar.CodAgrupamentoAtual = dicioEscola.First().Key;
                        candAtualizar.CodEscolaAtual = dicioEscola.First().Value;                       
                    }
                }
                if(candAtualizar==null)
                {
                    candAtualizar = new Candidatura();
                    candAtualizar.PreLoad();
                }
                else
                {
                    // Only students matched by pkAluno reach this branch; this list is appended to
                    // Log at the end.
                    avisoCandidaturaAtualizadas.Add(String.Format("NIF: {0} // Aluno: {1} ", m.Aluno.NumNif, RemoveEspacosDuplicados(m.Aluno.NomeProprio + " " + m.Aluno.Apelido)));
                }
                // When the XML repeats an IdMatricula, the Candidatura stored first is reused and
                // the fields below overwrite it. The one just built, with its current-school
                // values, is then discarded.
                if (IdMatParaCandidatura.ContainsKey(m.IdMatricula))
                {
                    candAtualizar = IdMatParaCandidatura[m.IdMatricula];
                }
                else
                {
                    IdMatParaCandidatura.Add(m.IdMatricula, candAtualizar);
                }

                candAtualizar.PKAluno = pkAluno;
                candAtualizar.Processo = processo;
                candAtualizar.NomeAluno = RemoveEspacosDuplicados(m.Aluno.NomeProprio + " " + m.Aluno.Apelido);
                candAtualizar.CodigoPostalAluno = TrataCodigoPostal(m.Aluno.Cp4, m.Aluno.Cp3);
                candAtualizar.LocalidadeAluno = m.Aluno.LocalPostal;
                candAtualizar.MoradaAluno = m.Aluno.Morada;
                candAtualizar.CEI = Convert.ToBoolean(m.InformacaoAdicional.NecessEducativasEspeciais);
                
                // Door number and floor are appended only when present. For example, Morada "Rua
                // A", NumPorta "12" and AndarLado "2º Esq" give "Rua A Nº 12, 2º Esq". The same
                // pattern repeats for the guardian's home and work addresses.
                if (!String.IsNullOrWhiteSpace(m.Aluno.NumPorta))
                {
                    candAtualizar.MoradaAluno = candAtualizar.MoradaAluno + " Nº " + m.Aluno.NumPorta;
                }             
                if (!String.IsNullOrWhiteSpace(m.Aluno.AndarLado))
                {
                    candAtualizar.MoradaAluno = candAtualizar.MoradaAluno + ", " + m.Aluno.AndarLado;
                }

                candAtualizar.numeroDeIdentificacao = m.Aluno.NumNif.ToString();
                candAtualizar.DataNascimentoAluno = Convert.ToDateTime(m.Aluno.DataNascimento);
                candAtualizar.NomeEncEduc = m.EncarregadoEducacao.NomeProprio + " " + m.EncarregadoEducacao.Apelido;
                candAtualizar.DocumentoIDEncEduc = m.EncarregadoEducacao.NumDoc;
                // TipoDoc codes 8, 4 and 2 map to the AlunoTipoBI members shown; any other code
                // becomes Outro.
                if (m.EncarregadoEducacao.TipoDoc == 8) 
                {
                    candAtualizar.TipoDocIDEncEduc = (int)AlunoTipoBI.CartaoDeCidadao;
                }
                else if (m.EncarregadoEducacao.TipoDoc == 4)
                {
                    candAtualizar.TipoDocIDEncEduc = (int)AlunoTipoBI.PassaporteECaberdeVerde;
                }
                else if (m.EncarregadoEducacao.TipoDoc == 2)
                {
                    candAtualizar.TipoDocIDEncEduc = (int)AlunoTipoBI.CartaoPermanenciaCidadaoNaoComunitario;
                }
                else 
                {
                    candAtualizar.TipoDocIDEncEduc = (int)AlunoTipoBI.Outro;
                }
                candAtualizar.MoaradaResidenciaEncEduc = m.EncarregadoEducacao.MoradaResidencia;
                if (!String.IsNullOrWhiteSpace(m.EncarregadoEducacao.NumPortaResidencia))
                {
                    candAtualizar.MoaradaResidenciaEncEduc = candAtualizar.MoaradaResidenciaEncEduc + " Nº " + m.EncarregadoEducacao.NumPortaResidencia;
                }
                if (!String.IsNullOrWhiteSpace(m.EncarregadoEducacao.AndarLadoResidencia))
                {
                    candAtualizar.MoaradaResidenciaEncEduc = candAtualizar.MoaradaResidenciaEncEduc + ", " + m.EncarregadoEducacao.AndarLadoResidencia;
                }
                candAtualizar.CodigoPostalResidenciaEncEduc = TrataCodigoPostal(m.EncarregadoEducacao.Cp4Residencia, m.EncarregadoEducacao.Cp3Residencia);
                candAtualizar.LocalidadeResidenciaEncEduc = m.EncarregadoEducacao.LocalPostalResidencia;
                candAtualizar.MoaradaTrabalhoEncEduc = m.EncarregadoEducacao.MoradaTrabalho;
                if (!String.IsNullOrWhiteSpace(m.EncarregadoEducacao.NumPortaTrabalho))
                {
                    candAtualizar.MoaradaTrabalhoEncEduc = candAtualizar.MoaradaTrabalhoEncEduc + " Nº " + m.EncarregadoEducacao.NumPortaTrabalho;
                }
                if (!String.IsNullOrWhiteSpace(m.EncarregadoEducacao.AndarLadoTrabalho))
                {
                    candAtualizar.MoaradaTrabalhoEncEduc = candAtualizar.MoaradaTrabalhoEncEduc + ", " + m.EncarregadoEducacao.AndarLadoTrabalho;
                }
                candAtualizar.CodigoPostalTrabalhoEncEduc = TrataCodigoPostal(m.EncarregadoEducacao.Cp4Trabalho, m.EncarregadoEducacao.Cp3Trabalho);
                candAtualizar.LocalidadeTrabalhoEncEduc = m.EncarregadoEducacao.LocalPostalTrabalho;
                candAtualizar.ImportadaDoPortal = true;
                candAtualizar.AnoLetivo = anoL;
                candAtualizar.idMatriculaDoPortal = m.IdMatricula;
                // Linhas is cleared so that a reused Candidatura ends up with only this
                // matricula's line.
                candAtualizar.Linhas.Clear();
                //para cada matricula apenas adicionamos uma QS, a escola onde esta colocado
                var escColocado = m.Escola.FirstOrDefault(e => e.Colocado);
                // If no school has Colocado set, Linhas stays empty and EscalaoAbonoFamilia is not
                // filled, so the CSV pass below has no lines to stamp.
                if (escColocado != null)
                {
                    CandidaturaEscolas qs = new CandidaturaEscolas();
                    qs.Irmaos = escColocado.TemIrmaosAFrequentar;
                    qs.NomeEscola = escColocado.NomeEscola;
                    qs.CodigoEscola = escColocado.CodEscola;
                    // Agrupamento is filled only for schools found in Escolas_Misi; other codes
                    // keep the default value.
                    Escolas_Misi escolaMisi = new Escolas_Misi(Escolas_Misi.Columns.Cod_Escola, qs.CodigoEscola);
                    if (!escolaMisi.IsNew)
                    {
                        qs.Agrupamento = escolaMisi.Agrup_Id;
                    }
                    if (Convert.ToBoolean(m.InformacaoAdicional.FrequentaReligiaoEMoral))
                    {
                        qs.Opcoes = "Educação Moral e Religiosa";
                    }
                    candAtualizar.Linhas.Add(qs);
                    candAtualizar.EscalaoAbonoFamilia = m.InformacaoAdicional.EscalaoAbonoFamilia;
                    IdMatParaCandidatura[m.IdMatricula] = candAtualizar;
                }
            }
            //agora completamos as candidaturas com os dados do CSV (ano e curso)
            foreach (var l in CsvData)
            {                
                // CSV rows whose id has no Candidatura are skipped. When several rows share an id,
                // each one overwrites the previous values, so the last row wins.
                var id = Convert.ToInt32(l[0]);
                if (IdMatParaCandidatura.ContainsKey(id))
                {
                    // A row counts as a renewal when columns 24 and 25 together contain any
                    // non-blank text; this only changes how "PRESC" is mapped.
                    bool isRenovacao = (l[24] + l[25]).Trim() != "";
                    var cand = IdMatParaCandidatura[id];
                    // Column 36 equal to "s", in any case, sets the flag. Other values leave it
                    // unchanged; it is never cleared here.
                    if (l[36].ToLower() == "s")
                    {
                        cand.PaisMenoresEEstudantes = true;
                    }
                    string anoDescricao=l[1];               
                    var ano = RetornaAno(anoDescricao,isRenovacao);
                    cand.Linhas.ForEach(e => e.Ano = ano);
                    // The year description is copied only if AnosCurriculares has an entry whose
                    // Item1 equals the year.
                    var oAno = MunicipioSISOService.AnosCurriculares().FirstOrDefault(x => x.Item1 == ano);
                    if (oAno != null)
                    {
                        cand.Linhas.ForEach(e => e.AnoDescricao = oAno.Item2);
                    }
                    // Years outside 10 to 12 take the first course from CursosPorAno, while
                    // secondary lines get no course here. An unrecognised description yields 0,
                    // which also takes this branch.
                    if (!ano.IsIn((int)AnoDeEscolaridades.SecundarioNivel_10, (int)AnoDeEscolaridades.SecundarioNivel_11, (int)AnoDeEscolaridades.SecundarioNivel_12))
                    {
                        var oCurso = MunicipioSISOService.CursosPorAno(ano)[0];
                        cand.Linhas.ForEach(e => e.CodigoCurso = oCurso.Item1);
                        cand.Linhas.ForEach(e => e.Curso = oCurso.Item2);
                    }
                }
            }
            // Warnings are written after processing: first the ids not imported, then the updated
            // students, each block preceded by an empty line.
            LogIdsNaoImportados();
            if (avisoCandidaturaAtualizadas.Count > 0)
            {
                Log.Add("");
                Log.Add("Candidaturas que foram atualizadas.");
                Log.AddRange(avisoCandidaturaAtualizadas);
            }
        }

        /// <summary>
        /// Lists, by NIF and name, the XML matriculas whose id was left out by
        /// FicheirosSincronizados. Ids present only in the CSV have no XML entry, so they are not
        /// listed. Nothing is written when the list is empty.
        /// </summary>
        private void LogIdsNaoImportados()
        {
            if (!idsNaoImportados.Any())
            {
                return;
            }
            Log.Add("");
            Log.Add("Candidaturas que não foram importadas porque não foi possível detectar o ano da matricula.");
            foreach (var matricula in XmlData.Matricula.Where(x => Extensions.IsIn(x.IdMatricula, idsNaoImportados)).ToList())
            {
                String nomeAluno = RemoveEspacosDuplicados(matricula.Aluno.NomeProprio + " " + matricula.Aluno.Apelido);
                Log.Add(String.Format("NIF: {0} // Aluno: {1} ", matricula.Aluno.NumNif, nomeAluno));
            }

        }

        /// <summary>
        /// Requires ProcessarDados to have run, since the dictionary is created there; returns one
        /// Candidatura per distinct imported IdMatricula.
        /// </summary>
        public List<Candidatura> MatriculasGeradas()
        {
            return IdMatParaCandidatura.Values.ToList();
        }

        /// <summary>
        /// Finds the school of the student's class in the given year through its matriculas,
        /// excluding those with Fk_SituacaoDaMatricula 3, and uses only the first row returned.
        /// That school id is mapped through EscolasAgrupamento to a MISI school code. The result
        /// holds exactly one pair: {Agrup_Id: Cod_Escola} on success, or {0: 0} when no row,
        /// mapping or MISI school exists.
        /// </summary>
        public Dictionary<int, int> RetornaAgrupamentoEscolaMISI(int anoLetivo, int pkAluno)
        {
            Dictionary<int, int> dicioEscola = new Dictionary<int, int>();
            DataTable dtEscolaAgrupamento = InovarDal.DALENSINOBASICO.DB.Select(new string[] { Turma.Columns.Fk_Escola }).From(InovarDal.DALENSINOBASICO.Matricula.Schema).
                InnerJoin(Turma.Pk_TurmaColumn,InovarDal.DALENSINOBASICO.Matricula.Fk_TurmaColumn).
                Where(Turma.Columns.AnoLectivo).IsEqualTo(anoLetivo).
                And(InovarDal.DALENSINOBASICO.Matricula.Columns.Fk_Aluno).IsEqualTo(pkAluno).
                And(InovarDal.DALENSINOBASICO.Matricula.Columns.Fk_SituacaoDaMatricula).IsNotEqualTo(3).
                ExecuteDataSet().Tables[0];
            // Stays 0 when the query returns no rows, so the EscolasAgrupamento lookup below
            // receives 0.
            int escolaDaTurma =0;
            if (dtEscolaAgrupamento.Rows.Count > 0)
            {
                escolaDaTurma = Convert.ToInt32(dtEscolaAgrupamento.Rows[0][0]);
            }
            EscolasAgrupamento mapEsc = new EscolasAgrupamento(escolaDaTurma);
            if (!mapEsc.IsNew)
            {
                Escolas_Misi escolaMisi = new Escolas_Misi(Escolas_Misi.Columns.Cod_Escola, mapEsc.CodigoEscolaMISI);                
                if (!escolaMisi.IsNew)
                {
                    dicioEscola.Add(escolaMisi.Agrup_Id, escolaMisi.Cod_Escola);
                    return dicioEscola;
                }
            }
            dicioEscola.Add(0, 0);
            return dicioEscola;
        }

        /// <summary>
        /// Maps each CSV id to its year code. The first row for an id wins, unlike the CSV pass in
        /// ProcessarDados, where the last row wins. The dictionary starts with a (0,0) entry, so a
        /// CSV row with id 0 keeps year 0.
        /// </summary>
        private Dictionary<int, int> RetornaDicionarioIDCandidaturaAno()
        {
            Dictionary<int, int> dicioRetorno = new Dictionary<int, int>();
            dicioRetorno.Add(0, 0);
            foreach (var l in CsvData)
            {
                var id = Convert.ToInt32(l[0]);
                string anoDescricao = l[1];
                bool isRenovacao = (l[24] + l[25]).Trim() != "";
                var ano = RetornaAno(anoDescricao, isRenovacao);
                if (!dicioRetorno.ContainsKey(id))
                {
                    dicioRetorno.Add(id, ano);
                }
            }
            return dicioRetorno;
        }

        /// <summary>
        /// Converts a CSV year description to an AnoDeEscolaridades value, returning 0 when nothing
        /// matches. Exact, case-insensitive comparisons are tried first; the later StartsWith
        /// checks catch other spellings of years 1 to 9. For example, "3.ºano" misses "3.º ano" but
        /// starts with "3." and gives Ciclo_1_3Ano. "10.º ano" never falls through to a prefix
        /// check, since it starts with "10", not "1.".
        /// </summary>
        private int RetornaAno(string descricaoAno,bool renovacao)
        {
            int ano = 0;
            // "PRESC" maps to Prescolar for a new enrolment and to Ciclo_Prescolaridade for a
            // renewal.
            if (descricaoAno.ToUpper() == "PRESC" && !renovacao)
            {
                ano = (int)AnoDeEscolaridades.Prescolar;
            }
            else if (descricaoAno.ToUpper() == "PRESC" & renovacao)
            {
                ano = (int)AnoDeEscolaridades.Ciclo_Prescolaridade;
            }
            else if (descricaoAno.ToLower() == "1.º ano")
            {
                ano = (int)AnoDeEscolaridades.Ciclo_1_AnoLetivo;
            }
            else if (descricaoAno.ToLower() == "2.º ano")
            {
                ano = (int)AnoDeEscolaridades.Ciclo_1_2Ano;
            }
            else if (descricaoAno.ToLower() == "3.º ano")
            {
                ano = (int)AnoDeEscolaridades.Ciclo_1_3Ano;
            }
            else if (descricaoAno.ToLower() == "4.º ano")
            {
                ano = (int)AnoDeEscolaridades.Ciclo_2_4Ano;
            }
            else if (descricaoAno.ToLower() == "5.º ano")
            {
                ano = (int)AnoDeEscolaridades.Ciclo_2_5Ano;
            }
            else if (descricaoAno.ToLower() == "6.º ano")
            {
                ano = (int)AnoDeEscolaridades.Ciclo_2_6Ano;
            }
            else if (descricaoAno.ToLower() == "7.º ano")
            {
                ano = (int)AnoDeEscolaridades.Ciclo_3_7Ano;
            }
            else if (descricaoAno.ToLower() == "8.º ano")
            {
                ano = (int)AnoDeEscolaridades.Ciclo_3_8Ano;
            }
            else if (descricaoAno.ToLower() == "9.º ano")
            {
                ano = (int)AnoDeEscolaridades.Ciclo_3_9Ano;
            }
            else if (descricaoAno.ToLower() == "10.º ano")
            {
                ano = (int)AnoDeEscolaridades.SecundarioNivel_10;
            }
            else if (descricaoAno.ToLower() == "11.º ano")
            {
                ano = (int)AnoDeEscolaridades.SecundarioNivel_11;
            }
            else if (descricaoAno.ToLower() == "12.º ano")
            {
                ano = (int)AnoDeEscolaridades.SecundarioNivel_12;
            }
            else if (descricaoAno.ToLower().StartsWith("1."))
            {
                ano = (int)AnoDeEscolaridades.Ciclo_1_AnoLetivo;
            }
            else if (descricaoAno.ToLower().StartsWith("2."))
            {
                ano = (int)AnoDeEscolaridades.Ciclo_1_2Ano;
            }
            else if (descricaoAno.ToLower().StartsWith("3."))
            {
                ano = (int)AnoDeEscolaridades.Ciclo_1_3Ano;
            }
            else if (descricaoAno.ToLower().StartsWith("4."))
            {
                ano = (int)AnoDeEscolaridades.Ciclo_2_4Ano;
            }
            else if (descricaoAno.ToLower().StartsWith("5."))
            {
                ano = (int)AnoDeEscolaridades.Ciclo_2_5Ano;
            }
            else if (descricaoAno.ToLower().StartsWith("6."))
            {
                ano = (int)AnoDeEscolaridades.Ciclo_2_6Ano;
            }
            else if (descricaoAno.ToLower().StartsWith("7."))
            {
                ano = (int)AnoDeEscolaridades.Ciclo_3_7Ano;
            }
            else if (descricaoAno.ToLower().StartsWith("8."))
            {
                ano = (int)AnoDeEscolaridades.Ciclo_3_8Ano;
            }
            else if (descricaoAno.ToLower().StartsWith("9."))
            {
                ano = (int)AnoDeEscolaridades.Ciclo_3_9Ano;
            }
            return ano;
        }

        /// <summary>
        /// Splits on spaces, drops empty pieces and rejoins them with single spaces, so "  Ana
        /// Silva " becomes "Ana Silva". A null argument throws.
        /// </summary>
        private String RemoveEspacosDuplicados(String frase)
        {
            return String.Join(" ", frase.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// cp4 is kept as given when it parses to a positive number, otherwise it becomes "0000".
        /// cp3 is left-padded with zeros to three digits when positive, otherwise it becomes "000".
        /// For example, ("4700", "12") gives "4700-012", and (null, "abc") gives "0000-000".
        /// </summary>
        private string TrataCodigoPostal(String cp4, String cp3)
        {
            //no inovar necessita de ser exatamente como xxxx-xxx
            String retorno = "";
            if (cp4 != null)
            {
                int cp4T = 0;
                int.TryParse(cp4, out cp4T);
                retorno = cp4T > 0 ? cp4 : "0000";
            }
            else
            {
                retorno = "0000";
            }
            if (cp3 != null)
            {
                int val = 0;
                int.TryParse(cp3.PadLeft(3, '0'), out val);
                retorno = retorno + "-" + (val > 0 ? cp3.PadLeft(3, '0') : "000");
            }
            else
            {
                retorno = retorno + "-" + "000";
            }

            return retorno;
        }
    }
}
