using AutoMate.Constructs.v8;
using AutoMate.Utilities.Database;

namespace AutoMate.BPAServer.DataManager.v8
{
	public class BPAServerDataManager : ConstructDataManager<ConstructCollection>
	{
		private ServerType m_ServerType;

		public BPAServerDataManager(ServerType theServerType) : base(typeof(ObjectConstruct).Namespace)
		{
			m_ServerType = theServerType;
		}

		public ConstructCollection GetAllConstructs(ConstructType Type)
		{
			return SelectByType((int)Type);
		}

		public ConstructCollection GetConstructsWithWhereClause(ConstructType Type, string WhereClause)
		{
			return SelectByType((int)Type, WhereClause);
		}

		public ConstructCollection GetAllItemPermissions()
		{
			return GetAllConstructs(ConstructType.ItemPermissions);
		}

		public ConstructCollection GetAllSystemPermissions()
		{
			return GetAllConstructs(ConstructType.SystemPermissions);
		}

		public ServerPropertiesConstruct GetServerProperties(string ID)
		{
			return (ServerPropertiesConstruct)m_Constructs.SelectOne("ID", ID, "Type", (int)ConstructType.ServerProperties);
		}
	}
}
