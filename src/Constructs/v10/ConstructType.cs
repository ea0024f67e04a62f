/*
 * Numeric codes for each kind of stored construct. Values are written out, with gaps at 19, 30 and
 * 31, so each member keeps its number if members are added or reordered.
 */
namespace AutoMate.Constructs.v10
{
	public enum ConstructType
	{
		Undefined = 0,
		Root = 1,
		Folder = 2,
		Workflow = 3,
		Task = 4,
		Trigger = 5,
		Process = 6,
		Agent = 7,
		AgentGroup = 8,
		User = 9,
		UserGroup = 10,
		WorkFlowItem = 11,
		WorkFlowLink = 12,
		WorkFlowWait = 13,
		WorkFlowCondition = 14,
		Variable = 15,
		TaskProperties = 16,
		WorkflowProperties = 17,
		WorkflowItemProperties = 18,
		ProcessProperties = 20,
		ServerProperties = 21,
		ItemPermissions = 22,
		SystemPermissions = 23,
		ApiPermissions = 24,
		ExclusionPeriod = 25,
		GeneralEvent = 26,
		ExecutionEvent = 27,
		Instance = 28,
		Constant = 29,
		Snapshot = 32
	}
}
