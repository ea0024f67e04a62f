/*
 * Stores construct objects as XML in the constructs table and reads them back, over one shared
 * DbConnection that every database call locks. The constructor picks identifier quoting and
 * parameter markers from the provider: Oracle uses double quotes and ":" markers, OleDb uses
 * positional "?", and any other provider uses "@" markers. SelectWhere builds a WHERE clause from
 * column and value pairs, reads the Data column and turns each row into an object through
 * ToConstruct. Insert and Update go through Write, which reads the key columns from the object by
 * reflection and serializes the whole object into Data. CreateCommand opens the connection on
 * first use, and it stays open until Close.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace AutoMate.Utilities.Database
{
	/// <summary>
	/// The constructs table of a datastore (see the datastore layout): each record is a construct's XML with the
	/// columns ID, Type, ParentID, ConstructID and Name beside it. One version's data manager reads it through the
	/// construct classes of its own namespace.
	/// </summary>
	public class ConstructTable
	{
		private readonly DbConnection m_Connection;
		private readonly string m_ConstructNamespace;
		/// <summary>
		/// These defaults apply to every provider other than Oracle and OleDb, for example
		/// SqlClient or MySQL.
		/// </summary>
		private readonly string m_Quote = string.Empty;
		private readonly string m_Marker = "@";

		public ConstructTable(DbConnection Connection, string ConstructNamespace)
		{
			m_Connection = Connection;
			m_ConstructNamespace = ConstructNamespace;
			if (Connection is OracleConnection)
			{
				m_Quote = "\"";
				m_Marker = ":";
			}
			else if (Connection is OleDbConnection)
			{
				m_Marker = "?";
			}
		}

		/// <summary>
		/// Conditions are pairs of a column (optionally followed by " LIKE") and a value, joined with AND.
		/// </summary>
		public List<object> Select(params object[] Conditions)
		{
			return SelectWhere(string.Empty, Conditions);
		}

		public List<object> SelectWhere(string WhereClause, params object[] Conditions)
		{
			List<object> Constructs = new List<object>();
			// One connection is shared, so the lock keeps commands from different threads apart
			// until the reader is disposed.
			lock (m_Connection)
			{
				using (DbCommand Command = CreateCommand())
				{
					StringBuilder Where = new StringBuilder();
					// Conditions must come in pairs, with the column as a string: an odd count
					// makes Conditions[i + 1] throw, and a non-string column fails the cast.
					for (int i = 0; i < Conditions.Length; i += 2)
					{
						// Any second word gives LIKE. For example, Select("Type", 3, "Name LIKE",
						// "Proc%") gives " WHERE Type = @p0 AND Name LIKE @p1".
						string[] ColumnAndOperator = ((string)Conditions[i]).Split(' ');
						Where.Append(Where.Length > 0 ? " AND " : " WHERE ");
						Where.Append(Column(ColumnAndOperator[0])).Append(ColumnAndOperator.Length > 1 ? " LIKE " : " = ");
						Where.Append(AddParameter(Command, Conditions[i + 1]));
					}
					// WhereClause is appended verbatim after the parameterized conditions, and no
					// parameters are added for it.
					if (!string.IsNullOrEmpty(WhereClause))
						Where.Append(Where.Length > 0 ? " AND " : " WHERE ").Append(WhereClause);

					// Only Data is read. The other columns exist for filtering.
					Command.CommandText = "SELECT " + Column("Data") + " FROM " + Column("constructs") + Where;
					using (DbDataReader Reader = Command.ExecuteReader())
					{
						while (Reader.Read())
							Constructs.Add(ToConstruct(Reader.GetString(0)));
					}
				}
			}
			return Constructs;
		}

		public object SelectOne(params object[] Conditions)
		{
			List<object> Constructs = Select(Conditions);
			// There is no ORDER BY, so "first" is whatever order the database returns. The result
			// is null when no row matches.
			return Constructs.Count > 0 ? Constructs[0] : null;
		}

		public void Insert(object Construct)
		{
			// Placeholders {0} to {6} are the quoted table and column names from Write, and {7} to
			// {12} are parameter markers for ValueOrder in that order.
			Write(Construct, "INSERT INTO {0} ({1}, {2}, {3}, {4}, {5}, {6}) VALUES ({7}, {8}, {9}, {10}, {11}, {12})", "ID", "Type", "ParentID", "ConstructID", "Name", "Data");
		}

		public int Update(object Construct)
		{
			// ID comes last in ValueOrder because its marker {12} is last in the statement. The
			// result is the number of rows affected, which is 0 when no record has that ID.
			return Write(Construct, "UPDATE {0} SET {2} = {7}, {3} = {8}, {4} = {9}, {5} = {10}, {6} = {11} WHERE {1} = {12}", "Type", "ParentID", "ConstructID", "Name", "Data", "ID");
		}

		public void Delete(string ID)
		{
			lock (m_Connection)
			{
				using (DbCommand Command = CreateCommand())
				{
					Command.CommandText = "DELETE FROM " + Column("constructs") + " WHERE " + Column("ID") + " = " + AddParameter(Command, ID);
					Command.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// Reads the single value that DatabaseManager inserts. If the table is empty,
		/// ExecuteScalar returns null and Convert.ToInt32 turns it into 0.
		/// </summary>
		public int GetSchemaVersion()
		{
			lock (m_Connection)
			{
				using (DbCommand Command = CreateCommand())
				{
					Command.CommandText = "SELECT " + Column("SchemaVersion") + " FROM " + Column("bpasystem");
					return Convert.ToInt32(Command.ExecuteScalar());
				}
			}
		}

		public void Close()
		{
			lock (m_Connection)
			{
				m_Connection.Close();
			}
		}

		/// <summary>
		/// Reads the XML twice. The first pass takes the root element's name to find the class, so
		/// a root of Task under namespace N loads type N.Task from the assembly holding this class,
		/// and throws when that type is missing. The second pass deserializes from a fresh reader.
		/// </summary>
		public object ToConstruct(string Xml)
		{
			string Root;
			using (XmlReader Reader = XmlReader.Create(new StringReader(Xml)))
			{
				Reader.MoveToContent();
				Root = Reader.LocalName;
			}
			Type ConstructClass = GetType().Assembly.GetType(m_ConstructNamespace + "." + Root, true);
			using (StringReader Reader = new StringReader(Xml))
			{
				return new XmlSerializer(ConstructClass).Deserialize(Reader);
			}
		}

		// The values are added in the order of their markers in the statement, as positional (OleDb) SQL needs.
		private int Write(object Construct, string Statement, params string[] ValueOrder)
		{
			lock (m_Connection)
			{
				using (DbCommand Command = CreateCommand())
				{
					List<object> Arguments = new List<object>();
					// Arguments 0 to 6 fill the name placeholders {0} to {6} of both statements.
					foreach (string Name in new string[] { "constructs", "ID", "Type", "ParentID", "ConstructID", "Name", "Data" })
						Arguments.Add(Column(Name));
					foreach (string Name in ValueOrder)
						Arguments.Add(AddParameter(Command, Name == "Data" ? Serialize(Construct) : Property(Construct, Name)));

					Command.CommandText = string.Format(Statement, Arguments.ToArray());
					return Command.ExecuteNonQuery();
				}
			}
		}

		private static object Property(object Construct, string Name)
		{
			// A missing property or a null value is stored as an empty string. An enum is stored
			// as its integer value to suit the INT Type column.
			PropertyInfo Info = Construct.GetType().GetProperty(Name);
			object Value = Info == null ? null : Info.GetValue(Construct, null);
			if (Value is Enum)
				return Convert.ToInt32(Value);
			return Value ?? string.Empty;
		}

		private static string Serialize(object Construct)
		{
			using (StringWriter Writer = new StringWriter())
			{
				// By default XmlSerializer names the root element after the class, and ToConstruct
				// uses that name to find the class again.
				new XmlSerializer(Construct.GetType()).Serialize(Writer, Construct);
				return Writer.ToString();
			}
		}

		private DbCommand CreateCommand()
		{
			// The connection is opened on first use or after Close. Callers already hold the lock.
			if (m_Connection.State != ConnectionState.Open)
				m_Connection.Open();
			return m_Connection.CreateCommand();
		}

		private string AddParameter(DbCommand Command, object Value)
		{
			DbParameter Parameter = Command.CreateParameter();
			// Names are numbered by the parameters already added, so on Oracle the second one is
			// ":p1". OleDb binds by position and only gets "?", so the order of AddParameter calls
			// must match the marker order in the text.
			Parameter.ParameterName = (m_Marker == "?" ? "@" : m_Marker) + "p" + Command.Parameters.Count;
			Parameter.Value = Value;
			Command.Parameters.Add(Parameter);
			return m_Marker == "?" ? "?" : Parameter.ParameterName;
		}

		private string Column(string Name)
		{
			// Table names pass through here too. On Oracle the quoted names are case-sensitive,
			// and they match the names DatabaseManager quotes the same way.
			return m_Quote + Name + m_Quote;
		}
	}
}
