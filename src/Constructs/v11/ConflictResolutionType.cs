/*
 * Lists ways to settle an import conflict, each for one item or all remaining ones.
 */
namespace AutoMate.Constructs.v11
{
	public enum ConflictResolutionType
	{
		DontImport = 0,
		DontImportRemainingConflicts = 1,
		ReplaceConflict = 2,
		ReplaceAllRemainingConflicts = 3,
		RenameConflictingItem = 4,
		RenameAllRemainingConflictingItems = 5
	}
}
