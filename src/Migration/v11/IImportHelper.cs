/*
 * Declares the services an import calls back into: finding a root folder, choosing a name that is
 * unique within a folder for a given construct type, permission checks, and building composite
 * task and workflow properties from a prototype.
 */
using AutoMate.Constructs.v11;

namespace AutoMate.BPAServer.Migration.v11
{
    public interface IImportHelper
    {
        string FindRootFolderID(string FolderParentID);
        string FindLocallyUniqueName(string FolderID, string ConstructName, ConstructType ConstructType);
        bool ValidateOperation(ObjectConstruct Construct, string UserID, ItemPermissionType Operation);
        TaskPropertiesConstruct GetCompositeTaskProperties(string TaskID, string AgentID, string WorkflowID, string ServerID, TaskPropertiesConstruct Prototype);
        WorkflowPropertiesConstruct GetCompositeWorkflowProperties(string WorkflowID, string ServerID, WorkflowPropertiesConstruct Prototype);
    }
}
