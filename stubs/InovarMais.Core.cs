// Stand-in for the product's core library InovarMais.Core (SQL access, settings and extensions),
// written from this project's calls only. Runs the queries on PostgreSQL through Npgsql.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Npgsql;

namespace InovarMais.Core
{
    public class Shared
    {
        public enum BdItem { Inovar, SisoDB }
    }

    public static class SQL
    {
        /// <summary>Connection string of the database, from the setting ConnectionStrings__{BdItem}.</summary>
        public static string GetConnectionString(Shared.BdItem bd)
        {
            string connString = Environment.GetEnvironmentVariable("ConnectionStrings__" + bd);
            if (string.IsNullOrWhiteSpace(connString))
            {
                throw new InvalidOperationException("Setting ConnectionStrings__" + bd + " is missing.");
            }
            return connString;
        }

        public static DataTable Q(Shared.BdItem sqlBD, string sqlQuery)
        {
            return Executar(sqlBD, sqlQuery, new List<object>());
        }

        /// <summary>Runs sqlQuery, whose parameters are @p0, @p1... in the order of parametros.</summary>
        internal static DataTable Executar(Shared.BdItem sqlBD, string sqlQuery, IList<object> parametros)
        {
            return Executar(GetConnectionString(sqlBD), sqlQuery, parametros);
        }

        internal static DataTable Executar(string connString, string sqlQuery, IList<object> parametros)
        {
            using (var conn = new NpgsqlConnection(connString))
            using (var cmd = new NpgsqlCommand(sqlQuery, conn))
            {
                for (int i = 0; i < parametros.Count; i++)
                {
                    cmd.Parameters.AddWithValue("p" + i, parametros[i] ?? DBNull.Value);
                }
                conn.Open();
                var table = new DataTable();
                using (var reader = cmd.ExecuteReader())
                {
                    table.Load(reader);
                }
                return table;
            }
        }
    }
}

namespace InovarMais.Core.Extensions
{
    public static class StringExt
    {
        public static string ExtractDigits(string value)
        {
            return new string((value ?? "").Where(char.IsDigit).ToArray());
        }
    }
}

namespace InovarMais.Core.Extensions.Collections
{
    public static class CollectionsExt
    {
        public static TValue Try<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue)
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : defaultValue;
        }
    }
}

namespace InovarMais.Core.Extensions.Data
{
    public static class DataExt
    {
        public static T Try<T>(this DataRow row, string column, T defaultValue)
        {
            if (!row.Table.Columns.Contains(column) || row[column] == DBNull.Value)
            {
                return defaultValue;
            }
            try
            {
                return (T)Convert.ChangeType(row[column], typeof(T));
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                return defaultValue;
            }
        }

        public static string Try(this DataRow row, string column)
        {
            return row.Try(column, "");
        }
    }
}
