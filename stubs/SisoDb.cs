// Stand-in for the SisoDb document store, written from this project's calls only. Documents are kept
// as JSON in PostgreSQL (the SisoDB database), one table per document type, with the Id that Insert
// gives them; a query loads the documents of its type and is filtered with LINQ.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.Json;
using SisoDb.Linq;

namespace SisoDb
{
    public interface ISisoDatabase
    {
        ISession BeginSession();
        IMaintenance Maintenance { get; }
        void InitializeExisting();
    }

    public interface IMaintenance
    {
        void Reset();
    }

    public interface ISession : IDisposable
    {
        void Insert<T>(T item) where T : class;
        void Update<T>(T item) where T : class;
        void DeleteById<T>(int id) where T : class;
        ISisoQueryable<T> Query<T>() where T : class;
    }

    internal class BaseDados : ISisoDatabase, IMaintenance, ISession
    {
        private readonly string connString;
        private readonly HashSet<string> tabelasCriadas = new HashSet<string>();

        internal BaseDados(string connectionString)
        {
            connString = connectionString;
        }

        /// <summary>
        /// Each call returns this same object, and every Insert, Update or DeleteById runs at once;
        /// Dispose does nothing. In SisoDb a session is a unit of work whose changes are committed
        /// when it is disposed.
        /// </summary>
        public ISession BeginSession() { return this; }

        public IMaintenance Maintenance { get { return this; } }

        public void InitializeExisting()
        {
            Executar("SELECT 1");
        }

        public void Reset()
        {
            foreach (DataRow r in Executar("SELECT tablename FROM pg_tables WHERE schemaname = 'public' AND tablename LIKE 'siso_%'").Rows)
            {
                Executar("TRUNCATE " + r[0] + " RESTART IDENTITY");
            }
        }

        public void Insert<T>(T item) where T : class
        {
            int id = Convert.ToInt32(Executar("INSERT INTO " + Tabela<T>() + " (json) VALUES ('{}') RETURNING id").Rows[0][0]);
            typeof(T).GetProperty("Id").SetValue(item, id);
            Update(item);
        }

        public void Update<T>(T item) where T : class
        {
            Executar("UPDATE " + Tabela<T>() + " SET json = @p1 WHERE id = @p0", typeof(T).GetProperty("Id").GetValue(item), JsonSerializer.Serialize(item));
        }

        public void DeleteById<T>(int id) where T : class
        {
            Executar("DELETE FROM " + Tabela<T>() + " WHERE id = @p0", id);
        }

        public ISisoQueryable<T> Query<T>() where T : class
        {
            var documentos = new Documentos<T>();
            foreach (DataRow r in Executar("SELECT json FROM " + Tabela<T>() + " ORDER BY id").Rows)
            {
                documentos.Add(JsonSerializer.Deserialize<T>((string)r[0]));
            }
            return documentos;
        }

        public void Dispose() { }

        private string Tabela<T>()
        {
            string nome = "siso_" + typeof(T).Name.ToLowerInvariant();
            if (!tabelasCriadas.Contains(nome))
            {
                Executar("CREATE TABLE IF NOT EXISTS " + nome + " (id serial PRIMARY KEY, json text NOT NULL)");
                tabelasCriadas.Add(nome);
            }
            return nome;
        }

        private DataTable Executar(string sql, params object[] parametros)
        {
            return InovarMais.Core.SQL.Executar(connString, sql, parametros);
        }

        private class Documentos<T> : List<T>, ISisoQueryable<T> { }
    }
}

namespace SisoDb.Linq
{
    public interface ISisoQueryable<T> : IEnumerable<T> { }
}

namespace SisoDb.Sql2005
{
    public class Sql2005ConnectionInfo
    {
        public string ConnectionString { get; private set; }

        public Sql2005ConnectionInfo(string connectionString)
        {
            ConnectionString = connectionString;
        }
    }

    public class Sql2005DbFactory
    {
        public ISisoDatabase CreateDatabase(Sql2005ConnectionInfo connectionInfo, object providerFactory)
        {
            return new BaseDados(connectionInfo.ConnectionString);
        }
    }
}
