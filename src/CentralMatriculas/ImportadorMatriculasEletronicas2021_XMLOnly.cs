/*
 * Turns a deserialized XML list of enrolment records into CandidaturaMatricula objects keyed by
 * enrolment id, filling in student, guardian and placed-school data. The constructor reads the
 * whole stream once into XmlData. FicheirosSincronizados then collects the ids, and ProcessarDados
 * walks every record, looking up existing students and schools through MunicipioSISOService and
 * the DAL. Records whose school year cannot be resolved are dropped and listed in Log.
 * MatriculasGeradas reads the resulting map, so it only works after ProcessarDados has run.
 */
using InovarDal.DALENSINOBASICO;
using InovarDal.DALIDENT;
using InovarDal.DALMISI;
using AlvaBex.CentralCandidaturas;
using SubSonic;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using InovarMais.Core.Extensions.Collections;
using System.Dynamic;
using System.Xml.Serialization;

using static AlvaBex.CentralCandidaturas.MunicipioSISOService;

namespace AlvaBex.CentralMatriculas
{
    public class ImportadorMatriculasEletronicas2021_XMLOnly : IImportadorMatriculasEletronicas
    {
        /// <summary>
        /// School year of the import; records of existing students look up their current school in
        /// the year before it (anoL - 1).
        /// </summary>
        int anoL;
        /// <summary>
        /// Whole deserialized XML document; every later step reads from it, and nothing re-reads
        /// the stream.
        /// </summary>
        ProxyXML2020.ListaMatriculas XmlData;

        List<int> idsAImportar;
        /// <summary>
        /// Ids removed during ProcessarDados because RetornaAno gave 0; LogIdsNaoImportados reports
        /// them.
        /// </summary>
        List<int> idsNaoImportados;
        /// <summary>
        /// Result map, one candidate per enrolment id; created anew on each ProcessarDados call and
        /// still null before the first one.
        /// </summary>
        Dictionary<int, CandidaturaMatricula> IdMatParaCandidatura;

        /// <summary>
        /// Year ids returned as-is by RetornaAno for professional, CEF and PIEF records; a value of
        /// 0 here makes every such record unimportable.
        /// </summary>
        int _idAnoProfissional = 0;
        int _idAnoCEF = 0;
        int _idAnoPIEF = 0;

        /// <summary>
        /// Holds the total declared inside the XML (TotalMatriculas), not a count of the Matricula
        /// elements actually read.
        /// </summary>
        public int NrCandidaturasXML { get; set; }
        public List<string> Log = new List<string>();


        public ImportadorMatriculasEletronicas2021_XMLOnly(int anoLetivo, Stream ficheiroXML, int idAnoProfissional, int idAnoCEF, int idAnoPIEF)
        {
            this.idsAImportar = new List<int>();
            this.idsNaoImportados = new List<int>();
                        
            this.anoL = anoLetivo;

            this._idAnoProfissional = idAnoProfissional;
            this._idAnoCEF  = idAnoCEF;
            this._idAnoPIEF = idAnoPIEF;


            XmlSerializer serializer = new XmlSerializer(typeof(ProxyXML2020.ListaMatriculas));

            // Deserializes the whole stream here, so a malformed document fails at construction
            // rather than during processing.
            this.XmlData = (ProxyXML2020.ListaMatriculas)serializer.Deserialize(ficheiroXML);

            this.NrCandidaturasXML = XmlData.TotalMatriculas;
            
        }



        public bool FicheirosSincronizados()
        {

            // Appends every record id, repeats included; the result only reports whether the
            // document held any records.
            var ids = XmlData.Matricula.Select(m => m.IdMatricula);

            this.idsAImportar.AddRange(ids);

            return idsAImportar.Count > 0;
        }


        public void ProcessarDados()
        {
            this.IdMatParaCandidatura = new Dictionary<int, CandidaturaMatricula>();

            List<string> itemResultado = new List<string>();

            foreach (ProxyXML2020.Matricula matCurrent in XmlData.Matricula)
            {


                // Stays null unless the student already exists; a new empty candidate is then
                // created below.
                CandidaturaMatricula cand = null;

                //Verifica se já existe o processo do aluno, criado por uma candidatura
                int pkAluno = MunicipioSISOService.TryToLoadAluno(matCurrent.Aluno.NumNif.ToString(), matCurrent.Aluno.NumDoc );
                int nrProcesso = 0;

                if (pkAluno != 0)
                {
                    nrProcesso = MunicipioSISOService.RetornaNrProcesso(pkAluno);


                    cand = new CandidaturaMatricula();
                    cand.PreLoad();

                    // The school entry with Preferencia equal to -1 supplies the current school;
                    // without one, the student's enrolment in the previous year is used instead.
                    ProxyXML2020.Escola escolaPref = matCurrent.Escola.FirstOrDefault(x => x.Preferencia == -1);

                    if (escolaPref != null)
                    {

                        // Public school table first; if the code is not there, the private table
                        // is tried and its Codigo fills both grouping and school. If neither
                        // matches, both keep their PreLoad values.
                        Escolas_Misi esc = new Escolas_Misi(Escolas_Misi.Columns.Cod_Escola, escolaPref.CodEscola);
                        if (!esc.IsNew)
                        {
                            cand.CodAgrupamentoAtual = esc.Agrup_Id;
                            cand.CodEscolaAtual = esc.Cod_Escola;
                        }
                        else
                        {
                            EscolasPrivado_Misi escPriv = new EscolasPrivado_Misi(EscolasPrivado_Misi.Columns.Codigo, escolaPref.CodEscola);

                            if (!escPriv.IsNew)
                            {
                                cand.CodAgrupamentoAtual = Convert.ToInt32(escPriv.Codigo);
                                cand.CodEscolaAtual = Convert.ToInt32(escPriv.Codigo);
                            }

                        }
                    }
                    else
                    {
                        var dicioEscola = RetornaAgrupamentoEscolaMISI(anoL-1, pkAluno);
                        // Safe to call First: RetornaAgrupamentoEscolaMISI always returns exactly
                        // one entry, (0,0) when nothing was found.
                        cand.CodAgrupamentoAtual = dicioEscola.First().Key;
                        cand.CodEscolaAtual = dicioEscola.First().Value;
                    }

                   

                }

                if (cand == null)
                {
                    cand = new CandidaturaMatricula();
                    cand.PreLoad();
                }
                else
                {
                    // Only records matched to an existing student are listed as updated candidates
                    // in the log.
                    itemResultado.Add(String.Format("NIF: {0} // Aluno: {1} ", matCurrent.Aluno.NumNif, RemoveEspacosDuplicados(matCurrent.Aluno.NomeProprio + " " + matCurrent.Aluno.Apelido)));
                }


                // A repeated enrolment id reuses the first candidate, so the later record
                // overwrites its fields and its lines are rebuilt below.
                if (IdMatParaCandidatura.ContainsKey(matCurrent.IdMatricula))
                {
                    cand = IdMatParaCandidatura[matCurrent.IdMatricula];
                }
                else
                {
                    IdMatParaCandidatura.Add(matCurrent.IdMatricula, cand);
                }



                cand.PKAluno = pkAluno;
                cand.Processo = nrProcesso;
                cand.NomeAluno = RemoveEspacosDuplicados(matCurrent.Aluno.NomeProprio + " " + matCurrent.Aluno.Apelido);

                cand.CodigoPostalAluno = TrataCodigoPostal( matCurrent.Aluno.Cp4,  matCurrent.Aluno.Cp3);

                cand.LocalidadeAluno = matCurrent.Aluno.LocalPostal;
                cand.MoradaAluno     = matCurrent.Aluno.Morada;
                // The Pei flag of the XML feeds the CEI property.
                cand.CEI = matCurrent.Aluno.Pei.ToBoolean(); 

                cand.numeroDeIdentificacao  = matCurrent.Aluno.NumNif.ToString();

                cand.DataNascimentoAluno = Convert.ToDateTime(matCurrent.Aluno.DataNascimento);

                if (matCurrent.EncarregadoEducacao != null)
                {
                    cand.NomeEncEduc = matCurrent.EncarregadoEducacao.NomeProprio + " " + matCurrent.EncarregadoEducacao.Apelido;
                    cand.DocumentoIDEncEduc = matCurrent.EncarregadoEducacao.NumDoc;

                    // Document type codes map as 8 to citizen card, 4 to passport, 2 to non-EU
                    // residence card; any other code becomes Outro.
                    if (matCurrent.EncarregadoEducacao.TipoDoc == 8 )
                    {
                        cand.TipoDocIDEncEduc = (int)AlunoTipoBI.CartaoDeCidadao;
                    }
                    else if (matCurrent.EncarregadoEducacao.TipoDoc == 4)
                    {
                        cand.TipoDocIDEncEduc = (int)AlunoTipoBI.PassaporteECaberdeVerde;
                    }
                    else if (matCurrent.EncarregadoEducacao.TipoDoc == 2)
                    {
                        cand.TipoDocIDEncEduc = (int)AlunoTipoBI.CartaoPermanenciaCidadaoNaoComunitario;
                    }
                    else
                    {
                        cand.TipoDocIDEncEduc = (int)AlunoTipoBI.Outro;
                    }

                    cand.MoaradaResidenciaEncEduc = matCurrent.EncarregadoEducacao.MoradaResidencia;
                    cand.CodigoPostalResidenciaEncEduc = TrataCodigoPostal(matCurrent.EncarregadoEducacao.Cp4Residencia, matCurrent.EncarregadoEducacao.Cp3Residencia);
                    cand.LocalidadeResidenciaEncEduc = matCurrent.EncarregadoEducacao.LocalPostalResidencia;

                }



                cand.ImportadaDoPortal = true;
                cand.AnoLetivo = anoL;
                cand.idMatriculaDoPortal = matCurrent.IdMatricula;


                // Cleared so a repeated id does not keep the line built from an earlier record.
                cand.Linhas.Clear();
                // Only the school flagged Colocado becomes a line. Without one, the candidate
                // stays in the map with no lines and no year or course data.
                ProxyXML2020.Escola escolaColocado = matCurrent.Escola.FirstOrDefault(e => e.Colocado);

                if (escolaColocado != null)
                {

                    CandidaturaEscolas cEscola = new CandidaturaEscolas();

                    cEscola.Irmaos = escolaColocado.TemIrmaosAFrequentar.ToBoolean();

                    cEscola.NomeEscola = escolaColocado.NomeEscola;
                    cEscola.CodigoEscola = escolaColocado.CodEscola.ToInt32(0);

                    Escolas_Misi esc = new Escolas_Misi(Escolas_Misi.Columns.Cod_Escola, cEscola.CodigoEscola);
                    if (!esc.IsNew)
                    {
                        cEscola.Agrupamento = esc.Agrup_Id; //busca o agrupamento 
                    }

                    

                    if (escolaColocado.FrequentaReligiaoEMoral.ToBoolean())
                    {
                        cEscola.Opcoes = "Educação Moral e Religiosa";
                    }

                    cand.Linhas.Add(cEscola);

                    if (matCurrent.InformacaoAdicional != null)
                    {
                        cand.EscalaoAbonoFamilia = matCurrent.InformacaoAdicional.EscalaoAbonoFamilia;
                    }
                    // Re-stores the same object; the entry is already present from the add or
                    // reuse above.
                    this.IdMatParaCandidatura[matCurrent.IdMatricula] = cand;

                    //dados do aluno ---------
                    cand.PaisMenoresEEstudantes = StringToBool(matCurrent.Aluno.FilhoPaisMenores);


                    bool isProfissional = IsProfissional(escolaColocado);
                    bool isCEF = IsCEF(escolaColocado);
                    bool isPIEF = IsPIEF(escolaColocado);

                    // Zero means the year could not be resolved. The record is then removed from
                    // the map, even if an earlier record with the same id had put it there, and
                    // logged as not imported.
                    var anoEscolariedade = RetornaAno(matCurrent, escolaColocado, isProfissional, isCEF, isPIEF);
                    if (anoEscolariedade == 0)
                    {
                        this.idsNaoImportados.Add(matCurrent.IdMatricula);
                        this.IdMatParaCandidatura.Remove(matCurrent.IdMatricula);
                        continue;
                    }

                    cand.Linhas.ForEach(e => e.Ano = anoEscolariedade);

                    // Description comes from the first curricular year whose id matches; if none
                    // matches, the lines keep no description.
                    var oAno = MunicipioSISOService.AnosCurriculares().FirstOrDefault(x => x.Item1 == anoEscolariedade);


                    if (oAno != null)
                        cand.Linhas.ForEach(e => e.AnoDescricao = oAno.Item2);

                    // Only general basic or preschool years get a course here, the first one
                    // returned for that year. Professional, CEF, PIEF and years 10 to 12 leave
                    // CodigoCurso and Curso on the lines unset.
                    if (!isProfissional && !isCEF && !isPIEF && !anoEscolariedade.IsIn((int)AnoDeEscolaridades.SecundarioNivel_10, (int)AnoDeEscolaridades.SecundarioNivel_11, (int)AnoDeEscolaridades.SecundarioNivel_12)) //Quando não é Profissional nem CEF nem PIEF

                    {
                        var oCurso = MunicipioSISOService.CursosPorAno( anoEscolariedade )[0];
                        cand.Linhas.ForEach(e => e.CodigoCurso = oCurso.Item1);
                        cand.Linhas.ForEach(e => e.Curso = oCurso.Item2);
                    }


                    //dados do aluno ---------
                    cand.ParentescoEncEdu = GetParentesco(cand.ParentescoEncEdu, matCurrent.Aluno.TipoRelacaoEE);

                    cand.NomeCurso = escolaColocado.Curso;
                    cand.DataValidadeDocIdentAluno = matCurrent.Aluno.DataValidadeDoc;



                }

            }

            // Log order: records that were not imported first, then the updated candidates.
            LogIdsNaoImportados();
            if (itemResultado.Count > 0)
            {
                this.Log.Add("");
                this.Log.Add("Candidaturas que foram atualizadas.");
                this.Log.AddRange(itemResultado);
            }

        }


        /// <summary>
        /// Case-insensitive: only "true", "s" and "1" give true; null, blank or anything else gives
        /// false.
        /// </summary>
        private bool StringToBool(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return false;

            if (value.ToLower().IsIn("true", "s", "1"))
                return true;

            return false;
        }

        /// <summary>
        /// Matches are tested in order, so prefixes catch variants: any text starting with "m" is
        /// mother, "avô..." and "avó..." cover longer forms, and "pr" counts as the student
        /// themself unless it starts with "prim". Example: "  Mae " trims to "mae" and returns Mae.
        /// Unmatched text returns valorXML unchanged.
        /// </summary>
        private int GetParentesco(int valorXML, string valorCSV)
        {
            if (string.IsNullOrEmpty(valorCSV))
                valorCSV = "";

            string valorTratado = valorCSV.Trim().ToLower();
            if (valorTratado == "pai")
                return (int)TipoParentesco.Pai;

            if (valorTratado == "mãe" || valorTratado.StartsWith("m"))
                return (int)TipoParentesco.Mae;

            if (valorTratado == "avô" || valorTratado.StartsWith("avô"))
                return (int)TipoParentesco.Avo;

            if (valorTratado == "avó" || valorTratado.StartsWith("avó"))
                return (int)TipoParentesco.AvoFeminino;

            if (valorTratado == "tio")
                return (int)TipoParentesco.Tio;

            if (valorTratado == "tia")
                return (int)TipoParentesco.Tia;

            if (valorTratado == "irmão")
                return (int)TipoParentesco.Irmao;

            if (valorTratado == "irmã")
                return (int)TipoParentesco.Irma;

            if (valorTratado == "próprio" || (valorTratado.StartsWith("pr") && !valorTratado.StartsWith("prim")))
                return (int)TipoParentesco.ProprioInteressado;

            if (valorTratado == "tutor")
                return (int)TipoParentesco.Tutor;

            if (valorTratado == "outro")
                return (int)TipoParentesco.Outro;

           //-------------------------------------
            //idem para UTF8
            //-------------------------------------
            string newValorTratado = Encoding.UTF8.GetString(Encoding.Default.GetBytes(valorCSV)).Trim().ToLower();

            if (newValorTratado == "avô")
                return (int)TipoParentesco.Avo;

            if (newValorTratado == "avó")
                return (int)TipoParentesco.AvoFeminino;


            if (newValorTratado == "irmão")
                return (int)TipoParentesco.Irmao;

            if (newValorTratado == "irmã")
                return (int)TipoParentesco.Irma;



            return valorXML;
        }

        /// <summary>
        /// Looks names up again in XmlData by id; a repeated id therefore prints one line for each
        /// of its records.
        /// </summary>
        private void LogIdsNaoImportados()
        {

            if (!this.idsNaoImportados.Any())
                return;

            this.Log.Add("");
            this.Log.Add("Candidaturas que não foram importadas porque não foi possível detectar o ano da matricula.");
            
            foreach (var mCurrent in XmlData.Matricula.Where(x => x.IdMatricula.IsIn(this.idsNaoImportados)).ToList())
            {
                string nomeCompleto = RemoveEspacosDuplicados(mCurrent.Aluno.NomeProprio + " " + mCurrent.Aluno.Apelido);


                this.Log.Add(String.Format("NIF: {0} // Aluno: {1} ", mCurrent.Aluno.NumNif, nomeCompleto));
            }

        }        

        /// <summary>
        /// Copies the map values into a new list, so the caller's list does not change if the map
        /// is rebuilt later.
        /// </summary>
        public List<CandidaturaMatricula> MatriculasGeradas()
        {
            return IdMatParaCandidatura.Values.ToList();
        }

        /// <summary>
        /// Finds the school of the student's first non-cancelled class enrolment in the given year,
        /// then maps it through EscolasAgrupamento to the MISI school table.
        /// </summary>
        public Dictionary<int, int> RetornaAgrupamentoEscolaMISI(int anoLetivo, int pkAluno)
        {
            Dictionary<int, int> dicRes = new Dictionary<int, int>();

            DataTable dt =
                                InovarDal.DALENSINOBASICO.DB.Select(InovarDal.DALENSINOBASICO.Turma.Columns.Fk_Escola)
                                    .From(InovarDal.DALENSINOBASICO.Matricula.Schema)
                                    .InnerJoin(InovarDal.DALENSINOBASICO.Turma.Pk_TurmaColumn, InovarDal.DALENSINOBASICO.Matricula.Fk_TurmaColumn)
                                    .Where(InovarDal.DALENSINOBASICO.Turma.Columns.AnoLectivo).IsEqualTo(anoLetivo)
                                    .And(InovarDal.DALENSINOBASICO.Matricula.Columns.Fk_Aluno).IsEqualTo(pkAluno)
                                    .And(InovarDal.DALENSINOBASICO.Matricula.Columns.Fk_SituacaoDaMatricula).IsNotEqualTo(3) //diferente de anulada
                                .ExecuteDataSet().Tables[0];

            int codEscolaAtual = 0;

            // With no matching row the code stays 0 and the EscolasAgrupamento lookup below runs
            // with 0.
            if (dt.Rows.Count > 0)
            {
                codEscolaAtual = Convert.ToInt32(dt.Rows[0][0]);
            }

            EscolasAgrupamento escAgr = new EscolasAgrupamento(codEscolaAtual);

            if (!escAgr.IsNew)
            {

                Escolas_Misi misiEsc = new Escolas_Misi(Escolas_Misi.Columns.Cod_Escola, escAgr.CodigoEscolaMISI);

                if (!misiEsc.IsNew)
                {
                    dicRes.Add(misiEsc.Agrup_Id, misiEsc.Cod_Escola);
                    return dicRes;
                }
            }



            
           
            // Reached when the grouping row or the MISI school is not found; callers then get
            // grouping 0 and school 0.
            dicRes.Add(0,0);
            return dicRes;
        }
        
        private bool IsProfissional(ProxyXML2020.Escola escolaColocado)
        {
            if (escolaColocado == null)
                return false;

            // Exact text match after lowercasing; ModalidadeEnsino is assumed non-null here.
            return escolaColocado.ModalidadeEnsino.ToLower() == "cursos profissionais";
        }

        private bool IsCEF(ProxyXML2020.Escola escolaColocado)
        {
            if (escolaColocado == null)
                return false;

            // Any school year text beginning with "t" or "T" counts as CEF.
            return !String.IsNullOrEmpty(escolaColocado.AnoEscolaridade) && escolaColocado.AnoEscolaridade.ToLower().StartsWith("t");
        }

        private bool IsPIEF(ProxyXML2020.Escola escolaColocado)
        {
            if (escolaColocado == null)
                return false;

            return escolaColocado.ModalidadeEnsino.ToLower() == "programa integrado de educação e formação";

        }


        /// <summary>
        /// Order decides overlaps: professional wins over CEF, CEF over PIEF, and all three over
        /// the numeric year text. Example: a CEF placement with year "T2" returns _idAnoCEF without
        /// parsing.
        /// </summary>
        private int RetornaAno(ProxyXML2020.Matricula mat, ProxyXML2020.Escola escolaColocado, bool isProfissional, bool isCEF, bool isPIEF)
        {
            if (escolaColocado == null)
                return 0;

            if (isProfissional)
                return this._idAnoProfissional; 

            if (isCEF)
                return this._idAnoCEF;

            if (isPIEF)
                return this._idAnoPIEF;

            // Blank or "PRESC" means preschool; a previous level of "pré-escolar" selects
            // Ciclo_Prescolaridade, anything else Prescolar.
            if (String.IsNullOrWhiteSpace(escolaColocado.AnoEscolaridade) || escolaColocado.AnoEscolaridade.ToUpper() == "PRESC")
            {
                if (mat.AnoAnterior != null && mat.AnoAnterior.NivelEnsino.ToLower() == "pré-escolar")
                {
                    return (int)AnoDeEscolaridades.Ciclo_Prescolaridade;
                }
                else
                {
                    return (int)AnoDeEscolaridades.Prescolar;
                }
            }


            int nrAno = 0;

            // Non-numeric text leaves nrAno at 0, which falls through the switch and returns 0; so
            // do numbers outside 1 to 12.
            Int32.TryParse(escolaColocado.AnoEscolaridade, out nrAno);

            //ano de escolaridade no portal são em numérico
            switch (nrAno)
            {
                case 1:
                    return (int)AnoDeEscolaridades.Ciclo_1_AnoLetivo;

                case 2:
                    return (int)AnoDeEscolaridades.Ciclo_1_2Ano;

                case 3:
                    return (int)AnoDeEscolaridades.Ciclo_1_3Ano;

                case 4:
                    return (int)AnoDeEscolaridades.Ciclo_2_4Ano;

                case 5:
                    return (int)AnoDeEscolaridades.Ciclo_2_5Ano;

                case 6:
                    return (int)AnoDeEscolaridades.Ciclo_2_6Ano;

                case 7:
                    return (int)AnoDeEscolaridades.Ciclo_3_7Ano;

                case 8:
                    return (int)AnoDeEscolaridades.Ciclo_3_8Ano;

                case 9:
                    return (int)AnoDeEscolaridades.Ciclo_3_9Ano;

                case 10:
                    return (int)AnoDeEscolaridades.SecundarioNivel_10;

                case 11:
                    return (int)AnoDeEscolaridades.SecundarioNivel_11;

                case 12:
                    return (int)AnoDeEscolaridades.SecundarioNivel_12;
            }



            return 0;
        }

        private string RemoveEspacosDuplicados(string frase)
        {
            // Splits on single spaces and drops empty pieces, so "Ana  Maria " becomes "Ana
            // Maria".
            return String.Join(" ", frase.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Builds "NNNN-NNN". Example: cp4 "4700" and cp3 "12" give "4700-012". A null, zero or
        /// non-numeric part becomes "0000" or "000". A valid cp4 is kept as the original text, not
        /// the parsed number.
        /// </summary>
        private string TrataCodigoPostal(string cp4, string cp3)
        {
            string ret = "";
            if (cp4 != null)
            {
                int cp4Result = 0;
                Int32.TryParse( cp4, out cp4Result );
                ret = cp4Result > 0 ? cp4 : "0000";
            }
            else
            {
                ret = "0000";
            }
           

            if (cp3 != null)
            {
                int cp3Result = 0;
                // Left-padding only adds zeros, so it changes the text kept for the suffix, not
                // whether the parse succeeds.
                Int32.TryParse(cp3.PadLeft(3, '0'), out cp3Result);

                ret += "-" + (cp3Result > 0 ? cp3.PadLeft(3, '0') : "000");
            }
            else
            {
                ret += "-000";
            }


            return ret;
        }



        /// <summary>
        /// Groups per-enrolment values by id: school year text, previous-year data, parent flags,
        /// guardian relation, professional flag, course name and document expiry.
        /// </summary>
        class CSVData
        {
            public int IdMatricula { get; set; }
            public string AnoEscolariedade { get; set; }
            public string DadosAnoAnterior { get; set; }
            public bool PaisMenores { get; set; }
            public string ParentescoEE { get; set; }
            public bool IsProfissional { get; set; }
            public string NomeCurso { get; set; }
            public string DataValidadeDocAluno { get; set; }


            public CSVData(int id, 
                           string anoEsc, 
                           string anoAnterior, 
                           bool paisMenores, 
                           string parentescoEE, 
                           bool isProfissional, 
                           string nomeCurso, 
                           string dataValidadeDocAluno)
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
    }    
}
