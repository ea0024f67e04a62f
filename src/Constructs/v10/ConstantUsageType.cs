/*
 * Codes that tell plain constants from SQL connection constants.
 */
namespace AutoMate.Constructs.v10
{
	public enum ConstantUsageType
	{
		Constant = 0,
		SqlConnection = 1
	}
}
