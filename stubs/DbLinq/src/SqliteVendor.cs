// Stand-in for DbLinq's DbLinq.Sqlite vendor (the third-party LINQ provider that no registry serves):
// opens a SQLite file through Mono.Data.Sqlite.
using System.Data;
using Mono.Data.Sqlite;

namespace DbLinq.Sqlite
{
	public static class SqliteVendor
	{
		/// <summary>
		/// A connection to an existing file (a missing one fails on open, not created).
		/// </summary>
		public static IDbConnection CreateConnection(string fileName, bool readOnly)
		{
			var builder = new SqliteConnectionStringBuilder();
			builder.DataSource = fileName;
			builder.Version = 3;
			builder.ReadOnly = readOnly;
			builder.FailIfMissing = true;
			return new SqliteConnection(builder.ToString());
		}
	}
}
