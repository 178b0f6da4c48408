using InovarDal.DALENSINOBASICO;
using InovarDal.DALIDENT;
using InovarDal.DALMISI;
using InovarMais.Core.Extensions.Collections;
using AlvaBex.CentralCandidaturas;
using static AlvaBex.CentralMatriculas.ProxyXML2024;
using SubSonic;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Matricula = AlvaBex.CentralMatriculas.ProxyXML2024.Matricula;
using Escola = AlvaBex.CentralMatriculas.ProxyXML2024.Escola;

namespace AlvaBex.CentralMatriculas
{
    /// <summary>
    /// Classe de importação de candidaturas. Preparada para 2023/2024
    /// </summary>
    public class ImportadorMatriculasEletronicas2024_XMLOnly
    : IImportadorMatriculasEletronicas
    {
        private int anoL;
        private ListaMatriculas XmlData;
        private List<string> idsAImportar;
        private List<string> idsNaoImportados;
        Dictionary<string, CandidaturaMatricula> IdMatParaCandidatura;
        private int _idAnoProfissional;
        private int _idAnoCEF;
        private int _idAnoPIEF;

        public int NrCandidaturasXML { get; set; }
        public List<string> Log = new List<string>();

        /// <summary>
        /// The whole stream is deserialised here. NrCandidaturasXML is the total declared in the
        /// file, not a count of the entries read.
        /// </summary>
        public ImportadorMatriculasEletronicas2024_XMLOnly(int anoLetivo, Stream ficheiroXML, int idAnoProfissional, int idAnoCEF, int idAnoPIEF)
        {

            idsAImportar = new List<string>();
            idsNaoImportados = new List<string>();
            anoL = anoLetivo;
            _idAnoProfissional = idAnoProfissional;
            _idAnoCEF = idAnoCEF;
            _idAnoPIEF = idAnoPIEF;
            XmlSerializer ser = new XmlSerializer(typeof(ListaMatriculas));
            XmlData = (ListaMatriculas)ser.Deserialize(ficheiroXML);
            NrCandidaturasXML = XmlData.TotalMatriculas;
        }

        public bool FicheirosSincronizados()
        {
            // Each call appends to idsAImportar, so calling it twice duplicates the ids. It
            // returns false when the file has no entries at all.
            if (XmlData.Matricula == null)
            {
                return false;
            }

            Matricula matriculaT = XmlData.Matricula.FirstOrDefault(s => s.MatriculaT != null);

            // When any entry carries a nested MatriculaT list, only the first such list is read
            // and every other top-level entry is ignored. ProcessarDados and LogIdsNaoImportados
            // pick their entries the same way, and all three must keep the same choice.
            foreach (Matricula matricula in matriculaT != null ? matriculaT.MatriculaT : XmlData.Matricula)
            {
                idsAImportar.Add(matricula.IdMatricula);
            }
            return idsAImportar.Count > 0;
        }

        public void ProcessarDados()
        {
            var avisoCandidaturaAtualizadas = new List<string>();
            IdMatParaCandidatura = new Dictionary<string, CandidaturaMatricula>();

            Matricula matriculaT = XmlData.Matricula.FirstOrDefault(s => s.MatriculaT != null);
            foreach (Matricula matricula in matriculaT != null ? matriculaT.MatriculaT : XmlData.Matricula)
            {

                int anoEscolariedade;

                CandidaturaMatricula oCandidatura= null;
                // 0 means no student matched the NIF and document number. PKAluno and Processo are
                // then stored as 0 and a new candidature is created.
                int idAluno = MunicipioSISOService.TryToLoadAluno(matricula.Aluno.NumNif.ToString(), matricula.Aluno.NumDoc);
                int numeroProcesso = 0;
                if (idAluno != 0)
                {
                    numeroProcesso = MunicipioSISOService.RetornaNrProcesso(idAluno);
                    oCandidatura = new CandidaturaMatricula();
                    oCandidatura.PreLoad();

                    // The school entry with preference -1 is taken as the current school. The
                    // public table is tried first. A private school fills both the group code and
                    // the school code with its own code.
                    var escola = matricula.Escola.FirstOrDefault(x => x.Preferencia.ToInt32() == -1);

                    if (escola != null)
                    {
                        var escolaPublica = new Escolas_Misi(Escolas_Misi.Columns.Cod_Escola, escola.CodEscola);
                        if (!escolaPublica.IsNew)
                        {
                            oCandidatura.CodAgrupamentoAtual = escolaPublica.Agrup_Id;
                            oCandidatura.CodEscolaAtual = escolaPublica.Cod_Escola;
                        }
                        else
                        {
                            var escolaPrivado = new EscolasPrivado_Misi(EscolasPrivado_Misi.Columns.Codigo, escola.CodEscola);
                            if (!escolaPrivado.IsNew)
                            {
                                oCandidatura.CodAgrupamentoAtual = Convert.ToInt32(escolaPrivado.Codigo);
                                oCandidatura.CodEscolaAtual = Convert.ToInt32(escolaPrivado.Codigo);
                            }
                        }
                    }
                    else
                    {
                        // With no current school in the file, the previous school year's enrolment
                        // is used. The returned dictionary always holds exactly one entry, so
                        // First() never fails here. It holds (0, 0) when nothing resolves.
                        var agrupEscola = RetornaAgrupamentoEscolaMISI(anoL - 1, idAluno);
                        oCandidatura.CodAgrupamentoAtual = agrupEscola.First().Key;
                        oCandidatura.CodEscolaAtual = agrupEscola.First().Value;
                    }
                }
                if (oCandidatura == null)
                {
                    oCandidatura = new CandidaturaMatricula();
                    oCandidatura.PreLoad();
                }
                else
                {
                    // Every student found in the database is listed as updated, including rows
                    // later dropped for having no year.
                    avisoCandidaturaAtualizadas.Add($"NIF: {matricula.Aluno.NumNif} // Aluno: {RemoveEspacosDuplicados(matricula.Aluno.NomeProprio + " " + matricula.Aluno.Apelido)} ");
                }
                // A repeated IdMatricula reuses the candidature from its first occurrence, and the
                // fields below are overwritten with the later row's data. The candidature built
                // just above for the repeat is discarded.
                if (IdMatParaCandidatura.ContainsKey(matricula.IdMatricula))
                {
                    oCandidatura = IdMatParaCandidatura[matricula.IdMatricula];
                }
                else
                {
                    IdMatParaCandidatura.Add(matricula.IdMatricula, oCandidatura);
                }

                oCandidatura.PKAluno = idAluno;
                oCandidatura.Processo = numeroProcesso;
                oCandidatura.NomeAluno = RemoveEspacosDuplicados(matricula.Aluno.NomeProprio + " " + matricula.Aluno.Apelido);
                oCandidatura.CodigoPostalAluno = TrataCodigoPostal(matricula.Aluno.Cp4, matricula.Aluno.Cp3);
                oCandidatura.LocalidadeAluno = matricula.Aluno.LocalPostal;
                oCandidatura.MoradaAluno = matricula.Aluno.Morada;
                oCandidatura.CEI = StringToBool(matricula.Aluno.Pei);
                oCandidatura.numeroDeIdentificacao = matricula.Aluno.NumNif.ToString();
                // Parsed with the current culture. Text that is not a valid date throws and stops
                // the whole import.
                oCandidatura.DataNascimentoAluno = Convert.ToDateTime(matricula.Aluno.DataNascimento);

                if (matricula.EncarregadoEducacao != null)
                {
                    oCandidatura.NomeEncEduc = matricula.EncarregadoEducacao.NomeProprio + " " + matricula.EncarregadoEducacao.Apelido;
                    oCandidatura.DocumentoIDEncEduc = matricula.EncarregadoEducacao.NumDoc;
                    // Document type codes 8, 4 and 2 map to the matching AlunoTipoBI values. Any
                    // other code is stored as Outro.
                    switch (matricula.EncarregadoEducacao.TipoDoc.ToInt32())
                    {
                        case 8:
                            {
                                oCandidatura.TipoDocIDEncEduc = (int)AlunoTipoBI.CartaoDeCidadao;
                                break;
                            }
                        case 4:
                            {
                                oCandidatura.TipoDocIDEncEduc = (int)AlunoTipoBI.PassaporteECaberdeVerde;
                                break;
                            }
                        case 2:
                            {
                                oCandidatura.TipoDocIDEncEduc = (int)AlunoTipoBI.CartaoPermanenciaCidadaoNaoComunitario;
                                break;
                            }
                        default:
                            {
                                oCandidatura.TipoDocIDEncEduc = (int)AlunoTipoBI.Outro;
                                break;
                            }
                    }
                    oCandidatura.MoaradaResidenciaEncEduc = matricula.EncarregadoEducacao.MoradaResidencia;
                    oCandidatura.CodigoPostalResidenciaEncEduc = TrataCodigoPostal(matricula.EncarregadoEducacao.Cp4Residencia, matricula.EncarregadoEducacao.Cp3Residencia);
                    oCandidatura.LocalidadeResidenciaEncEduc = matricula.EncarregadoEducacao.LocalPostalResidencia;
                }

                oCandidatura.ImportadaDoPortal = true;
                oCandidatura.AnoLetivo = anoL;
                oCandidatura.idMatriculaDoPortalStr = matricula.IdMatricula;
                // Lines are cleared so that a candidature reused for a repeated id does not
                // collect lines from both rows.
                oCandidatura.Linhas.Clear();


                // Only the first school flagged as placed is used. With no placed school, the
                // candidature stays in the dictionary with personal data only and no lines.
                var escolaColocado = matricula.Escola.FirstOrDefault(e => StringToBool(e.Colocado));

                if (escolaColocado != null)
                {
                    CandidaturaEscolas oCandidaturaEscola = new CandidaturaEscolas();
                    oCandidaturaEscola.Irmaos = StringToBool(escolaColocado.TemIrmaosAFrequentar);
                    oCandidaturaEscola.NomeEscola = escolaColocado.NomeEscola;
                    oCandidaturaEscola.CodigoEscola = escolaColocado.CodEscola.ToInt32(0);
                    Escolas_Misi oEscola = new Escolas_Misi(Escolas_Misi.Columns.Cod_Escola, oCandidaturaEscola.CodigoEscola);
                    if (!oEscola.IsNew)
                    {
                        oCandidaturaEscola.Agrupamento = oEscola.Agrup_Id;
                    }

                    if (StringToBool(escolaColocado.FrequentaReligiaoEMoral))
                    {
                        oCandidaturaEscola.Opcoes = "Educação Moral e Religiosa";
                    }

                    oCandidatura.Linhas.Add(oCandidaturaEscola);
                    if (matricula.InformacaoAdicional != null)
                    {
                        oCandidatura.EscalaoAbonoFamilia = matricula.InformacaoAdicional.EscalaoAbonoFamilia;
                    }

                    IdMatParaCandidatura[matricula.IdMatricula] = oCandidatura;

                    oCandidatura.PaisMenoresEEstudantes = StringToBool(matricula.Aluno.FilhoPaisMenores);

                    bool isProfissional = IsProfissional(escolaColocado);
                    bool isCEF = IsCEF(escolaColocado);
                    bool isPIEF = IsPIEF(escolaColocado);

                    anoEscolariedade = RetornaAno(matricula, escolaColocado, isProfissional, isCEF, isPIEF);
                    if (anoEscolariedade == 0)
                    {
                        // Removing the entry also drops the candidature from an earlier row with
                        // the same IdMatricula. The id is logged by LogIdsNaoImportados, and
                        // MatriculasGeradas will not return it.
                        idsNaoImportados.Add(matricula.IdMatricula);
                        IdMatParaCandidatura.Remove(matricula.IdMatricula);
                        continue;
                    }

                    oCandidatura.Linhas.ForEach(e => e.Ano = anoEscolariedade);
                    // When the year has no curricular description, the lines keep AnoDescricao
                    // unset.
                    Tuple<int, string> oAno = MunicipioSISOService.AnosCurriculares().FirstOrDefault(x => x.Item1 == anoEscolariedade);

                    if (oAno != null)
                    {
                        oCandidatura.Linhas.ForEach(e => e.AnoDescricao = oAno.Item2);
                    }

                    // A course is assigned only outside vocational/CEF/PIEF and secondary years
                    // 10–12, always the first course listed for that year.
                    if (!isProfissional && !isCEF && !isPIEF && !anoEscolariedade.IsIn((int)AnoDeEscolaridades.SecundarioNivel_10, (int)AnoDeEscolaridades.SecundarioNivel_11, (int)AnoDeEscolaridades.SecundarioNivel_12))
                    {
                        Tuple<int, string> oCurso = MunicipioSISOService.CursosPorAno(anoEscolariedade)[0];

                        oCandidatura.Linhas.ForEach(e => e.CodigoCurso = oCurso.Item1);
                        oCandidatura.Linhas.ForEach(e => e.Curso = oCurso.Item2);
                    }

                    oCandidatura.ParentescoEncEdu = GetParentesco(oCandidatura.ParentescoEncEdu, matricula.Aluno.TipoRelacaoEE);

                    oCandidatura.NomeCurso = escolaColocado.Curso;
                    oCandidatura.DataValidadeDocIdentAluno = matricula.Aluno.DataValidadeDoc;
                }
            }

            LogIdsNaoImportados();
            if (avisoCandidaturaAtualizadas.Count > 0)
            {
                // The empty line separates this section from the previous one in the log.
                Log.Add("");
                Log.Add("Candidaturas que foram atualizadas.");
                Log.AddRange(avisoCandidaturaAtualizadas);
            }
        }

        private bool StringToBool(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return false;
            }
            // Accepted true values, in any case: "true", "s", "1", "sim". Null, blank or anything
            // else is false.
            return value.ToLower().IsIn(new[] { "true", "s", "1", "sim" });
        }
        /// <summary>
        /// Returns valorXML unchanged when the text matches no known relationship. Branch order
        /// matters. Any text starting with "m" counts as mother. Text starting with "pr" counts as
        /// the student, except text starting with "prim". So "primo" falls through to valorXML.
        /// </summary>
        private int GetParentesco(int valorXML, string valorCSV)
        {
            if (string.IsNullOrEmpty(valorCSV))
            {
                valorCSV = "";
            }
            var valorTratado = valorCSV.Trim().ToLower();
            if (valorTratado == "pai")
            {
                return (int)TipoParentesco.Pai;
            }
            else if (valorTratado == "mãe" || valorTratado.StartsWith("m"))
            {
                return (int)TipoParentesco.Mae;
            }
            else if (valorTratado == "avô" || valorTratado.StartsWith("avô"))
            {
                return (int)TipoParentesco.Avo;
            }
            else if (valorTratado == "avó" || valorTratado.StartsWith("avó"))
            {
                return (int)TipoParentesco.AvoFeminino;
            }
            else if (valorTratado == "tio")
            {
                return (int)TipoParentesco.Tio;
            }
            else if (valorTratado == "tia")
            {
                return (int)TipoParentesco.Tia;
            }
            else if (valorTratado == "irmão")
            {
                return (int)TipoParentesco.Irmao;
            }
            else if (valorTratado == "irmã")
            {
                return (int)TipoParentesco.Irma;
            }
            else if (valorTratado == "próprio" || (valorTratado.StartsWith("pr") && !valorTratado.StartsWith("prim")))
            {
                return (int)TipoParentesco.ProprioInteressado;
            }
            else if (valorTratado == "tutor")
            {
                return (int)TipoParentesco.Tutor;
            }
            else if (valorTratado == "outro")
            {
                return (int)TipoParentesco.Outro;
            }

            //confirmar se tem algum erro de encoding
            var newValorTratado = Encoding.UTF8.GetString(Encoding.Default.GetBytes(valorCSV)).Trim().ToLower();
            // Second pass for accented values only. The text is re-encoded with the default code
            // page and read back as UTF-8.
            if (newValorTratado == "avô")
            {
                return (int)TipoParentesco.Avo;
            }
            else if (newValorTratado == "avó")
            {
                return (int)TipoParentesco.AvoFeminino;
            }
            else if (newValorTratado == "irmão")
            {
                return (int)TipoParentesco.Irmao;
            }
            else if (newValorTratado == "irmã")
            {
                return (int)TipoParentesco.Irma;
            }
            return valorXML;
        }

        private void LogIdsNaoImportados()
        {
            if (!idsNaoImportados.Any())
            {
                return;
            }
            Log.Add("");
            Log.Add("Candidaturas que não foram importadas porque não foi possível detectar o ano da matricula.");
            Matricula matriculaT = XmlData.Matricula.FirstOrDefault(s => s.MatriculaT != null);

            foreach (var matricula in matriculaT != null ? matriculaT.MatriculaT.Where(x => x.IdMatricula.IsIn(idsNaoImportados)).ToList<Matricula>() : XmlData.Matricula.Where(x => x.IdMatricula.IsIn(idsNaoImportados)).ToList())
            {
                var nomeAluno = RemoveEspacosDuplicados(matricula.Aluno.NomeProprio + " " + matricula.Aluno.Apelido);
                Log.Add($"NIF: {matricula.Aluno.NumNif} // Aluno: {nomeAluno} ");
            }
        }

        /// <summary>
        /// Only meaningful after ProcessarDados, which creates the dictionary.
        /// </summary>
        public List<CandidaturaMatricula> MatriculasGeradas()
        {
            return IdMatParaCandidatura.Values.ToList();
        }

        public Dictionary<int, int> RetornaAgrupamentoEscolaMISI(int anoLetivo, int pkAluno)
        {
            Dictionary<int, int> dicRetorno = new Dictionary<int, int>();
            DataTable selectMatriculaAtiva = InovarDal.DALENSINOBASICO.DB.Select(Turma.Columns.Fk_Escola)
                .From(InovarDal.DALENSINOBASICO.Matricula.Schema)
                .InnerJoin(Turma.Pk_TurmaColumn, InovarDal.DALENSINOBASICO.Matricula.Fk_TurmaColumn)
                .Where(Turma.Columns.AnoLectivo).IsEqualTo(anoLetivo)
                .And(InovarDal.DALENSINOBASICO.Matricula.Columns.Fk_Aluno).IsEqualTo(pkAluno)
                .And(InovarDal.DALENSINOBASICO.Matricula.Columns.Fk_SituacaoDaMatricula).IsNotEqualTo(3)
                .ExecuteDataSet().Tables[0];
            int idEscola = 0;
            if (selectMatriculaAtiva.Rows.Count > 0)
            {
                idEscola = Convert.ToInt32(selectMatriculaAtiva.Rows[0][0]);
            }
            EscolasAgrupamento oEscolaAgrupamento = new EscolasAgrupamento(idEscola);
            if (!oEscolaAgrupamento.IsNew)
            {
                Escolas_Misi oEscolasMisi = new Escolas_Misi(Escolas_Misi.Columns.Cod_Escola, oEscolaAgrupamento.CodigoEscolaMISI);
                if (!oEscolasMisi.IsNew)
                {
                    dicRetorno.Add(oEscolasMisi.Agrup_Id, oEscolasMisi.Cod_Escola);
                    return dicRetorno;
                }
            }
            // Both codes are 0 when no enrolment, school or MISI school is found.
            dicRetorno.Add(0, 0);
            return dicRetorno;
        }

        private bool IsProfissional(Escola escolaColocado)
        {
            if (escolaColocado == null)
            {
                return false;
            }
            return escolaColocado.ModalidadeEnsino.ToLower() == "cursos profissionais";
        }

        private bool IsCEF(Escola escolaColocado)
        {
            if (escolaColocado == null)
            {
                return false;
            }
            // CEF is recognised only by a year text starting with "t", in any case.
            return !string.IsNullOrEmpty(escolaColocado.AnoEscolaridade) && escolaColocado.AnoEscolaridade.ToLower().StartsWith("t");
        }

        private bool IsPIEF(Escola escolaColocado)
        {
            if (escolaColocado == null)
            {
                return false;
            }
            return escolaColocado.ModalidadeEnsino.ToLower() == "programa integrado de educação e formação";

        }

        /// <summary>
        /// The vocational, CEF and PIEF flags take precedence over the year text and return the ids
        /// given to the constructor. An empty year or "PRESC" means pre-school, and the previous
        /// year's level picks between the two pre-school values. Any other text must parse to
        /// 1..12. Anything else, including non-numeric text, gives 0, which the caller treats as
        /// "not importable".
        /// </summary>
        private int RetornaAno(Matricula mat, Escola escolaColocado, bool isProfissional, bool isCEF, bool isPIEF)
        {

            if (escolaColocado == null)
            {
                return 0;
            }

            if (isProfissional)
            {
                return _idAnoProfissional;
            }

            if (isCEF)
            {
                return _idAnoCEF;
            }

            if (isPIEF)
            {
                return _idAnoPIEF;
            }

            if (string.IsNullOrWhiteSpace(escolaColocado.AnoEscolaridade) || escolaColocado.AnoEscolaridade.ToUpper() == "PRESC")
            {
                if (mat.AnoAnterior != null && mat.AnoAnterior.NivelEnsino.ToLower() == "pré-escolar")
                {
                    return (int)AnoDeEscolaridades.Ciclo_Prescolaridade;
                }

                return (int)AnoDeEscolaridades.Prescolar;
            }

            int anoI;
            // A failed parse leaves anoI at 0, which falls through to the final return of 0.
            int.TryParse(escolaColocado.AnoEscolaridade, out anoI);
            if (anoI == 1)
            {
                return (int)AnoDeEscolaridades.Ciclo_1_AnoLetivo;
            }

            if (anoI == 2)
            {
                return (int)AnoDeEscolaridades.Ciclo_1_2Ano;
            }

            if (anoI == 3)
            {
                return (int)AnoDeEscolaridades.Ciclo_1_3Ano;
            }

            if (anoI == 4)
            {
                return (int)AnoDeEscolaridades.Ciclo_2_4Ano;
            }

            if (anoI == 5)
            {
                return (int)AnoDeEscolaridades.Ciclo_2_5Ano;
            }

            if (anoI == 6)
            {
                return (int)AnoDeEscolaridades.Ciclo_2_6Ano;
            }

            if (anoI == 7)
            {
                return (int)AnoDeEscolaridades.Ciclo_3_7Ano;
            }

            if (anoI == 8)
            {
                return (int)AnoDeEscolaridades.Ciclo_3_8Ano;
            }

            if (anoI == 9)
            {
                return (int)AnoDeEscolaridades.Ciclo_3_9Ano;
            }
            if (anoI == 10)
            {
                return (int)AnoDeEscolaridades.SecundarioNivel_10;
            }

            if (anoI == 11)
            {
                return (int)AnoDeEscolaridades.SecundarioNivel_11;
            }

            if (anoI == 12)
            {
                return (int)AnoDeEscolaridades.SecundarioNivel_12;
            }

            return 0;
        }

        /// <summary>
        /// Collapses runs of spaces and trims the ends. Example: "  Ana   Silva " gives "Ana
        /// Silva". Only the space character is split on, so tabs are kept.
        /// </summary>
        private string RemoveEspacosDuplicados(string frase)
        {
            return String.Join(" ", frase.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Builds "NNNN-NNN". Example: cp4 "4700", cp3 "12" gives "4700-012". Null, non-numeric or
        /// zero parts become "0000" and "000", so null/null gives "0000-000". cp4 is kept as given
        /// when positive, so "470" stays "470" without padding.
        /// </summary>
        private string TrataCodigoPostal(string cp4, string cp3)
        {
            string cpTratado = "";
            if (cp4 != null)
            {
                int cp4Int = 0;
                int.TryParse(cp4, out cp4Int);
                cpTratado = cp4Int > 0 ? cp4 : "0000";
            }
            else
            {
                cpTratado = "0000";
            }
            if (cp3 != null)
            {
                int cp3Int = 0;
                int.TryParse(cp3.PadLeft(3, '0'), out cp3Int);
                cpTratado = cpTratado + "-" + (cp3Int > 0 ? cp3.PadLeft(3, '0') : "000");
            }
            else
            {
                cpTratado = cpTratado + "-" + "000";
            }

            return cpTratado;
        }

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

            public CSVData(int id, string anoEsc, string anoAnterior, bool paisMenores, string parentescoEE, bool isProfissional, string nomeCurso, string dataValidadeDocAluno)
            {
                IdMatricula = id;
                AnoEscolariedade = anoEsc;
                DadosAnoAnterior = anoAnterior;
                PaisMenores = paisMenores;
                ParentescoEE = parentescoEE;
                IsProfissional = isProfissional;
                NomeCurso = nomeCurso;
                DataValidadeDocAluno = dataValidadeDocAluno;
            }
        }
    }
}
