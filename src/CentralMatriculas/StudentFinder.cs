/*
 * Looks up students in IdentAluno from a list of tax numbers and identity document numbers,
 * running three queries: exact NIF, exact document number, and document-number prefix of eight
 * characters. Each matching row becomes a new NIFeBi carrying IdAluno and Processo plus whichever
 * key that query matched on. Results from the three queries are appended, not merged, so callers
 * must match them back to their input by NIF or BI themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using SubSonic;
using InovarDal.DALIDENT;
using InovarMais.Core.Extensions.Data;
using InovarMais.Core;

namespace AlvaBex.CentralMatriculas
{
    public class StudentFinder
    {

        public class NIFeBi{
            public int NIF { get; set; }
            public string BI { get; set; }
            public int IdAluno { get; set; }
            public int Processo { get; set; }
            /// <summary>
            /// Returns the first eight characters when BI is longer, e.g. "123456789ZZ4" gives
            /// "12345678"; null or shorter values come back unchanged.
            /// </summary>
            public string BI8Digitos() { if (BI != null && BI.Length > 8) { return BI.Substring(0, 8); } else{ return BI;}}
        }


        public static List<NIFeBi> TryToLoadIdsAlunos(List<NIFeBi> listaNIFeBi)
        {
            List<NIFeBi> resultado = new List<NIFeBi>();

            List<int> listNIFs = listaNIFeBi.Select(x => x.NIF).ToList();
            listNIFs.RemoveAll(x => x == 0);
            // Zero NIFs are dropped first; -1 is added only so the IN list is never empty when no
            // usable NIF remains.
            if(!listNIFs.Any()) { listNIFs.Add(-1); }
            DataTable tableAlunosNIF = InovarDal.DALIDENT.DB.Select(IdentAluno.Columns.Pk_IdentAluno, IdentAluno.Columns.NumeroProcesso, IdentAluno.Columns.NFiscal)
                .From(IdentAluno.Schema)
                .Where(IdentAluno.Columns.NFiscal).In(listNIFs).ExecuteDataSet()
                .Tables[0];

            List<string> listBis = listaNIFeBi.Select(x => x.BI).ToList();
            listBis.RemoveAll(x => x == null || x.Trim() == "");
            // The placeholder keeps the IN list non-empty when every BI is null or blank.
            if(!listBis.Any()) { listBis.Add("SOPARANAOREBENTAR"); }
            DataTable tableAlunosBi = InovarDal.DALIDENT.DB.Select(IdentAluno.Columns.Pk_IdentAluno, IdentAluno.Columns.NumeroProcesso, IdentAluno.Columns.OutroDocIdent)
                .From(IdentAluno.Schema)
                .Where(IdentAluno.Columns.OutroDocIdent).In(listBis).ExecuteDataSet()
                .Tables[0];

            List<string> listBiNumeroRequisitado = listaNIFeBi.Select(x => x.BI8Digitos()).ToList();
            listBiNumeroRequisitado.RemoveAll(x => x == null || x.Trim() == "");
            if (!listBiNumeroRequisitado.Any()) { listBiNumeroRequisitado.Add("SOPARANAOREBENTAR"); }
            // Built as raw SQL: one LIKE prefix test per value, OR-joined, with single quotes
            // doubled. The selected column is LEFT(OutroDocIdent, 8) under the same alias, so BI
            // in these results holds only the prefix.
            DataTable tableAlunosBi8Digitos = SQL.Q(sqlBD: Shared.BdItem.Inovar, sqlQuery:
                InovarDal.DALIDENT.DB.Select(IdentAluno.Columns.Pk_IdentAluno, IdentAluno.Columns.NumeroProcesso, "LEFT(" + IdentAluno.Columns.OutroDocIdent + ", 8) OutroDocIdent").From(IdentAluno.Schema).BuildSqlStatement() +
                " Where "+ string.Join(" or ", listBiNumeroRequisitado.Select(x => IdentAluno.Columns.OutroDocIdent + " like '" + x.Replace("'", "''") + "%'")));

            // NIF rows fill only NIF, leaving BI null; the BI loops below leave NIF at 0.
            foreach (DataRow r in tableAlunosNIF.Rows) {resultado.Add(new NIFeBi() { NIF = r.Try(IdentAluno.Columns.NFiscal, 0), IdAluno = r.Try(IdentAluno.Columns.Pk_IdentAluno, 0), Processo = r.Try(IdentAluno.Columns.NumeroProcesso, 0) });}
            foreach (DataRow r in tableAlunosBi.Rows) {resultado.Add(new NIFeBi() { BI = r.Try(IdentAluno.Columns.OutroDocIdent), IdAluno = r.Try(IdentAluno.Columns.Pk_IdentAluno, 0), Processo = r.Try(IdentAluno.Columns.NumeroProcesso, 0) });}
            foreach (DataRow r in tableAlunosBi8Digitos.Rows) { resultado.Add(new NIFeBi() { BI = r.Try("OutroDocIdent"), IdAluno = r.Try(IdentAluno.Columns.Pk_IdentAluno, 0), Processo = r.Try(IdentAluno.Columns.NumeroProcesso, 0) }); }

            // A student matched by several queries appears once per matching query.
            return resultado;
        }
    }
}
