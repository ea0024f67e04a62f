/*
 * Enum with the single member Hub (value 0), the type this namespace's BPAServerDataManager
 * constructor takes and stores.
 */
namespace AutoMate.BPAServer.DataManager.v7
{
	public enum ServerType
	{
		Hub
	}
}
