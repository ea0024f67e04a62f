/*
 * Kinds of import conflict, from none (0) through failed access evaluation (6).
 */
namespace AutoMate.Constructs.v11
{
	public enum ImportConflictType
	{
		NoConflict = 0,
		ImportIDConflict = 1,
		ImportNameConflict = 2,
		ImportDuplicateNameAndIDConflict = 3,
		ImportRecycledConflict = 4,
		ImportDuplicateNameAndRecycledConflict = 5,
		ObjectAccessEvaluationFailed = 6
	}
}
