/*
 * Lists the data store kinds, numbered 0 through 5.
 */
namespace AutoMate.Constructs.v11
{
	public enum DataStoreType
	{
		SqlServer = 0,
		MySql = 1,
		Odp = 2,
		OleDb = 3,
		Jet4 = 4,
		VistaDB = 5
	}
}
