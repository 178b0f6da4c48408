// Stand-in for the product's generated DAL InovarDal (SubSonic 2 classes of the school database),
// written from this project's calls only: the tables, columns and members that it uses, on the
// SubSonic stand-in. The tables are in src/InovarSchema.sql.
using System;
using SubSonic;

namespace InovarDal.DALIDENT
{
    public static class DB
    {
        public static SqlQuery Select(params string[] columns) { return new SqlQuery(columns); }
    }

    public class IdentAluno : ActiveRecord<IdentAluno>
    {
        public static readonly TableSchema.Table Schema = new TableSchema.Table("IdentAluno",
            (Columns.Pk_IdentAluno, typeof(int)), (Columns.NumeroProcesso, typeof(int)), (Columns.NFiscal, typeof(string)), (Columns.OutroDocIdent, typeof(string)));

        public struct Columns
        {
            public const string Pk_IdentAluno = "Pk_IdentAluno";
            public const string NumeroProcesso = "NumeroProcesso";
            public const string NFiscal = "NFiscal";
            public const string OutroDocIdent = "OutroDocIdent";
        }

        public IdentAluno() : base(Schema) { }

        public IdentAluno(string columnName, object columnValue) : base(Schema) { LoadByParam(columnName, columnValue); }

        /// <summary>
        /// Only a getter is given here, while SubSonic 2 generated record classes expose each
        /// column as a read-write property.
        /// </summary>
        public int Pk_IdentAluno { get { return GetColumnValue<int>(Columns.Pk_IdentAluno); } }
    }

    public class EscolasAgrupamento : ActiveRecord<EscolasAgrupamento>
    {
        public static readonly TableSchema.Table Schema = new TableSchema.Table("EscolasAgrupamento",
            (Columns.Pk_EscolasAgrupamento, typeof(int)), (Columns.CodigoEscolaMISI, typeof(string)), (Columns.Activa, typeof(bool)));

        public struct Columns
        {
            public const string Pk_EscolasAgrupamento = "Pk_EscolasAgrupamento";
            public const string CodigoEscolaMISI = "CodigoEscolaMISI";
            public const string Activa = "Activa";
        }

        public EscolasAgrupamento() : base(Schema) { }

        public EscolasAgrupamento(object keyID) : base(Schema) { LoadByKey(keyID); }

        public string CodigoEscolaMISI { get { return GetColumnValue<string>(Columns.CodigoEscolaMISI); } }
    }

    public class EscolasAgrupamentoCollection : ActiveList<EscolasAgrupamento, EscolasAgrupamentoCollection> { }
}

namespace InovarDal.DALMISI
{
    public static class DB
    {
        public static SqlQuery Select(params string[] columns) { return new SqlQuery(columns); }
    }

    public class Escolas_Misi : ActiveRecord<Escolas_Misi>
    {
        public static readonly TableSchema.Table Schema = new TableSchema.Table("Escolas_Misi",
            (Columns.Cod_Escola, typeof(int)), (Columns.Agrup_Id, typeof(int)), (Columns.Freguesia, typeof(string)));

        public struct Columns
        {
            public const string Cod_Escola = "Cod_Escola";
            public const string Agrup_Id = "Agrup_Id";
            public const string Freguesia = "Freguesia";
        }

        public Escolas_Misi() : base(Schema) { }

        public Escolas_Misi(string columnName, object columnValue) : base(Schema) { LoadByParam(columnName, columnValue); }

        public int Cod_Escola { get { return GetColumnValue<int>(Columns.Cod_Escola); } }

        public int Agrup_Id { get { return GetColumnValue<int>(Columns.Agrup_Id); } }

        public string Freguesia { get { return GetColumnValue<string>(Columns.Freguesia); } }
    }

    public class Escolas_MisiCollection : ActiveList<Escolas_Misi, Escolas_MisiCollection> { }

    public class EscolasPrivado_Misi : ActiveRecord<EscolasPrivado_Misi>
    {
        public static readonly TableSchema.Table Schema = new TableSchema.Table("EscolasPrivado_Misi", (Columns.Codigo, typeof(string)));

        public struct Columns
        {
            public const string Codigo = "Codigo";
        }

        public EscolasPrivado_Misi() : base(Schema) { }

        public EscolasPrivado_Misi(string columnName, object columnValue) : base(Schema) { LoadByParam(columnName, columnValue); }

        public string Codigo { get { return GetColumnValue<string>(Columns.Codigo); } }
    }

    public class EscolasPrivado_MisiCollection : ActiveList<EscolasPrivado_Misi, EscolasPrivado_MisiCollection> { }
}

namespace InovarDal.DALENSINOBASICO
{
    public static class DB
    {
        public static SqlQuery Select(params string[] columns) { return new SqlQuery(columns); }
    }

    public class Turma
    {
        public static readonly TableSchema.Table Schema = new TableSchema.Table("Turma",
            (Columns.Pk_Turma, typeof(int)), (Columns.Fk_Escola, typeof(int)), (Columns.AnoLectivo, typeof(int)));

        public struct Columns
        {
            public const string Pk_Turma = "Pk_Turma";
            public const string Fk_Escola = "Fk_Escola";
            public const string AnoLectivo = "AnoLectivo";
        }

        public static TableSchema.TableColumn Pk_TurmaColumn { get { return Schema.GetColumn(Columns.Pk_Turma); } }
    }

    public class Matricula
    {
        public static readonly TableSchema.Table Schema = new TableSchema.Table("Matricula",
            (Columns.Fk_Turma, typeof(int)), (Columns.Fk_Aluno, typeof(int)), (Columns.Fk_SituacaoDaMatricula, typeof(int)));

        public struct Columns
        {
            public const string Fk_Turma = "Fk_Turma";
            public const string Fk_Aluno = "Fk_Aluno";
            public const string Fk_SituacaoDaMatricula = "Fk_SituacaoDaMatricula";
        }

        public static TableSchema.TableColumn Fk_TurmaColumn { get { return Schema.GetColumn(Columns.Fk_Turma); } }
    }
}
