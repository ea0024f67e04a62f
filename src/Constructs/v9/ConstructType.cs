/*
 * Construct kinds with explicit numbers, some of them skipped. Code converts them to int and casts
 * them to other namespaces' enums by number, so renumbering a member changes how existing values
 * read; Undefined, 0, means no source-type filter in exclusion lookups.
 */
namespace AutoMate.Constructs.v9
{
	public enum ConstructType
	{
		Undefined = 0,
		Folder = 2,
		Workflow = 3,
		Task = 4,
		Condition = 5,
		Process = 6,
		Agent = 7,
		AgentGroup = 8,
		User = 9,
		UserGroup = 10,
		WorkFlowItem = 11,
		WorkFlowLink = 12,
		TaskProperties = 16,
		WorkflowProperties = 17,
		WorkflowItemProperties = 18,
		ProcessProperties = 20,
		ServerProperties = 21,
		ItemPermissions = 22,
		SystemPermissions = 23,
		ExclusionPeriod = 25,
		GeneralEvent = 26,
		ExecutionEvent = 27,
		Constant = 29
	}
}
