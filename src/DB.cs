/*
 * Opens one shared SisoDb database, created lazily on first use over a SQL Server connection
 * string taken from SQL.GetConnectionString. Each accessor calls Init first, so callers need no
 * setup step. Extensions adds small LINQ and string-parsing helpers.
 */
using InovarMais.Core;
namespace AlvaBex
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// The private constructor means the class is only used through its static members.
	/// </summary>
	internal sealed class DB
	{
		/// <summary>
		/// Set to true only after Connection is built and initialized, and read without the lock as
		/// a fast path.
		/// </summary>
		private static bool Created;

		private static object InitLock = new object();

		private static SisoDb.ISisoDatabase Connection;

		private DB()
		{
		}

		/// <summary>
		/// Each call begins a new session on the shared database.
		/// </summary>
		internal static SisoDb.ISession GetSession()
		{
			Init();
			return Connection.BeginSession();
		}

		internal static SisoDb.ISisoDatabase GetConnection()
		{
			Init();
			return Connection;
		}

		internal static void ResetData()
		{
			Init();
			Connection.Maintenance.Reset();
		}

		/// <summary>
		/// The first check skips the lock once the database exists. The second check, inside the
		/// lock, stops a thread that raced past the first check from building another database. If
		/// creation throws, Created stays false and the next call tries again.
		/// </summary>
		private static void Init()
		{
			if (Created)
			{
				return;
			}

			lock (InitLock)
			{
				if (Created)
				{
					return;
				}

				string connString = SQL.GetConnectionString(InovarMais.Core.Shared.BdItem.SisoDB);
				SisoDb.Sql2005.Sql2005ConnectionInfo connInfo = new SisoDb.Sql2005.Sql2005ConnectionInfo(connString);

				Connection = new SisoDb.Sql2005.Sql2005DbFactory().CreateDatabase(connInfo, null);
				Connection.InitializeExisting();
				Created = true;
			}
		}
	}

	static class Extensions
	{
		/// <summary>
		/// Lazily yields the first element for each key and keeps source order. Keys 1, 2, 1 yield
		/// the first and second elements.
		/// </summary>
		public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
		{
			HashSet<TKey> seenKeys = new HashSet<TKey>();
			foreach (TSource element in source)
				if (seenKeys.Add(keySelector(element)))
					yield return element;
		}

		public static bool IsIn<T>(this T value, IEnumerable<T> list)
		{
			return list.Contains(value);
		}

		public static bool IsIn<T>(this T value, params T[] list)
		{
			return list.Contains(value);
		}

		/// <summary>
		/// Null or empty input returns the fallback without parsing. A failed TryParse sets result
		/// to 0, so the fallback is restored. For example, "12" gives 12 and "abc" with fallback -1
		/// gives -1.
		/// </summary>
		public static int ToInt32(this String value, int cantConvertResult)
		{
			int result = cantConvertResult;
			if (!String.IsNullOrEmpty(value) && !Int32.TryParse(value, out result))
				result = cantConvertResult;

			return result;
		}

		public static int ToInt32(this String value)
		{
			return value.ToInt32(0);
		}

		/// <summary>
		/// Boolean.TryParse accepts "true" or "false" in any case, so text such as "1" returns the
		/// fallback.
		/// </summary>
		public static bool ToBoolean(this String value, bool cantConvertResult)
		{
			bool result = cantConvertResult;
			if (!String.IsNullOrEmpty(value) && !Boolean.TryParse(value, out result))
				result = cantConvertResult;

			return result;
		}

		public static bool ToBoolean(this String value)
		{
			return value.ToBoolean(false);
		}

	}
}
