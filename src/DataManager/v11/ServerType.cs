/*
 * Enum whose single member, Hub, takes the default value 0.
 */
namespace AutoMate.BPAServer.DataManager.v11
{
	public enum ServerType
	{
		Hub
	}
}
