/*
 * Opens a construct table over a connection of the chosen store type and returns collections of
 * rows filtered by numeric construct type. A Load method must run before any Get call, because
 * every query reads m_Constructs; Flush closes that table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

using AutoMate.Constructs.v11;

namespace AutoMate.Utilities.Database
{
	/// <summary>
	/// What every version's BPAServerDataManager shares: the datastore connection, and the constructs table read
	/// through the construct classes of that version's namespace, into that version's ConstructCollection. Every
	/// version's ConstructType gives a kind the same number.
	/// </summary>
	public class ConstructDataManager<TCollection, TConstructType> where TCollection : ArrayList, new() where TConstructType : struct
	{
		/// <summary>
		/// Null until a Load method runs; each Load replaces it with a new table.
		/// </summary>
		protected ConstructTable m_Constructs;
		/// <summary>
		/// Set once by the constructor and handed to every ConstructTable this manager opens.
		/// </summary>
		private readonly string m_ConstructNamespace;

		protected ConstructDataManager(string ConstructNamespace)
		{
			m_ConstructNamespace = ConstructNamespace;
		}

		public void LoadOleDbDataAdapter(string ConnectionString)
		{
			Load(DatabaseManager.CreateConnection(DataStoreType.OleDb, ConnectionString));
		}

		public void LoadSQLDataAdapter(string ConnectionString)
		{
			Load(DatabaseManager.CreateConnection(DataStoreType.SqlServer, ConnectionString));
		}

		public void LoadMySQLDataAdapter(string ConnectionString)
		{
			Load(DatabaseManager.CreateConnection(DataStoreType.MySql, ConnectionString));
		}

		public void LoadODPDataAdapter(string ConnectionString)
		{
			Load(DatabaseManager.CreateConnection(DataStoreType.Odp, ConnectionString));
		}

		protected void Load(DbConnection Connection)
		{
			m_Constructs = new ConstructTable(Connection, m_ConstructNamespace);
		}

		public void Flush()
		{
			m_Constructs.Close();
		}

		public TCollection GetAllConstructs(TConstructType Type)
		{
			// The empty string passes no extra condition beyond the Type filter added below.
			return GetConstructsWithWhereClause(Type, string.Empty);
		}

		public TCollection GetConstructsWithWhereClause(TConstructType Type, string WhereClause)
		{
			// Convert.ToInt32 turns the enum into its number, so rows match the Type column by
			// value.
			return Collect(m_Constructs.SelectWhere(WhereClause, "Type", Convert.ToInt32(Type)));
		}

		public TCollection GetAllItemPermissions()
		{
			// Uses the v11 ConstructType number whatever TConstructType is.
			return Collect(m_Constructs.Select("Type", (int)ConstructType.ItemPermissions));
		}

		public TCollection GetAllSystemPermissions()
		{
			return Collect(m_Constructs.Select("Type", (int)ConstructType.SystemPermissions));
		}

		protected static TCollection Collect(List<object> Constructs)
		{
			// Rows are added as plain objects; the ArrayList base does not check their type.
			TCollection Collection = new TCollection();
			Collection.AddRange(Constructs);
			return Collection;
		}
	}
}
