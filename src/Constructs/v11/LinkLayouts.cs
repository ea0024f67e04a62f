/*
 * Two link drawing styles: straight lines or right-angle lines.
 */
namespace AutoMate.Constructs.v11
{
	public enum LinkLayouts
	{
		StraightLines = 0,
		RightAngleLines = 1
	}
}
