/*
 * Data manager over AutoMate.Constructs.v7 records built on the generic ConstructDataManager base.
 * A VistaDB connection is loaded first, queries then read m_Constructs, and unloading flushes and
 * drops it.
 */
using AutoMate.Constructs.v7;
using AutoMate.Utilities.Database;

namespace AutoMate.BPAServer.DataManager.v7
{
	public class BPAServerDataManager : ConstructDataManager<ConstructCollection, ConstructType>
	{
		private ServerType m_ServerType;

		/// <summary>
		/// The base receives the namespace name of the construct types, here
		/// AutoMate.Constructs.v7.
		/// </summary>
		public BPAServerDataManager(ServerType theServerType) : base(typeof(ObjectConstruct).Namespace)
		{
			m_ServerType = theServerType;
		}

		public void LoadVistaDbDataAdapter(string ConnectionString)
		{
			Load(new VistaDB.Provider.VistaDBConnection(ConnectionString));
		}

		public void UnloadDataAdapter()
		{
			Flush();
			// Flush runs before the field is cleared. Afterwards any method here that reads
			// m_Constructs throws NullReferenceException until the field is set again.
			m_Constructs = null;
		}

		public BPASystemConstruct GetBPASystemConstruct()
		{
			BPASystemConstruct SystemConstruct = new BPASystemConstruct();
			SystemConstruct.SchemaVersion = m_Constructs.GetSchemaVersion();
			return SystemConstruct;
		}

		public string GetSteps(string TaskID)
		{
			TaskConstruct Task = (TaskConstruct)m_Constructs.SelectOne("ID", TaskID, "Type", (int)ConstructType.Task);
			// A missing task gives an empty string, not null.
			return Task == null ? string.Empty : Task.AML;
		}
	}
}
