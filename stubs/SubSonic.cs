// Stand-in for SubSonic 2 (query builder and active record), written from this project's calls only.
// The queries run on the school database (PostgreSQL, through InovarMais.Core.SQL); table and column
// names stay unquoted, as the callers write them. Each parameter is converted to its column's type
// first, since the callers pass strings for integer columns and integers for text columns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using InovarMais.Core;

namespace SubSonic
{
    public class TableSchema
    {
        /// <summary>
        /// Columns here carry only a name and a type, so LoadByKey takes the first column as the
        /// key. SubSonic's TableColumn also has an IsPrimaryKey flag, a maximum length and
        /// nullability.
        /// </summary>
        public class Table
        {
            public string Name { get; private set; }
            public List<TableColumn> Columns { get; private set; }

            /// <summary>The first column is the primary key.</summary>
            public Table(string name, params (string nome, Type tipo)[] columns)
            {
                Name = name;
                Columns = columns.Select(c => new TableColumn(this, c.nome, c.tipo)).ToList();
            }

            public TableColumn GetColumn(string columnName)
            {
                return Columns.FirstOrDefault(c => string.Equals(c.ColumnName, columnName, StringComparison.OrdinalIgnoreCase));
            }
        }

        public class TableColumn
        {
            public Table Table { get; private set; }
            public string ColumnName { get; private set; }
            public Type DataType { get; private set; }

            public TableColumn(Table table, string columnName, Type dataType)
            {
                Table = table;
                ColumnName = columnName;
                DataType = dataType;
            }
        }
    }

    /// <summary>
    /// Unlike SubSonic's SqlQuery, this one picks no provider: ExecuteDataSet always runs on the
    /// Inovar database. Conditions can only be joined with AND, since there is no Or. Ordering,
    /// paging and Top are absent.
    /// </summary>
    public class SqlQuery
    {
        private readonly string[] colunas;
        private readonly List<TableSchema.Table> tabelas = new List<TableSchema.Table>();
        private readonly List<string> joins = new List<string>();
        private readonly List<string> condicoes = new List<string>();
        private readonly List<object> parametros = new List<object>();

        public SqlQuery(params string[] columns)
        {
            colunas = columns;
        }

        public SqlQuery From(TableSchema.Table table)
        {
            tabelas.Add(table);
            return this;
        }

        public SqlQuery InnerJoin(TableSchema.TableColumn from, TableSchema.TableColumn to)
        {
            tabelas.Add(from.Table);
            joins.Add(string.Format(" INNER JOIN {0} ON {0}.{1} = {2}.{3}", from.Table.Name, from.ColumnName, to.Table.Name, to.ColumnName));
            return this;
        }

        public Constraint Where(string columnName)
        {
            return new Constraint(this, columnName);
        }

        public Constraint And(string columnName)
        {
            return new Constraint(this, columnName);
        }

        internal SqlQuery Condicao(string coluna, string operador, IEnumerable valores)
        {
            TableSchema.TableColumn col = tabelas.Select(t => t.GetColumn(coluna)).FirstOrDefault(c => c != null);
            var nomes = new List<string>();
            foreach (object valor in valores)
            {
                nomes.Add("@p" + parametros.Count);
                parametros.Add(col == null || valor == null ? valor : Convert.ChangeType(valor, col.DataType));
            }
            string alvo = col == null ? coluna : col.Table.Name + "." + col.ColumnName;
            condicoes.Add(operador.Contains("IN") ? alvo + " " + operador + " (" + string.Join(", ", nomes) + ")" : alvo + " " + operador + " " + nomes[0]);
            return this;
        }

        public string BuildSqlStatement()
        {
            string sql = "SELECT " + (colunas.Length == 0 ? "*" : string.Join(", ", colunas)) + " FROM " + tabelas[0].Name + string.Concat(joins);
            if (condicoes.Any())
            {
                sql += " WHERE " + string.Join(" AND ", condicoes);
            }
            return sql;
        }

        public DataSet ExecuteDataSet()
        {
            var ds = new DataSet();
            ds.Tables.Add(SQL.Executar(Shared.BdItem.Inovar, BuildSqlStatement(), parametros));
            return ds;
        }

        public TList ExecuteAsCollection<TList>() where TList : IActiveList, new()
        {
            var lista = new TList();
            lista.Load(ExecuteDataSet().Tables[0]);
            return lista;
        }
    }

    public class Constraint
    {
        private readonly SqlQuery query;
        private readonly string coluna;

        internal Constraint(SqlQuery query, string columnName)
        {
            this.query = query;
            coluna = columnName;
        }

        public SqlQuery IsEqualTo(object value) { return query.Condicao(coluna, "=", new[] { value }); }

        public SqlQuery IsNotEqualTo(object value) { return query.Condicao(coluna, "<>", new[] { value }); }

        public SqlQuery Like(object value) { return query.Condicao(coluna, "LIKE", new[] { value }); }

        public SqlQuery In(IEnumerable values) { return query.Condicao(coluna, "IN", values); }

        public SqlQuery NotIn(params object[] values) { return query.Condicao(coluna, "NOT IN", values); }
    }

    /// <summary>
    /// Only loading is imitated: there is no Save, Delete or dirty-column tracking as in SubSonic's
    /// ActiveRecord. IsNew is false only after a row has been loaded.
    /// </summary>
    public abstract class ActiveRecord<T> where T : ActiveRecord<T>, new()
    {
        private readonly TableSchema.Table tabela;
        private readonly Dictionary<string, object> valores = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public bool IsNew { get; private set; }

        protected ActiveRecord(TableSchema.Table table)
        {
            tabela = table;
            IsNew = true;
        }

        protected void LoadByKey(object keyID)
        {
            LoadByParam(tabela.Columns[0].ColumnName, keyID);
        }

        protected void LoadByParam(string columnName, object paramValue)
        {
            DataTable dt = new SqlQuery().From(tabela).Where(columnName).IsEqualTo(paramValue).ExecuteDataSet().Tables[0];
            if (dt.Rows.Count > 0)
            {
                Load(dt.Rows[0]);
            }
        }

        internal void Load(DataRow row)
        {
            foreach (DataColumn c in row.Table.Columns)
            {
                valores[c.ColumnName] = row[c];
            }
            IsNew = false;
        }

        protected TValue GetColumnValue<TValue>(string columnName)
        {
            object valor;
            if (!valores.TryGetValue(columnName, out valor) || valor == DBNull.Value)
            {
                return default(TValue);
            }
            return (TValue)Convert.ChangeType(valor, typeof(TValue));
        }
    }

    public interface IActiveList
    {
        void Load(DataTable table);
    }

    public class ActiveList<T, TList> : List<T>, IActiveList where T : ActiveRecord<T>, new()
    {
        public void Load(DataTable table)
        {
            foreach (DataRow row in table.Rows)
            {
                T item = new T();
                item.Load(row);
                Add(item);
            }
        }
    }
}
