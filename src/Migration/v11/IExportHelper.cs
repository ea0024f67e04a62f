/*
 * Declares the lookups an export relies on: permission checks on an object for a user, finding a
 * root folder, and listing a folder's contents.
 */
using System.Collections.Generic;

using AutoMate.Constructs.v11;

namespace AutoMate.BPAServer.Migration.v11
{
    public interface IExportHelper
    {
        bool ValidateOperation(ObjectConstruct Construct, string UserID, ItemPermissionType Operation);
        string FindRootFolderID(string FolderParentID);
        List<AutomationObjectInfoConstruct> GetObjectInfosOfFolderContents(string FolderID);
    }
}
