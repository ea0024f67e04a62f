/*
 * Data manager over AutoMate.Constructs.v8 records whose one query fetches a
 * ServerPropertiesConstruct by ID and Type; a null match comes back as null, because casting null
 * succeeds.
 */
using AutoMate.Constructs.v8;
using AutoMate.Utilities.Database;

namespace AutoMate.BPAServer.DataManager.v8
{
	public class BPAServerDataManager : ConstructDataManager<ConstructCollection, ConstructType>
	{
		private ServerType m_ServerType;

		public BPAServerDataManager(ServerType theServerType) : base(typeof(ObjectConstruct).Namespace)
		{
			m_ServerType = theServerType;
		}

		public ServerPropertiesConstruct GetServerProperties(string ID)
		{
			return (ServerPropertiesConstruct)m_Constructs.SelectOne("ID", ID, "Type", (int)ConstructType.ServerProperties);
		}
	}
}
