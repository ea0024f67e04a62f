/*
 * Data manager over AutoMate.Constructs.v9 records. It fetches server properties by ID and lists
 * the exclusion periods for a construct, optionally narrowed to one source type.
 */
using System.Collections.Generic;

using AutoMate.Constructs.v9;
using AutoMate.Utilities.Database;

namespace AutoMate.BPAServer.DataManager.v9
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

		public ConstructCollection GetAllItemExclusionsForItem(string ConstructID, ConstructType SourceType)
		{
			List<object> Exclusions = m_Constructs.Select("Type", (int)ConstructType.ExclusionPeriod, "ConstructID LIKE", ConstructID);
			// Undefined means no narrowing. Any other value keeps only exclusions with that
			// SourceType; for example, Workflow removes those whose SourceType is Task. An element
			// that is not an ExclusionPeriod makes the cast throw.
			if (SourceType != ConstructType.Undefined)
				Exclusions.RemoveAll(x => ((ExclusionPeriod)x).SourceType != SourceType);
			return Collect(Exclusions);
		}
	}
}
