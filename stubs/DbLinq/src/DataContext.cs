// Stand-in for DbLinq's DbLinq.Data.Linq (the third-party LINQ provider that no registry serves):
// a context whose tables are loaded once by "SELECT * FROM <table>" and written back by SubmitChanges.
// Rows map by name: a table column fills the row property of the same name; enums are stored by name.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DbLinq.Data.Linq
{
	public class DataContext : IDisposable
	{
		readonly List<ITable> _tables = new List<ITable>();

		public DataContext(IDbConnection connection)
		{
			Connection = connection;
		}

		public IDbConnection Connection { get; private set; }

		/// <summary>
		/// The table named tableName, whose rows are of type T and keyed by an integer ID property.
		/// </summary>
		public Table<T> GetTable<T>(string tableName) where T : class, new()
		{
			var table = new Table<T>(this, tableName);
			_tables.Add(table);
			return table;
		}

		/// <summary>
		/// True when the file opens as a database that holds tables.
		/// </summary>
		public bool DatabaseExists()
		{
			try
			{
				using (var cmd = CreateCommand("SELECT count(*) FROM sqlite_master WHERE type = 'table'"))
				{
					return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
				}
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Writes the queued deletes and inserts and the changed loaded rows of every table, in one
		/// transaction.
		/// </summary>
		public void SubmitChanges()
		{
			lock (this)
			{
				OpenConnection();
				using (var transaction = Connection.BeginTransaction())
				{
					foreach (var table in _tables)
					{
						table.Submit(transaction);
					}
					transaction.Commit();
				}
				foreach (var table in _tables)
				{
					table.AcceptChanges();
				}
			}
		}

		internal IDbCommand CreateCommand(string sql, params object[] parameters)
		{
			OpenConnection();
			var cmd = Connection.CreateCommand();
			cmd.CommandText = sql;
			for (int i = 0; i < parameters.Length; i++)
			{
				var p = cmd.CreateParameter();
				p.ParameterName = "@p" + i;
				p.Value = parameters[i] ?? DBNull.Value;
				cmd.Parameters.Add(p);
			}
			return cmd;
		}

		void OpenConnection()
		{
			if (Connection.State != ConnectionState.Open)
			{
				Connection.Open();
			}
		}

		public void Dispose()
		{
			Connection.Dispose();
		}
	}

	internal interface ITable
	{
		void Submit(IDbTransaction transaction);
		void AcceptChanges();
	}
}
