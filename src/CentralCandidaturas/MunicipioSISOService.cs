/*
 * Stores and queries Candidatura records through document-store sessions from DB.GetSession,
 * mostly filtered by school year (AnoLetivo) and often by curricular-year code (CodAno). Each
 * method opens its own session and disposes it before returning, so calls share no state and need
 * no set order. Save is the single write path: it stamps CreatedOn/UpdatedOn, and the bulk cleanup
 * methods call it again per record. The duplicate and missing-data reports load a year's records
 * into memory, then group them with ToLookup/GroupBy by NIF, student key and name. A second group
 * of helpers reads student, enrolment and MISI school tables through SubSonic query builders to
 * link a record to a student and to describe where it comes from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Data;
using Microsoft.VisualBasic.CompilerServices;
using InovarDal.DALENSINOBASICO;
using InovarDal.DALIDENT;
using InovarDal.DALMISI;
using SubSonic;
using InovarMais.Core.Extensions.Collections;
using SisoDb;
using SisoDb.Linq;

namespace AlvaBex.CentralCandidaturas
{
    public class MunicipioSISOService
    {
        /// <summary>
        /// Inserts or updates depending on candidatura.isNew() and returns the same instance with
        /// its timestamps set. On insert both stamps come from separate DateTime.Now reads, so they
        /// can differ by a few ticks. On update a CreatedOn still at DateTime.MinValue (the
        /// DateTime default) is backfilled, so records stored without it get a creation time on
        /// their first re-save.
        /// </summary>
        public static Candidatura Save(Candidatura candidatura)
        {
            using (var session = DB.GetSession())
            {
                if (candidatura.isNew())
                {
                    candidatura.CreatedOn = DateTime.Now;
                    candidatura.UpdatedOn = DateTime.Now;

                    session.Insert(candidatura);
                }
                else
                {
                    if (candidatura.CreatedOn == DateTime.MinValue)
                    {
                        candidatura.CreatedOn = DateTime.Now;
                    }

                    candidatura.UpdatedOn = DateTime.Now;

                    session.Update(candidatura);
                }
            }
            return candidatura;
        }

        /// <summary>
        /// Only candidatura.Id is used, so a detached object holding just the right Id deletes the
        /// stored record.
        /// </summary>
        public static void Delete(Candidatura candidatura)
        {
            using (var session = DB.GetSession())
            {
                session.DeleteById<Candidatura>(candidatura.Id);
            }
        }

        /// <summary>
        /// Returns a fully materialised list; ToList runs inside the using block so the query
        /// completes before the session is disposed.
        /// </summary>
        public static List<Candidatura> GetRegistos(int anoletivo, int codAno)
        {
            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.AnoLetivo == anoletivo && c.CodAno == codAno).ToList();
            }
        }

        public static List<Candidatura> GetRegistos(int anoLetivo)
        {
            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo).ToList();
            }
        }

        /// <summary>
        /// Returns each student key (PKAluno) that appears on more than one record in the year,
        /// whatever the CodAno. PKAluno 0 or below is excluded, so records not yet linked to a
        /// student never count as duplicates of each other. Example: records with PKAluno 7 in
        /// CodAno 5 and 6 plus one with PKAluno 9 give [7].
        /// </summary>
        public static List<int> GetAlunosComCandidaturasEmDuplicado(int anoLetivo)
        {
            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && c.PKAluno > 0).ToList()
                    .ToLookup(x => x.PKAluno, x => x).Where(c => c.Count() > 1).Select(c => c.Key).ToList();
            }
        }

        /// <summary>
        /// Same grouping as the PKAluno version but keyed on numeroDeIdentificacao. The values ""
        /// and "0" mean no NIF here, as in GetRegistosSemNIF, so they are filtered out before
        /// grouping.
        /// </summary>
        public static List<string> GetAlunosComCandidaturasEmDuplicadoNIF(int anoLetivo)
        {
            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && (c.numeroDeIdentificacao != "" && c.numeroDeIdentificacao != "0")).ToList()
                    .ToLookup(x => x.numeroDeIdentificacao, x => x).Where(c => c.Count() > 1).Select(c => c.Key).ToList();
            }
        }

        /// <summary>
        /// Returns records that share a NIF and a NomeAluno and have two or more entries in the
        /// same CodAno. Example: NIF X with name A in CodAno 5 twice and name B in CodAno 6 once
        /// gives lAnos {5, 6}; group A has two entries for 5, so both A records are added, and B's
        /// single record is not.
        /// </summary>
        public static List<Candidatura> GetCandidaturasEmDuplicadoPorAno(int anoLetivo)
        {
            using (var session = DB.GetSession())
            {
                var candidaturasPorNIF = session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && (c.numeroDeIdentificacao != "" && c.numeroDeIdentificacao != "0")).ToList()
                                     .ToLookup(x => x.numeroDeIdentificacao, x => x);

                var lDuplicados = candidaturasPorNIF.Where(c => c.Count() > 1).Select(c => c.Key).ToList();

                // Neither key can be present, because the query above already drops "" and "0".
                lDuplicados.Remove("");
                lDuplicados.Remove("0");


                List<Candidatura> lCandidatura = new List<Candidatura>();

                foreach (var NIF in lDuplicados)
                {
                    // Distinct curricular years seen under this NIF; each year is checked
                    // separately against every name group.
                    List<int> lAnos = candidaturasPorNIF[NIF].Select(x => x.CodAno).Distinct().ToList();

                    //agrupar pelo nome dos alunos
                    var lAlunoDuplicado = candidaturasPorNIF[NIF].GroupBy(n => n.NomeAluno);

                    //procura duplicados em cada ano
                    foreach (var ano in lAnos)
                    {
                        foreach (var aluno in lAlunoDuplicado)
                        {
                            //procura no mesmo ano
                            if (aluno.Where(x => x.CodAno == ano).ToList().Count > 1)
                            {
                                // A name group can pass the test in several years; Except adds
                                // only the records not already collected, so a group is not listed
                                // twice.
                                lCandidatura.AddRange(aluno.Except(lCandidatura).ToList());
                            }
                        }
                    }
                }

                return lCandidatura;
            }
        }

        /// <summary>
        /// Same rule as the single-argument overload, but the query is restricted to one CodAno.
        /// lAnos then always holds just that one value, so each name group is tested once and
        /// AddRange without Except cannot repeat records.
        /// </summary>
        public static List<Candidatura> GetCandidaturasEmDuplicadoPorAno(int anoLetivo, int anoCurricular)
        {
            using (var session = DB.GetSession())
            {
                var candidaturasPorNIF = session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && c.CodAno == anoCurricular && (c.numeroDeIdentificacao != "" && c.numeroDeIdentificacao != "0")).ToList()
                                     .ToLookup(x => x.numeroDeIdentificacao, x => x);


                var lDuplicados = candidaturasPorNIF.Where(c => c.Count() > 1).Select(c => c.Key).ToList();

                List<Candidatura> lCandidatura = new List<Candidatura>();

                foreach (var NIF in lDuplicados)
                {
                    List<int> lAnos = candidaturasPorNIF[NIF].Select(x => x.CodAno).Distinct().ToList();

                    //agrupar pelo nome dos alunos
                    var lAlunoDuplicado = candidaturasPorNIF[NIF].GroupBy(n => n.NomeAluno);

                    //procura duplicados em cada ano
                    foreach (var ano in lAnos)
                    {
                        foreach (var aluno in lAlunoDuplicado)
                        {
                            //procura no mesmo ano
                            if (aluno.Where(x => x.CodAno == ano).ToList().Count > 1)
                            {
                                lCandidatura.AddRange(aluno.ToList());
                            }
                        }
                    }
                }

                return lCandidatura;
            }
        }

        /// <summary>
        /// Complement of the same-year check: returns every record in a NIF+NomeAluno group whose
        /// entries span two or more distinct CodAno values. Example: name A under NIF X in CodAno 5
        /// and 6 returns both records; two A records both in CodAno 5 return nothing here.
        /// </summary>
        public static List<Candidatura> GetCandidaturasEmDuplicadoDiferentesAnos(int anoLetivo)
        {
            using (var session = DB.GetSession())
            {
                var candidaturasPorNIF = session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && (c.numeroDeIdentificacao != "" && c.numeroDeIdentificacao != "0")).ToList()
                                     .ToLookup(x => x.numeroDeIdentificacao, x => x);


                var lDuplicados = candidaturasPorNIF.Where(c => c.Count() > 1).Select(c => c.Key).ToList();

                List<Candidatura> lCandidatura = new List<Candidatura>();

                foreach (var NIF in lDuplicados)
                {
                    //agrupar pelo nome dos alunos
                    var lAlunoDuplicado = candidaturasPorNIF[NIF].GroupBy(n => n.NomeAluno);

                    //procura duplicados em anos diferentes
                    foreach (var aluno in lAlunoDuplicado)
                    {
                        if (aluno.Select(x => x.CodAno).Distinct().ToList().Count > 1)
                        {
                            // The whole group is added, including any same-year repeats inside it.
                            lCandidatura.AddRange(aluno);
                        }
                    }
                }

                return lCandidatura;
            }
        }

        /// <summary>
        /// Unlike GetCandidaturasEmDuplicadoPorAno, ignores names and years: for every NIF on two
        /// or more records it returns all of that NIF's records. It uses one query for the NIF list
        /// and then opens a further session per NIF through GetCandidaturasPorNif.
        /// </summary>
        public static List<Candidatura> GetCandidaturasEmDuplicadoPorNIF(int anoLetivo)
        {
            List<Candidatura> lCandidaturas = new List<Candidatura>();

            List<string> listNIFs = GetAlunosComCandidaturasEmDuplicadoNIF(anoLetivo);

            listNIFs.ForEach(x => lCandidaturas.AddRange(GetCandidaturasPorNif(x, anoLetivo)));

            return lCandidaturas;
        }

        public static List<Candidatura> GetRegistosAlunos(int anoLetivo, int pkAluno)
        {
            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && c.PKAluno == pkAluno).ToList();
            }
        }

        /// <summary>
        /// Counts in memory after loading every matching record, so the cost grows with the number
        /// of records in that year and CodAno.
        /// </summary>
        public static int GetTotalCandidaturas(int anoLetivo, int ano)
        {
            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && c.CodAno == ano).ToList().Count;
            }
        }

        /// <summary>
        /// Returns null when no record has this Id.
        /// </summary>
        public static Candidatura GetCandidaturaPorID(int ID)
        {
            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.Id == ID).FirstOrDefault();
            }
        }

        /// <summary>
        /// PKAluno 0 marks a record not yet linked to a student; TryToLoadAluno returns 0 when it
        /// cannot find one.
        /// </summary>
        public static List<Candidatura> GetCandidaturaSemPK(int anoLetivo)
        {
            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && c.PKAluno == 0).ToList();
            }
        }

        public static List<Candidatura> GetCandidaturasPorNif(string nif, int anoLetivo)
        {
            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && c.numeroDeIdentificacao == nif).ToList();
            }
        }

        public static List<Candidatura> GetCandidaturaPorProcesso(int processo, int anoLetivo)
        {
            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && c.Processo == processo).ToList();
            }
        }

        public static List<Candidatura> GetCandidaturasPorCodigoInterno(string codigoInterno, int anoLetivo)
        {
            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && c.CodigoInterno == codigoInterno).ToList();
            }
        }

        public static List<Candidatura> GetCandidaturasPorCodigoInterno(string codigoInterno, int anoLetivo, int anoCurricular)
        {
            using (var session = DB.GetSession())
            {
                return  session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && c.CodigoInterno == codigoInterno && c.CodAno == anoCurricular).ToList();
            }
        }

        /// <summary>
        /// Returns only the first match, or null. When several records share NIF, year and CodAno,
        /// which one comes back depends on query order; the list overload below returns all of
        /// them.
        /// </summary>
        public static Candidatura GetCandidaturaPorNif(string nif, int anoLetivo, int AnoCurricular)
        {
            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && c.numeroDeIdentificacao == nif && c.CodAno == AnoCurricular).FirstOrDefault();
            }
        }

        public static List<Candidatura> GetCandidaturasPorNif(string nif, int anoLetivo, int AnoCurricular)
        {
            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && c.numeroDeIdentificacao == nif && c.CodAno == AnoCurricular).ToList();
            }
        }

        /// <summary>
        /// First match or null; the list overload below exposes every record with the same process
        /// number.
        /// </summary>
        public static Candidatura GetCandidaturaPorProcesso(int processo, int anoLetivo, int anoCurricular)
        {
            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && c.Processo == processo && c.CodAno == anoCurricular).FirstOrDefault();
            }
        }

        public static List<Candidatura> GetCandidaturasPorProcesso(int processo, int anoLetivo, int anoCurricular)
        {
            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && c.Processo == processo && c.CodAno == anoCurricular).ToList();
            }
        }

        /// <summary>
        /// First match or null for the student key; GetCandidaturasPorPKAluno returns all of them.
        /// </summary>
        public static Candidatura GetCandidaturaPorPKAluno(int pkAluno, int anoLetivo, int AnoCurricular)
        {
            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && c.PKAluno == pkAluno && c.CodAno == AnoCurricular).FirstOrDefault();
            }
        }

        public static List<Candidatura> GetCandidaturasPorPKAluno(int pkAluno, int anoLetivo, int AnoCurricular)
        {
            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && c.PKAluno == pkAluno && c.CodAno == AnoCurricular).ToList();
            }
        }

        /// <summary>
        /// Records with a residence postcode filled in but an empty influence-area code. After
        /// deduplication by Id they are grouped by CodAno; indexing the lookup with a year that has
        /// no such records yields an empty sequence rather than an error.
        /// </summary>
        public static ILookup<int, Candidatura> GetRegistosSemAreaInfluencia(int anoLetivo)
        {
            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && c.CodigoPostalResidenciaEncEduc != "" && c.CodInfluenciaMoradaResidenciaEncEduc == "").ToList().DistinctBy(c => c.Id).ToLookup(c => c.CodAno);
            }
        }

        public static List<Candidatura> GetRegistosSemAreaInfluenciaPorAno(int anoLetivo, int anoCurricular)
        {
            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && c.CodigoPostalResidenciaEncEduc != "" && c.CodInfluenciaMoradaResidenciaEncEduc == "" && c.CodAno == anoCurricular).ToList();
            }
        }

        /// <summary>
        /// Treats both "" and "0" as no NIF, the same values the duplicate finders exclude. The
        /// result is keyed by CodAno like GetRegistosSemAreaInfluencia.
        /// </summary>
        public static ILookup<int, Candidatura> GetRegistosSemNIF(int anoLetivo)
        {
            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && (c.numeroDeIdentificacao == "" || c.numeroDeIdentificacao == "0")).ToList().ToLookup(c => c.CodAno);
            }
        }

        public static List<Candidatura> GetRegistosSemNIFPorAno(int anoLetivo, int anoCurricular)
        {
            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && c.CodAno == anoCurricular && (c.numeroDeIdentificacao == "" || c.numeroDeIdentificacao == "0")).ToList();
            }
        }

        /// <summary>
        /// Narrower than GetRegistosSemNIFPorAno: also requires an empty CodigoInterno, so only
        /// records with neither identifier are returned.
        /// </summary>
        public static List<Candidatura> GetRegistosSemNIFECodigoInternoPorAno(int anoLetivo, int anoCurricular)
        {
            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && c.CodAno == anoCurricular && (c.numeroDeIdentificacao == "" || c.numeroDeIdentificacao == "0") && c.CodigoInterno == "").ToList();
            }
        }

        /// <summary>
        /// The Linhas check cannot run in the store query, so every record of the year is loaded
        /// and filtered in memory. A record qualifies when any of its lines has Ano &gt; 0,
        /// CodigoCurso 0 and a school whose code, turned into a string, matches the
        /// CodigoEscolaMISI of an active group school. Matching is by string because
        /// CodigoEscolaMISI is a string and CodigoEscola is not.
        /// </summary>
        public static ILookup<int, Candidatura> GetRegistosSemCurso(int anoLetivo)
        {
            List<EscolasAgrupamento> lEscolasAgrupamento = MunicipioSISOService.EscolasAgrupamento();

            List<string> lCodEscolasAgrupamento = lEscolasAgrupamento.Select(e => e.CodigoEscolaMISI).ToList();

            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo).ToList().Where(c => c.Linhas.Any(l => l.Ano > 0 && l.CodigoCurso == 0 && lCodEscolasAgrupamento.Contains(l.CodigoEscola.ToString()))).ToLookup(c => c.CodAno);
            }
        }

        public static List<Candidatura> GetRegistosSemCursoPorAno(int anoLetivo, int anoCurricular)
        {
            List<EscolasAgrupamento> lEscolasAgrupamento = MunicipioSISOService.EscolasAgrupamento();

            List<string> lCodEscolasAgrupamento = lEscolasAgrupamento.Select(e => e.CodigoEscolaMISI).ToList();

            // Drops the "0" and "" codes so that lines with an unset school cannot match through
            // them; unlike GetRegistosSemCurso, this version does not require Ano > 0 on the line.
            lCodEscolasAgrupamento.Remove("0");
            lCodEscolasAgrupamento.Remove("");

            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && c.CodAno == anoCurricular).ToList().Where(c => c.Linhas.Any(l => l.CodigoCurso == 0 && lCodEscolasAgrupamento.Contains(l.CodigoEscola.ToString()))).ToList();
            }
        }

        /// <summary>
        /// Reads only rows flagged Activa, so inactive schools never count in the missing-course
        /// checks.
        /// </summary>
        public static List<EscolasAgrupamento> EscolasAgrupamento()
        {
            return InovarDal.DALIDENT.DB.Select()
                        .From(InovarDal.DALIDENT.EscolasAgrupamento.Schema)
                        .Where(InovarDal.DALIDENT.EscolasAgrupamento.Columns.Activa).IsEqualTo(true)
                        .ExecuteAsCollection<EscolasAgrupamentoCollection>().ToList();
        }

        /// <summary>
        /// Records already linked to a student (PKAluno &gt; 0) whose current school and
        /// agrupamento codes are both still 0.
        /// </summary>
        public static List<Candidatura> GetCandidaturaSemAgrupamentoEscolaComPKAluno(int anoLetivo)
        {
            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && c.PKAluno > 0 && c.CodEscolaAtual == 0 && c.CodAgrupamentoAtual == 0).ToList();
            }
        }

        /// <summary>
        /// Looks up a portal-imported record by the portal's enrolment id; returns the first match
        /// or null.
        /// </summary>
        public static Candidatura GetCandidaturaPorIdMatriculaDOPortal(int _idMatriculaPortal, int anoLetivo, int AnoCurricular)
        {
            using (var session = DB.GetSession())
            {
                return session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo && c.idMatriculaDoPortal == _idMatriculaPortal && c.CodAno == AnoCurricular).FirstOrDefault();
            }
        }

        /// <summary>
        /// True when the student has at least one enrolment in a class of the given year whose
        /// situation code is neither 2 nor 3. Only Fk_Escola is selected, and only the row count is
        /// used.
        /// </summary>
        private bool PreRenovacao(int pkAluno, int anoLetivo)
        {
            DataTable dtMatricula = InovarDal.DALENSINOBASICO.DB.Select(Turma.Columns.Fk_Escola)
                                    .From(Matricula.Schema)  //tabela principal
                                    .InnerJoin(Turma.Pk_TurmaColumn, Matricula.Fk_TurmaColumn)
                                    .Where(Turma.Columns.AnoLectivo).IsEqualTo(anoLetivo)
                                    .And(Matricula.Columns.Fk_Aluno).IsEqualTo(pkAluno)
                                    .And(Matricula.Columns.Fk_SituacaoDaMatricula).NotIn(2, 3)
                                    .ExecuteDataSet().Tables[0];

            if (dtMatricula.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Maps a curricular-year code from AnosCurriculares to a single course entry and always
        /// returns a one-element list. Codes 1–2 give 480, 5–8 give 521, 9–10 give 276 and 11–13
        /// give 277; any other code, including 14–16, gives (0, ""). Example: 7 (3.º Ano) falls in
        /// 5–8 and returns (521, "1.º Ciclo do Ensino Básico").
        /// </summary>
        internal static List<Tuple<int, string>> CursosPorAno(int anoCurricular)
        {
            List<Tuple<int, string>> lRetorno = new List<Tuple<int, string>>();

            lRetorno.Add(Tuple.Create<int, string>(480, "Ensino Pré-Escolar"));
            lRetorno.Add(Tuple.Create<int, string>(521, "1.º Ciclo do Ensino Básico"));
            lRetorno.Add(Tuple.Create<int, string>(276, "2.º Ciclo do Ensino Básico"));
            lRetorno.Add(Tuple.Create<int, string>(277, "3.º Ciclo do Ensino Básico"));

            if (anoCurricular.IsIn(new int[] { 1, 2 }))
            {
                return lRetorno.Where(t => t.Item1 == 480).ToList();
            }
            else if (anoCurricular.IsIn(new int[] { 5, 6, 7, 8 }))
            {
                return lRetorno.Where(t => t.Item1 == 521).ToList();
            }
            else if (anoCurricular.IsIn(new int[] { 9, 10 }))
            {
                return lRetorno.Where(t => t.Item1 == 276).ToList();
            }
            else if (anoCurricular.IsIn(new int[] { 11, 12, 13 }))
            {
                return lRetorno.Where(t => t.Item1 == 277).ToList();
            }

            return new List<Tuple<int, string>> { Tuple.Create<int, string>(0, "") };
        }

        /// <summary>
        /// In-memory version of RetornaProveniencia that works on lists the caller loaded once, so
        /// there is no query per call. The first list match decides the result, checked in order:
        /// public by Agrup_Id, then public by Cod_Escola, then private by Codigo, case-insensitive.
        /// In each step, one of the two comparison branches returns as soon as a match exists.
        /// </summary>
        internal static string RetornaProvenienciaV2(List<Escolas_Misi> lEscolaMisiPublica, List<EscolasPrivado_Misi> lEscolaMisiPrivada, int codigoMunicipio, int codigoAgrupamentoMisi)
        {
            //procura a escola nas misi públicas
            List<Escolas_Misi> Escolasmisi = lEscolaMisiPublica.FindAll(x => x.Agrup_Id == codigoAgrupamentoMisi);
            if (Escolasmisi.Count > 0)
            {
                // The first four characters of Freguesia are compared as text with the
                // municipality code. Example: Freguesia "131201" gives "1312", which equals
                // 1312.ToString(), so the result is "do concelho". Substring(0, 4) needs Freguesia
                // to hold at least four characters.
                string codFreguesia = Escolasmisi[0].Freguesia.Substring(0, 4);
                if (codFreguesia == codigoMunicipio.ToString())
                {
                    return "Escola pública do concelho";
                }
                else if (codFreguesia != codigoMunicipio.ToString())
                {
                    return "Escola pública fora do concelho";
                }
            }

            // Second chance: the same code may be a single school's Cod_Escola rather than an
            // agrupamento id.
            Escolasmisi = lEscolaMisiPublica.FindAll(x => x.Cod_Escola == codigoAgrupamentoMisi);
            if (Escolasmisi.Count > 0)
            {
                string codFreguesia = Escolasmisi[0].Freguesia.Substring(0, 4);
                if (codFreguesia == codigoMunicipio.ToString())
                {
                    return "Escola pública do concelho";
                }
                else if (codFreguesia != codigoMunicipio.ToString())
                {
                    return "Escola pública fora do concelho";
                }
            }

            // Private-school codes are strings, so the integer is converted and both sides
            // lower-cased before comparing.
            List<EscolasPrivado_Misi> EscolasPrivadomisi = lEscolaMisiPrivada.FindAll(x => x.Codigo.ToLower() == codigoAgrupamentoMisi.ToString().ToLower());
            if (EscolasPrivadomisi.Count > 0)
            {
                // For private schools the municipality prefix comes from the school's own Codigo,
                // not from a parish field.
                string codFreguesia = EscolasPrivadomisi[0].Codigo.Substring(0, 4);
                if (codFreguesia == codigoMunicipio.ToString())
                {
                    return "Escola privada do concelho";
                }
                else if (codFreguesia != codigoMunicipio.ToString())
                {
                    return "Escola privada fora do concelho";
                }
            }

            return "Sem proveniência";
        }

        /// <summary>
        /// Database-backed variant: runs two MISI queries on every call, then applies the same
        /// public-then-private rule as RetornaProvenienciaV2. It matches public schools only by
        /// Agrup_Id, with no Cod_Escola fallback.
        /// </summary>
        internal static string RetornaProveniencia(int codigoMunicipio, int codigoAgrupamentoMisi)
        {
            List<Escolas_Misi> Escolasmisi = InovarDal.DALMISI.DB.Select().From(Escolas_Misi.Schema)
                            .Where(Escolas_Misi.Columns.Agrup_Id).IsEqualTo(codigoAgrupamentoMisi)
                            .ExecuteAsCollection<Escolas_MisiCollection>().ToList();

            List<EscolasPrivado_Misi> EscolasPrivadomisi = InovarDal.DALMISI.DB.Select().From(EscolasPrivado_Misi.Schema)
                            .Where(EscolasPrivado_Misi.Columns.Codigo).IsEqualTo(codigoAgrupamentoMisi)
                            .ExecuteAsCollection<EscolasPrivado_MisiCollection>().ToList();

            if (Escolasmisi.Count > 0)
            {
                string codFreguesia = Escolasmisi[0].Freguesia.Substring(0, 4);
                if (codFreguesia == codigoMunicipio.ToString())
                {
                    return "Escola pública do concelho";
                }
                else if (codFreguesia != codigoMunicipio.ToString())
                {
                    return "Escola pública fora do concelho";
                }
            }

            if (EscolasPrivadomisi.Count > 0)
            {
                string codFreguesia = EscolasPrivadomisi[0].Codigo.Substring(0, 4);
                if (codFreguesia == codigoMunicipio.ToString())
                {
                    return "Escola privada do concelho";
                }
                else if (codFreguesia != codigoMunicipio.ToString())
                {
                    return "Escola privada fora do concelho";
                }
            }

            return "Sem proveniência";
        }

        /// <summary>
        /// Resolves a student key from a document number (bi) and a NIF, in order of preference.
        /// First, for a 12-character bi containing exactly two letters, it does a prefix search on
        /// OutroDocIdent. Then it tries an exact OutroDocIdent load, then an NFiscal load. bi must
        /// not be null, because Count runs on it first; the result is 0 when no search runs.
        /// </summary>
        internal static int TryToLoadAluno(string nif, string bi)
        {
            int pkAluno = 0;

            int nrLetras = bi.Count(c => Char.IsLetter(c));

            //verifica se número de BI tem formato != 012345678 ZW0 -> 012345678
            if (bi.Length == 12 && nrLetras == 2)
            {
                // Keeps the first eight characters and searches OutroDocIdent LIKE that prefix.
                // Example: "123456789ZX0" has length 12 and two letters, so the search is LIKE
                // "12345678%". bi stays shortened for the exact lookup below.
                bi = bi.Substring(0, 8);

                DataTable dtAlunos = InovarDal.DALIDENT.DB.Select().From(IdentAluno.Schema).Where(IdentAluno.Columns.OutroDocIdent).Like(bi + "%")
                    .ExecuteDataSet().Tables[0];

                if (dtAlunos.Rows.Count > 0)
                {
                    // Takes the first matching row when the prefix matches several students.
                    pkAluno = (int)dtAlunos.Rows[0][IdentAluno.Columns.Pk_IdentAluno];
                }
            }

            IdentAluno aluno = null;
            if (pkAluno == 0 && !string.IsNullOrWhiteSpace(bi))
            {
                // Runs only when the prefix search found nothing or was skipped, and loads an
                // IdentAluno by exact OutroDocIdent.
                aluno = new IdentAluno(IdentAluno.Columns.OutroDocIdent, bi);
            }

            // A NIF of "0" counts as absent, the same convention as the no-NIF queries, so it
            // never triggers a lookup by NFiscal.
            if (!string.IsNullOrWhiteSpace(nif) && nif.Trim() == "0")
            {
                nif = "";
            }
            // Falls back to NIF only when no key was found and the document lookup either did not
            // run or found no stored row (IsNew).
            if (pkAluno == 0 && (aluno == null || aluno.IsNew))
            {
                if (!string.IsNullOrWhiteSpace(nif))
                {
                    aluno = new IdentAluno(IdentAluno.Columns.NFiscal, nif);
                }
            }

            if (aluno != null)
            {
                pkAluno = aluno.Pk_IdentAluno;
            }

            return pkAluno;
        }

        /// <summary>
        /// Returns the student's NumeroProcesso, or 0 when no IdentAluno row has this key.
        /// </summary>
        internal static int RetornaNrProcesso(int pkAluno)
        {
            int nrProcesso = 0;

            DataTable dtAlunos = InovarDal.DALIDENT.DB.Select().From(IdentAluno.Schema).Where(IdentAluno.Columns.Pk_IdentAluno).IsEqualTo(pkAluno)
                    .ExecuteDataSet().Tables[0];

            if (dtAlunos.Rows.Count > 0)
            {
                nrProcesso = (int)dtAlunos.Rows[0][IdentAluno.Columns.NumeroProcesso];
            }

            return nrProcesso;
        }

        /// <summary>
        /// For portal-imported records with a nonzero CodAgrupamentoAtual and a CreatedOn at or
        /// before a fixed cutoff, resets the agrupamento to 0 and saves. Each Save opens its own
        /// session inside the outer one and also refreshes UpdatedOn. The method always returns
        /// true.
        /// </summary>
        public static bool LimparAgrupamentosDasCandidaturasImportadas()
        {

            using (var session = DB.GetSession())
            {
                DateTime dataSiteCandidaturas = new DateTime(2016, 6, 24, 15, 00, 00);
                var query = session.Query<Candidatura>().Where(c => c.ImportadaDoPortal == true && c.CodAgrupamentoAtual != 0).ToList();
                foreach (Candidatura candidatura in query)
                {
                    DateTime dateCandidatura = candidatura.CreatedOn;

                    // Records created after the cutoff keep their agrupamento.
                    if (dateCandidatura <= dataSiteCandidaturas)
                    {
                        candidatura.CodAgrupamentoAtual = 0;
                        Save(candidatura);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Code/label list of curricular years; its codes are the CodAno values used above, and
        /// CursosPorAno groups them into courses. Codes 3 and 4 are not listed.
        /// </summary>
        public static List<Tuple<int, string>> AnosCurriculares()
        {
            List<Tuple<int, string>> anos = new List<Tuple<int, string>>()
                {
                    Tuple.Create<int, string>(1, "Ensino Pré-Escolar, inscrição"),
                    Tuple.Create<int, string>(2, "Ensino Pré-Escolar, renovação"),
                    Tuple.Create<int, string>(5, "1.º Ano, Ensino Básico"),
                    Tuple.Create<int, string>(6, "2.º Ano, Ensino Básico"),
                    Tuple.Create<int, string>(7, "3.º Ano, Ensino Básico"),
                    Tuple.Create<int, string>(8, "4.º Ano, Ensino Básico"),
                    Tuple.Create<int, string>(9, "5.º Ano, Ensino Básico"),
                    Tuple.Create<int, string>(10, "6.º Ano, Ensino Básico"),
                    Tuple.Create<int, string>(11, "7.º Ano, Ensino Básico"),
                    Tuple.Create<int, string>(12, "8.º Ano, Ensino Básico"),
                    Tuple.Create<int, string>(13, "9.º Ano, Ensino Básico"),
                    Tuple.Create<int, string>(14, "10.º Ano, Ensino Secundário"),
                    Tuple.Create<int, string>(15, "11.º Ano, Ensino Secundário"),
                    Tuple.Create<int, string>(16, "12.º Ano, Ensino Secundário")
                };

            return anos;
        }

        /// <summary>
        /// Loads every record of every year and removes those belonging to anoLetivo. Each
        /// remaining record is then passed to Save, which updates it with a fresh UpdatedOn and, if
        /// unset, a CreatedOn. Every Save call opens its own session.
        /// </summary>
        public static void RecuperaCandidaturasNoLimbo(int anoLetivo)
        {
            using (var session = DB.GetSession())
            {
                List<Candidatura> lAll = session.Query<Candidatura>().ToList();
                List<Candidatura> lSource = session.Query<Candidatura>().Where(c => c.AnoLetivo == anoLetivo).ToList();
                foreach (Candidatura item in lSource)
                {

                    {
                        // The record comes from lSource, which is a subset of lAll, so the lookup
                        // by the same Id finds it. RemoveAll drops every entry with that Id.
                        Candidatura existe = lAll.First(x => x.Id == item.Id);
                        if (existe != null)
                        {
                            lAll.RemoveAll(c => c.Id == existe.Id);
                        }
                    }
                }

                lAll.ForEach(x => { Save(x); });
            }
        }
    }
}
