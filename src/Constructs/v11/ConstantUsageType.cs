/*
 * Two usage kinds for a constant, stored as 0 and 1.
 */
namespace AutoMate.Constructs.v11
{
	public enum ConstantUsageType
	{
		Constant = 0,
		SqlConnection = 1
	}
}
