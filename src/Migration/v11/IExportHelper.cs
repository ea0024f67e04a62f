using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.Xsl;

using AutoMate.Utilities;
using AutoMate.Constructs.v11;
using AutoMate.BPAServer.DataManager.v11;

namespace AutoMate.BPAServer.Migration.v11
{
    public interface IExportHelper
    {
        bool ValidateOperation(ObjectConstruct Construct, string UserID, ItemPermissionType Operation);
        string FindRootFolderID(string FolderParentID);
        List<AutomationObjectInfoConstruct> GetObjectInfosOfFolderContents(string FolderID);
    }
}
