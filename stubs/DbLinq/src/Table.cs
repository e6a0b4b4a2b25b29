// Stand-in for DbLinq's Table<T> (the third-party LINQ provider that no registry serves): the rows of
// one table, loaded on first use; inserts and deletes wait for DataContext.SubmitChanges.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace DbLinq.Data.Linq
{
	/// <summary>
	/// Rows load once, by SELECT * on first enumeration, and each enumeration returns a copy of
	/// that cached list, unlike DbLinq, which queries the database as a table is enumerated.
	/// Columns fill the properties of the same name, and the key is the property named ID rather
	/// than one marked by a mapping attribute. A submit runs the queued deletes, then the inserts,
	/// each taking its new rowid as its ID, then updates for loaded rows whose values differ from
	/// their snapshot; AcceptChanges then retakes the snapshots.
	/// </summary>
	public class Table<T> : IEnumerable<T>, ITable where T : class, new()
	{
		const string KEY = "ID";
		static readonly PropertyInfo[] _properties = typeof(T).GetProperties()
			.Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0).ToArray();

		readonly DataContext _context;
		readonly string _tableName;
		List<T> _rows;
		readonly Dictionary<T, object[]> _loadedValues = new Dictionary<T, object[]>();
		readonly List<T> _toInsert = new List<T>();
		readonly List<T> _toDelete = new List<T>();

		internal Table(DataContext context, string tableName)
		{
			_context = context;
			_tableName = tableName;
		}

		public void InsertOnSubmit(T entity)
		{
			_toInsert.Add(entity);
		}

		public void DeleteOnSubmit(T entity)
		{
			_toDelete.Add(entity);
		}

		public IEnumerator<T> GetEnumerator()
		{
			return Rows.ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		List<T> Rows
		{
			get
			{
				lock (_context)
				{
					if (_rows == null)
					{
						_rows = Load();
					}
					return _rows;
				}
			}
		}

		List<T> Load()
		{
			var rows = new List<T>();
			using (var cmd = _context.CreateCommand("SELECT * FROM " + _tableName))
			using (var reader = cmd.ExecuteReader())
			{
				while (reader.Read())
				{
					var row = new T();
					for (int i = 0; i < reader.FieldCount; i++)
					{
						var property = _properties.FirstOrDefault(p => p.Name == reader.GetName(i));
						if (property != null && !reader.IsDBNull(i))
						{
							property.SetValue(row, FromDb(reader.GetValue(i), property.PropertyType), null);
						}
					}
					rows.Add(row);
					_loadedValues[row] = ValuesOf(row);
				}
			}
			return rows;
		}

		void ITable.Submit(IDbTransaction transaction)
		{
			foreach (var row in _toDelete)
			{
				Execute(transaction, "DELETE FROM " + _tableName + " WHERE " + KEY + " = @p0", Key(row));
			}
			var columns = Columns();
			foreach (var row in _toInsert)
			{
				Execute(transaction, string.Format("INSERT INTO {0} ({1}) VALUES ({2})", _tableName,
					string.Join(", ", columns.Select(p => p.Name)),
					string.Join(", ", columns.Select((p, i) => "@p" + i))),
					columns.Select(p => ToDb(p.GetValue(row, null))).ToArray());
				using (var cmd = _context.CreateCommand("SELECT last_insert_rowid()"))
				{
					cmd.Transaction = transaction;
					SetKey(row, cmd.ExecuteScalar());
				}
			}
			foreach (var pair in _loadedValues.Where(pair => !_toDelete.Contains(pair.Key)))
			{
				if (!pair.Value.SequenceEqual(ValuesOf(pair.Key), new ValueComparer()))
				{
					Execute(transaction, string.Format("UPDATE {0} SET {1} WHERE {2} = @p{3}", _tableName,
						string.Join(", ", columns.Select((p, i) => p.Name + " = @p" + i)), KEY, columns.Length),
						columns.Select(p => ToDb(p.GetValue(pair.Key, null))).Concat(new[] { Key(pair.Key) }).ToArray());
				}
			}
		}

		void ITable.AcceptChanges()
		{
			if (_rows != null)
			{
				_rows.RemoveAll(_toDelete.Contains);
				_rows.AddRange(_toInsert);
			}
			foreach (var row in _toDelete)
			{
				_loadedValues.Remove(row);
			}
			foreach (var row in _loadedValues.Keys.Concat(_toInsert).ToList())
			{
				_loadedValues[row] = ValuesOf(row);
			}
			_toDelete.Clear();
			_toInsert.Clear();
		}

		void Execute(IDbTransaction transaction, string sql, params object[] parameters)
		{
			using (var cmd = _context.CreateCommand(sql, parameters))
			{
				cmd.Transaction = transaction;
				cmd.ExecuteNonQuery();
			}
		}

		static PropertyInfo[] Columns()
		{
			return _properties.Where(p => p.Name != KEY).ToArray();
		}

		static object Key(T row)
		{
			var key = _properties.FirstOrDefault(p => p.Name == KEY);
			if (key == null)
			{
				throw new InvalidOperationException(typeof(T).Name + " has no " + KEY + " to write by.");
			}
			return key.GetValue(row, null);
		}

		static void SetKey(T row, object value)
		{
			var key = _properties.FirstOrDefault(p => p.Name == KEY);
			if (key != null)
			{
				key.SetValue(row, FromDb(value, key.PropertyType), null);
			}
		}

		static object[] ValuesOf(T row)
		{
			return _properties.Select(p => p.GetValue(row, null)).ToArray();
		}

		static object FromDb(object value, Type type)
		{
			if (type.IsEnum)
			{
				return (value is string) ? Enum.Parse(type, (string)value) : Enum.ToObject(type, value);
			}
			if (type == typeof(byte[]) || type.IsInstanceOfType(value))
			{
				return value;
			}
			return Convert.ChangeType(value, type);
		}

		static object ToDb(object value)
		{
			return (value is Enum) ? value.ToString() : value;
		}

		/// <summary>
		/// Values equal, and byte arrays equal by content.
		/// </summary>
		class ValueComparer : IEqualityComparer<object>
		{
			public new bool Equals(object x, object y)
			{
				var a = x as byte[];
				var b = y as byte[];
				return (a != null && b != null) ? a.SequenceEqual(b) : object.Equals(x, y);
			}

			public int GetHashCode(object obj)
			{
				return 0;
			}
		}
	}
}
