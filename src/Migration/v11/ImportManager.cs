/*
 * Imports exported packages of folders, tasks, triggers, processes and workflows into the data
 * store, falling back to the v10 package format when the current format does not parse.
 * ImportPackages runs in one of two modes, chosen by whether the request carries conflicts. With
 * none, it only detects a conflict for each object and returns the list. With some, it writes each
 * object using the resolution chosen for it. Objects go in the fixed order folders, tasks,
 * triggers, processes, workflows, so the shared old-to-new ID map is complete before workflow
 * items are remapped. The data manager and import helper must be set first; helper-backed calls
 * throw NotSupportedException without it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using AutoMate.BPAServer.DataManager.v11;

using AutoMate.Constructs;
using AutoMate.Constructs.v11;

namespace AutoMate.BPAServer.Migration.v11
{
    /// <summary>
    /// Holds no import state between calls except the injected data manager, the helper and the
    /// event subscribers; every map used during an import is local to one ImportPackages call.
    /// </summary>
    public class ImportManager
    {
        /// <summary>
        /// Raised right after a construct's own record is written, with the importing user ID and
        /// the SessionID that ImportPackages passes on as the connection ID. Permissions and
        /// exclusion periods of that construct are written after the event fires, so handlers do
        /// not see them yet.
        /// </summary>
        public delegate void OnConstructImportedEvent(AutomationConstruct theConstruct, string UserID, string ConnectionID);
        public event OnConstructImportedEvent OnConstructImported = null;

        /// <summary>
        /// Raised once per workflow, only after the workflow, its properties, permissions,
        /// exclusions and item properties have all been written. It is never raised for folders,
        /// tasks, triggers or processes.
        /// </summary>
        public delegate void OnWorkflowModifiedEvent(WorkFlowConstruct ModifiedWorkflow);
        public event OnWorkflowModifiedEvent OnWorkflowModified = null;

        /// <summary>
        /// Store used for every read, create, update and delete. It has no getter and is never
        /// null-checked, so it must be assigned before ImportPackages; otherwise credential
        /// lookups, conflict detection and the import methods fail inside their own exception
        /// handling.
        /// </summary>
        protected IBPAServerDataManager m_DataManager = null;
        public IBPAServerDataManager DataManager
        {
            set
            {
                m_DataManager = value;
            }
        }

        /// <summary>
        /// Supplies root-folder lookup, unique naming, permission checks and composite property
        /// reads; each private wrapper below throws NotSupportedException when it is unset.
        /// </summary>
        protected IImportHelper m_ImportHelper = null;
        public IImportHelper ImportHelper
        {
            set
            {
                m_ImportHelper = value;
            }
        }

        /// <summary>
        /// ImportPackages reaches this through DetermineParentID outside any try block, so a
        /// missing helper surfaces as an exception thrown out of ImportPackages itself rather than
        /// as an error response.
        /// </summary>
        private string FindRootFolderID(string FolderParentID)
        {
            string rootFolderID;
            if (m_ImportHelper != null)
            {
                rootFolderID = m_ImportHelper.FindRootFolderID(FolderParentID);
            }
            else
            {
                throw new NotSupportedException();
            }

            return rootFolderID;
        }

        // the property is called FIND, for historical reasons, but really it always finds a
        //  unique name, otherwise it returns the construct name passed as argument
        private string FindLocallyUniqueName(string FolderID, string ConstructName, ConstructType ConstructType)
        {
            // Inside the conflict detectors a NotSupportedException from here is caught and
            // reported as ObjectAccessEvaluationFailed. Inside the import methods it makes the
            // import return false, which ImportPackages reports with the generic error text.
            string result;
            if (m_ImportHelper != null)
            {
                result = m_ImportHelper.FindLocallyUniqueName(FolderID, ConstructName, ConstructType);
            }
            else
            {
                throw new NotSupportedException();
            }

            return result;
        }

        /// <summary>
        /// Called with CreateObjects before each object is written; a false result is reported as a
        /// rights error and stops the whole request at that object. Restore calls skip it for
        /// tasks, triggers, processes and workflows, but folders are always checked because
        /// ImportFolder takes no restore flag.
        /// </summary>
        private bool ValidateOperation(ObjectConstruct Construct, string UserID, ItemPermissionType Operation)
        {
            bool permitted;
            if (m_ImportHelper != null)
            {
                permitted = m_ImportHelper.ValidateOperation(Construct, UserID, Operation);
            }
            else
            {
                throw new NotSupportedException();
            }

            return permitted;
        }

        /// <summary>
        /// The replace paths call this with only the existing construct's ID and null for every
        /// other argument, then delete whatever properties record comes back; a null result means
        /// nothing is deleted.
        /// </summary>
        private TaskPropertiesConstruct GetCompositeTaskProperties(string TaskID, string AgentID, string WorkflowID, string ServerID, TaskPropertiesConstruct Prototype)
        {
            TaskPropertiesConstruct composite;
            if (m_ImportHelper != null)
            {
                composite = m_ImportHelper.GetCompositeTaskProperties(TaskID, AgentID, WorkflowID, ServerID, Prototype);
            }
            else
            {
                throw new NotSupportedException();
            }

            return composite;
        }

        /// <summary>
        /// Called the same way by the workflow replace path, with only the existing workflow ID,
        /// and its result is deleted when not null.
        /// </summary>
        private WorkflowPropertiesConstruct GetCompositeWorkflowProperties(string WorkflowID, string ServerID, WorkflowPropertiesConstruct Prototype)
        {
            WorkflowPropertiesConstruct composite;
            if (m_ImportHelper != null)
            {
                composite = m_ImportHelper.GetCompositeWorkflowProperties(WorkflowID, ServerID, Prototype);
            }
            else
            {
                throw new NotSupportedException();
            }

            return composite;
        }

        /// <summary>
        /// Chooses the folder an imported construct is written under. A construct whose parent is
        /// one of the package's own folders keeps that parent. Otherwise the type decides: a folder
        /// goes to TargetFolderID when its subtree holds no other constructs, and any other type
        /// goes to TargetFolderID only when the target sits under that type's fixed root ID, else
        /// to that fixed root ID itself.
        /// </summary>
        private string DetermineParentID(AutomationConstruct theConstruct, PackageConstruct1100 thePackage, string TargetFolderID)
        {
            // Computed up front for every construct, so the helper is needed even when the
            // construct's parent turns out to be inside the package and the root is never
            // compared.
            string rootFolderID = FindRootFolderID(TargetFolderID);

            // CrawlType starts as the construct's own type. For a folder it is replaced by the
            // type of the first non-folder content found below it, so a folder is placed by what
            // it contains. Example: a folder holding only workflows, imported into a folder under
            // the task root, is placed in the fixed workflow root.
            ConstructType CrawlType = theConstruct.Type;
            if (CrawlType == ConstructType.Folder)
            {
                // Generate a list of objects that are not FolderConstructs
                ArrayList constructs = new ArrayList();
                constructs.AddRange(thePackage.WorkFlows);
                constructs.AddRange(thePackage.Tasks);
                constructs.AddRange(thePackage.Triggers);
                constructs.AddRange(thePackage.Processes);

                // Depth-first walk of the package's folder tree starting at this folder. Folders
                // never appear in the constructs list, so they can only be reached by being pushed
                // as subfolders.
                Stack<FolderConstruct> LocalStack = new Stack<FolderConstruct>();
                LocalStack.Push((FolderConstruct)theConstruct);

                while (LocalStack.Count() > 0)
                {
                    FolderConstruct FC = LocalStack.Pop();
                    foreach (AutomationConstruct construct in constructs)
                    {
                        // Only direct children of the folder just popped are tested here; deeper
                        // contents are reached when their own subfolders are popped later.
                        if (construct.ParentID == FC.ID)
                        {
                            // Used to determine if there was a construct that is not
                            // a FolderConstruct that contains the folders contents
                            // as in a WorkFlowConstruct rather than a TaskConstruct
                            CrawlType = construct.Type;
                            break;
                        }
                    }

                    // As soon as a content type is known the walk ends. A folder subtree with no
                    // non-folder constructs anywhere leaves CrawlType as Folder once the stack
                    // empties.
                    if (CrawlType != ConstructType.Folder)
                    {
                        // Root of folder hierarchy was found, so exit
                        break;
                    }

                    // Subfolders are pushed only when the current folder held no other construct,
                    // because a found type has already broken out of the loop above.
                    foreach (FolderConstruct subFolder in thePackage.Folders)
                    {
                        if (subFolder.ParentID == FC.ID) LocalStack.Push(subFolder);
                    }
                }
            }

            // A parent that is one of the package's folders is kept as is, because ImportFolder
            // never gives a folder a new ID, so that folder is written with the same ID.
            foreach (FolderConstruct folder in thePackage.Folders)
            {
                // If the folder name is the same as the construct ParentID,
                // return the ParentID so the construct is directly imported into
                // the folder with the same name as its Parent Folder when importing
                if (theConstruct.ParentID == folder.ID)
                {
                    return theConstruct.ParentID;
                }
            }

            // Reached only when the parent lies outside the package. A folder with no non-folder
            // contents goes straight into the selected folder; a type other than the four handled
            // below falls through to an empty string.
            if (CrawlType == ConstructType.Folder)
            {
                return TargetFolderID;
            }
            else
            {
                // When the selected folder already lies under the root fixed for this type, the
                // construct goes into the selected folder itself. Example: a trigger imported into
                // a folder whose FindRootFolderID result equals the trigger root stays in that
                // folder, while a trigger imported under the task root goes to the trigger root
                // instead.
                if (CrawlType == ConstructType.Workflow && rootFolderID == "{589D12C2-1282-4466-B7E3-FE547509AF31}")
                    return TargetFolderID;
                if (CrawlType == ConstructType.Task && rootFolderID == "{E893A7FD-2758-4315-9181-93F8728332E5}")
                    return TargetFolderID;
                if (CrawlType == ConstructType.Trigger && rootFolderID == "{5B00CA35-3EFB-41ea-95C0-D8B50B9BFA9F}")
                    return TargetFolderID;
                if (CrawlType == ConstructType.Process && rootFolderID == "{8E19BEB0-9625-4810-AF6E-5EAD7069E83C}")
                    return TargetFolderID;

                // Otherwise put top-level constructs in their default folder
                // instead of directly into the selected folder
                if (CrawlType == ConstructType.Workflow)
                    return "{589D12C2-1282-4466-B7E3-FE547509AF31}";
                else if (CrawlType == ConstructType.Task)
                    return "{E893A7FD-2758-4315-9181-93F8728332E5}";
                else if (CrawlType == ConstructType.Trigger)
                    return "{5B00CA35-3EFB-41ea-95C0-D8B50B9BFA9F}";
                else if (CrawlType == ConstructType.Process)
                    return "{8E19BEB0-9625-4810-AF6E-5EAD7069E83C}";
                else
                    return String.Empty;
            }
        }

        /// <summary>
        /// Returns the IDs of enabled user groups whose member list contains the user ID exactly; a
        /// null collection from the store yields an empty list. The list is rebuilt on every call,
        /// and GetAllowedCredentials calls this once for each task in the import pass.
        /// </summary>
        private List<string> GetUserGroupIDs(string currentUserID)
        {
            List<string> userGroups = new List<string>();
            ConstructCollection cc = m_DataManager.GetAllConstructs(ConstructType.UserGroup);
            if (cc != null)
            {
                for (int ii = 0; ii < cc.Count; ii++)
                {
                    UserGroupConstruct ugc = (UserGroupConstruct)cc[ii];
                    if (ugc.Enabled && ugc.UserIDs.Any(x => x == currentUserID))
                    {
                        userGroups.Add(ugc.ID);
                    }
                }
            }

            return userGroups;
        }

        /// <summary>
        /// Splits the comma-separated allowed-users string and reports whether any entry equals one
        /// of the user's group IDs. Entries are compared exactly as split, so surrounding spaces
        /// stop a match. Example: "g1,g2" with groups [g2] returns true on the second entry, while
        /// "g1, g2" does not match g2.
        /// </summary>
        private bool UserGroupIsAllowed(string allowedUsers, List<string> userGroups)
        {
            string[] usersAllowed = allowedUsers.Split(',');
            for (int ii = 0; ii < usersAllowed.Length; ii++)
            {
                if (userGroups.Any(x => x == usersAllowed[ii]))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Collects the names of credentials the user may use. One fixed user ID gets every
        /// credential; any other user gets those whose AllowedUsers text contains a fixed ID,
        /// contains the user ID, or lists one of the user's enabled groups. Any exception ends the
        /// scan, and the names gathered so far are returned.
        /// </summary>
        private List<string> GetAllowedCredentials(string currentUserID)
        {
            List <string> allowedCredentialNames = new List<string>();
            try
            {
                ConstructCollection cc = m_DataManager.GetAllCredentialConstructs();
                List<string> userGroups = GetUserGroupIDs(currentUserID);
                
                for (int ii = 0; ii < cc.Count; ii++)
                {
                    CredentialConstruct theConstruct = (CredentialConstruct)cc[ii];

                    // The user-ID test uses string Contains on the whole AllowedUsers text rather
                    // than on the split entries used for groups, so any substring match counts.
                    if ((currentUserID == "{6AD627E8-373B-4104-81B7-9670A9D2F430}") ||
                        (theConstruct.AllowedUsers.Contains("{CF0A8EFD-08A7-47b1-9A2A-335B743D284A}")) ||
                        (theConstruct.AllowedUsers.Contains(currentUserID)) ||
                        UserGroupIsAllowed(theConstruct.AllowedUsers, userGroups))
                    {
                        allowedCredentialNames.Add(theConstruct.Name);
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return allowedCredentialNames;
        }

        /// <summary>
        /// Handles each package XML in turn, first merging its permissions into a request-wide map
        /// by construct ID. A package that does not parse, an access-evaluation failure or a failed
        /// import returns at once with ResponseResult false, and records already written stay in
        /// place. RestoreCall is passed down to the non-folder paths, where it skips recycle-bin
        /// checks, rights checks and permission rewrites.
        /// </summary>
        public ImportPackagesResponse ImportPackages(ImportPackagesRequest Request, string CurrentUserID, string SessionID, bool RestoreCall = false)
        {
            ImportPackagesResponse theResponse = new ImportPackagesResponse();

            string UserID = CurrentUserID;
            string FolderID = Request.FolderID;

            // Resolutions sent back by the caller, keyed by imported object ID. NoConflict entries
            // are dropped, so those objects import with a null conflict and are plainly created. A
            // repeated ID makes Add throw out of ImportPackages.
            Dictionary<string, ImportConflict> ImportConflictHashtable = new Dictionary<string, ImportConflict>();
            foreach (ImportConflict theImportConflict in Request.ImportConflicts)
                if (theImportConflict != null)
                    if (theImportConflict.ConflictType != ImportConflictType.NoConflict)
                        ImportConflictHashtable.Add(theImportConflict.ImportedObjectInfo.ID, theImportConflict);

            // Grows across the whole request, so a construct sees the permissions from its own
            // package and from any earlier package in the same request.
            Dictionary<string, List<ItemPermissionsConstruct>> AllItemPermissions = new Dictionary<string, List<ItemPermissionsConstruct>>();
            List<string> NamesOfObjectsNotImported = new List<string>();
            // Maps the IDs of objects given new IDs by a rename-all resolution to those new IDs.
            // It is shared by every package and type, so workflow items can be pointed at
            // re-identified tasks, triggers and processes imported earlier in the request.
            Dictionary<string, string> OldIDToNewID = new Dictionary<string, string>();

            foreach (string ExportedPackageXml in Request.PackagesXml)
            {
                // Null here means neither the current nor the v10 format parsed, which ends the
                // request with the generic error text.
                PackageConstruct1100 thePackage = ConvertXmlToPackage(ExportedPackageXml);
                
                if (thePackage != null)
                {
                    
                    foreach (ItemPermissionsConstruct theItemPermissions in thePackage.ItemPermissions)
                    {
                        if (AllItemPermissions.ContainsKey(theItemPermissions.ConstructID))
                        {
                            List<ItemPermissionsConstruct> permissions = AllItemPermissions[theItemPermissions.ConstructID];
                            permissions.Add(theItemPermissions);
                        }
                        else
                        {
                            List<ItemPermissionsConstruct> permissions = new List<ItemPermissionsConstruct>();
                            permissions.Add(theItemPermissions);
                            AllItemPermissions.Add(theItemPermissions.ConstructID, permissions);
                        }
                    }

                    // An empty conflict list selects the detection pass. Each detector returns a
                    // conflict object for every construct, NoConflict included, so a package
                    // holding any objects yields a non-empty list that the caller can send back
                    // with resolutions to run the import pass.
                    if (Request.ImportConflicts.Count == 0)
                    {
                        foreach (FolderConstruct theFolder in thePackage.Folders)
                        {
                            // For folders, detection uses the same parent computation as the
                            // import pass, so name clashes are checked in the folder the folder
                            // will actually be written under.
                            string ParentFolderID = DetermineParentID(theFolder, thePackage, FolderID);
                            ImportConflict theImportConflict = DetectFolderImportConflict(theFolder, ParentFolderID);
                            if (theImportConflict != null)
                            {
                                // An access-evaluation failure aborts the whole request. Conflicts
                                // collected before it remain in the response object, but
                                // ResponseResult is false.
                                if (theImportConflict.ConflictType == ImportConflictType.ObjectAccessEvaluationFailed)
                                {
                                    theResponse.ResponseErrorText = AutoMate.BPAServer.Migration.v11.Properties.Resources.ThereWasAnErrorDuringTheImport;
                                    theResponse.ResponseResult = false;
                                    return theResponse;
                                }
                                theResponse.ImportConflicts.Add(theImportConflict);
                            }
                        }
                    }
                    else
                    {
                        // Import pass: each folder is matched to its caller-chosen resolution by
                        // package ID. A folder missing from the resolutions, or sent back as
                        // NoConflict, gets a null conflict and is created as a new record.
                        foreach (FolderConstruct theFolder in thePackage.Folders)
                        {
                            List<ItemPermissionsConstruct> TheItemPermissions = null;
                            if (AllItemPermissions.ContainsKey(theFolder.ID))
                                TheItemPermissions = AllItemPermissions[theFolder.ID];

                            ImportConflict theImportConflict = null;
                            if (ImportConflictHashtable.ContainsKey(theFolder.ID))
                                theImportConflict = ImportConflictHashtable[theFolder.ID];

                            bool ImportFolderResult = false;
                            string ErrorMessage = string.Empty;
                            string ParentFolderID = DetermineParentID(theFolder, thePackage, FolderID);

                            // Folders of a package are written before any of its tasks, triggers,
                            // processes or workflows. The first failure stops everything, using
                            // the rights message when ImportFolder set one and the generic text
                            // otherwise.
                            ImportFolderResult = this.ImportFolder(theFolder, TheItemPermissions, theImportConflict, thePackage.Type, ParentFolderID, UserID, SessionID, ref NamesOfObjectsNotImported, ref ErrorMessage, ref OldIDToNewID);
                            if (!ImportFolderResult)
                            {
                                if (ErrorMessage != string.Empty)
                                    theResponse.ResponseErrorText = ErrorMessage;
                                else
                                    theResponse.ResponseErrorText = AutoMate.BPAServer.Migration.v11.Properties.Resources.ThereWasAnErrorDuringTheImport;

                                theResponse.ResponseResult = false;
                                return theResponse;
                            }
                        }
                    }

                    string defaultTaskFolderID = "{E893A7FD-2758-4315-9181-93F8728332E5}";
                    if (Request.FolderContentsType == ConstructType.Task)
                        defaultTaskFolderID = FolderID;

                    if (Request.ImportConflicts.Count == 0)
                    {
                        foreach (TaskConstruct theTask in thePackage.Tasks)
                        {
                            string ParentFolderID = DetermineParentID(theTask, thePackage, FolderID);

                            // RestoreCall makes the task detector skip the recycle-bin lookup, so
                            // only live tasks and same-named siblings count as conflicts.
                            ImportConflict theImportConflict = DetectTaskImportConflict(theTask, ParentFolderID, RestoreCall);
                            if (theImportConflict != null)
                            {
                                if (theImportConflict.ConflictType == ImportConflictType.ObjectAccessEvaluationFailed)
                                {
                                    theResponse.ResponseErrorText = AutoMate.BPAServer.Migration.v11.Properties.Resources.ThereWasAnErrorDuringTheImport;
                                    theResponse.ResponseResult = false;
                                    return theResponse;
                                }
                                theResponse.ImportConflicts.Add(theImportConflict);
                            }
                        }
                    }
                    else
                    {
                        // Task properties keyed by the task they belong to; when two records share
                        // a parent, only the first one is kept.
                        Dictionary<string, TaskPropertiesConstruct> TaskPropertiesHashtable = new Dictionary<string, TaskPropertiesConstruct>();
                        foreach (TaskPropertiesConstruct taskProperties in thePackage.TaskProperties)
                            if (!TaskPropertiesHashtable.ContainsKey(taskProperties.ParentID))
                                TaskPropertiesHashtable.Add(taskProperties.ParentID, taskProperties);

                        foreach (TaskConstruct theTask in thePackage.Tasks)
                        {
                            string ParentFolderID = DetermineParentID(theTask, thePackage, FolderID);

                            TaskPropertiesConstruct theTaskProperties = null;
                            if (TaskPropertiesHashtable.ContainsKey(theTask.ID))
                                theTaskProperties = TaskPropertiesHashtable[theTask.ID];

                            List<ItemPermissionsConstruct> TheItemPermissions = null;
                            if (AllItemPermissions.ContainsKey(theTask.ID))
                                TheItemPermissions = AllItemPermissions[theTask.ID];


                            ImportConflict theImportConflict = null;
                            if (ImportConflictHashtable.ContainsKey(theTask.ID))
                                theImportConflict = ImportConflictHashtable[theTask.ID];

                            // The allowed credential names are re-read for every task.
                            // SanitizeText may rewrite the task's AML through the ref argument,
                            // and the rewritten AML is what ImportTask later stores as steps.
                            List<string> allowedCredentials = GetAllowedCredentials(CurrentUserID);
                            string sanitizedText = theTask.AML;
                            int numSanitized = CredentialConstruct.SanitizeText(ref sanitizedText, allowedCredentials);
                            theTask.AML = sanitizedText;
                            // A positive result adds the task's name, joined with a comma and a
                            // space. Example: tasks named A then B both sanitized leave
                            // SanitizedTasks as "A, B". The list is returned even when a later
                            // object fails the import.
                            if (numSanitized > 0)
                            {
                                if (!string.IsNullOrEmpty(theResponse.SanitizedTasks))
                                {
                                    theResponse.SanitizedTasks += ", ";
                                }
                                theResponse.SanitizedTasks += theTask.Name;
                            }

                            bool ImportTaskResult = false;
                            string ErrorMessage = string.Empty;

                            // RestoreCall lets ImportTask skip the rights check and permission
                            // handling and, on replace, keep the existing task's folder under a
                            // unique name.
                            ImportTaskResult = this.ImportTask(theTask, theTaskProperties, TheItemPermissions, theImportConflict, thePackage.Type, ParentFolderID, UserID, SessionID, ref NamesOfObjectsNotImported, ref ErrorMessage, ref OldIDToNewID, RestoreCall);
                            if (!ImportTaskResult)
                            {
                                if (ErrorMessage != string.Empty)
                                    theResponse.ResponseErrorText = ErrorMessage;
                                else
                                    theResponse.ResponseErrorText = AutoMate.BPAServer.Migration.v11.Properties.Resources.ThereWasAnErrorDuringTheImport;

                                theResponse.ResponseResult = false;
                                return theResponse;
                            }
                        }
                    }

                    string defaultTriggerFolderID = "{5B00CA35-3EFB-41ea-95C0-D8B50B9BFA9F}";
                    if (Request.FolderContentsType == ConstructType.Trigger)
                        defaultTriggerFolderID = FolderID;
                    
                    if (Request.ImportConflicts.Count == 0)
                    {
                        foreach (TriggerConstruct theTrigger in thePackage.Triggers)
                        {
                            string ParentFolderID = DetermineParentID(theTrigger, thePackage, FolderID);

                            // Triggers are detected and imported after tasks, so any rename-all
                            // task resolution has already recorded its ID change by this point.
                            ImportConflict theImportConflict = DetectTriggerImportConflict(theTrigger, ParentFolderID, RestoreCall);
                            if (theImportConflict != null)
                            {
                                if (theImportConflict.ConflictType == ImportConflictType.ObjectAccessEvaluationFailed)
                                {
                                    theResponse.ResponseErrorText = AutoMate.BPAServer.Migration.v11.Properties.Resources.ThereWasAnErrorDuringTheImport;
                                    theResponse.ResponseResult = false;
                                    return theResponse;
                                }
                                theResponse.ImportConflicts.Add(theImportConflict);
                            }
                        }
                    }
                    else
                    {
                        // The trigger import pass looks up no properties records; only the
                        // permissions and the resolution are found by the trigger's package ID.
                        foreach (TriggerConstruct theTrigger in thePackage.Triggers)
                        {
                            string ParentFolderID = DetermineParentID(theTrigger, thePackage, FolderID);

                            List<ItemPermissionsConstruct> TheItemPermissions = null;
                            if (AllItemPermissions.ContainsKey(theTrigger.ID))
                                TheItemPermissions = AllItemPermissions[theTrigger.ID];


                            ImportConflict theImportConflict = null;
                            if (ImportConflictHashtable.ContainsKey(theTrigger.ID))
                                theImportConflict = ImportConflictHashtable[theTrigger.ID];


                            bool ImportTriggerResult = false;
                            string ErrorMessage = string.Empty;

                            ImportTriggerResult = this.ImportTrigger(theTrigger, TheItemPermissions, theImportConflict, thePackage.Type, ParentFolderID, UserID, SessionID, ref NamesOfObjectsNotImported, ref ErrorMessage, ref OldIDToNewID, RestoreCall);
                            if (!ImportTriggerResult)
                            {
                                if (ErrorMessage != string.Empty)
                                    theResponse.ResponseErrorText = ErrorMessage;
                                else
                                    theResponse.ResponseErrorText = AutoMate.BPAServer.Migration.v11.Properties.Resources.ThereWasAnErrorDuringTheImport;

                                theResponse.ResponseResult = false;
                                return theResponse;
                            }
                        }
                    }

                    string defaultProcessFolderID = "{8E19BEB0-9625-4810-AF6E-5EAD7069E83C}";
                    if (Request.FolderContentsType == ConstructType.Process)
                        defaultProcessFolderID = FolderID;

                    if (Request.ImportConflicts.Count == 0)
                    {
                        foreach (ProcessConstruct theProcess in thePackage.Processes)
                        {
                            string ParentFolderID = DetermineParentID(theProcess, thePackage, FolderID);

                            // Process detection follows the same rules as triggers, with
                            // RestoreCall again skipping the recycle-bin lookup.
                            ImportConflict theImportConflict = DetectProcessImportConflict(theProcess, ParentFolderID, RestoreCall);
                            if (theImportConflict != null)
                            {
                                if (theImportConflict.ConflictType == ImportConflictType.ObjectAccessEvaluationFailed)
                                {
                                    theResponse.ResponseErrorText = AutoMate.BPAServer.Migration.v11.Properties.Resources.ThereWasAnErrorDuringTheImport;
                                    theResponse.ResponseResult = false;
                                    return theResponse;
                                }
                                theResponse.ImportConflicts.Add(theImportConflict);
                            }
                        }
                    }
                    else
                    {
                        // Processes, like triggers, carry no separate properties records; a
                        // failure here stops the request before any workflow of this package is
                        // reached.
                        foreach (ProcessConstruct theProcess in thePackage.Processes)
                        {
                            string ParentFolderID = DetermineParentID(theProcess, thePackage, FolderID);

                            List<ItemPermissionsConstruct> TheItemPermissions = null;
                            if (AllItemPermissions.ContainsKey(theProcess.ID))
                                TheItemPermissions = AllItemPermissions[theProcess.ID];


                            ImportConflict theImportConflict = null;
                            if (ImportConflictHashtable.ContainsKey(theProcess.ID))
                                theImportConflict = ImportConflictHashtable[theProcess.ID];


                            bool ImportProcessResult = false;
                            string ErrorMessage = string.Empty;

                            ImportProcessResult = this.ImportProcess(theProcess, TheItemPermissions, theImportConflict, thePackage.Type, ParentFolderID, UserID, SessionID, ref NamesOfObjectsNotImported, ref ErrorMessage, ref OldIDToNewID, RestoreCall);
                            if (!ImportProcessResult)
                            {
                                if (ErrorMessage != string.Empty)
                                    theResponse.ResponseErrorText = ErrorMessage;
                                else
                                    theResponse.ResponseErrorText = AutoMate.BPAServer.Migration.v11.Properties.Resources.ThereWasAnErrorDuringTheImport;

                                theResponse.ResponseResult = false;
                                return theResponse;
                            }
                        }
                    }

                    // Used only by the detection pass below: when the request says the selected
                    // folder holds workflows, a workflow that would land in the fixed workflow
                    // root is checked in the selected folder instead.
                    string defaultWorkflowFolderID = "{589D12C2-1282-4466-B7E3-FE547509AF31}";
                    if (Request.FolderContentsType == ConstructType.Workflow)
                    {
                        defaultWorkflowFolderID = FolderID;
                    }

                    if (Request.ImportConflicts.Count == 0)
                    {
                        foreach (WorkFlowConstruct theWorkflow in thePackage.WorkFlows)
                        {
                            string ParentFolderID = DetermineParentID(theWorkflow, thePackage, FolderID);

                            // Example: FolderContentsType Workflow with FolderID F. A workflow
                            // whose DetermineParentID result is the fixed workflow root has its
                            // name clashes and suggested name computed against F.
                            if (ParentFolderID == "{589D12C2-1282-4466-B7E3-FE547509AF31}")
                            {
                                ParentFolderID = defaultWorkflowFolderID;
                            }

                            ImportConflict theImportConflict = DetectWorkflowImportConflict(theWorkflow, ParentFolderID, RestoreCall);
                            if (theImportConflict != null)
                            {
                                if (theImportConflict.ConflictType == ImportConflictType.ObjectAccessEvaluationFailed)
                                {
                                    theResponse.ResponseErrorText = AutoMate.BPAServer.Migration.v11.Properties.Resources.ThereWasAnErrorDuringTheImport;
                                    theResponse.ResponseResult = false;
                                    return theResponse;
                                }
                                theResponse.ImportConflicts.Add(theImportConflict);
                            }
                        }
                    }
                    else
                    {
                        // Three lookups keyed by parent ID, the first entry winning on duplicates.
                        // Task properties can belong to a workflow as well, since the workflow's
                        // own ID is used as the key below.
                        Dictionary<string, WorkflowPropertiesConstruct> WorkflowPropertiesHashtable = new Dictionary<string, WorkflowPropertiesConstruct>();
                        foreach (WorkflowPropertiesConstruct workflowProperties in thePackage.WorkFlowProperties)
                            if (!WorkflowPropertiesHashtable.ContainsKey(workflowProperties.ParentID))
                                WorkflowPropertiesHashtable.Add(workflowProperties.ParentID, workflowProperties);

                        Dictionary<string, TaskPropertiesConstruct> TaskPropertiesHashtable = new Dictionary<string, TaskPropertiesConstruct>();
                        foreach (TaskPropertiesConstruct taskProperties in thePackage.TaskProperties)
                            if (!TaskPropertiesHashtable.ContainsKey(taskProperties.ParentID))
                                TaskPropertiesHashtable.Add(taskProperties.ParentID, taskProperties);

                        // Item properties keyed by the workflow item they belong to. The same
                        // dictionary instance is passed to every ImportWorkflow call of this
                        // package, and a rename-all there re-keys entries when items get new IDs.
                        Dictionary<string, WorkflowItemPropertiesConstruct> WorkflowItemPropertiesHashtable = new Dictionary<string, WorkflowItemPropertiesConstruct>();
                        foreach (WorkflowItemPropertiesConstruct workflowItemProperties in thePackage.WorkflowItemProperties)
                            if (!WorkflowItemPropertiesHashtable.ContainsKey(workflowItemProperties.ParentID))
                                WorkflowItemPropertiesHashtable.Add(workflowItemProperties.ParentID, workflowItemProperties);

                        foreach (WorkFlowConstruct theWorkflow in thePackage.WorkFlows)
                        {
                            string ParentFolderID = DetermineParentID(theWorkflow, thePackage, FolderID);

                            WorkflowPropertiesConstruct theWorkflowProperties = null;
                            if (WorkflowPropertiesHashtable.ContainsKey(theWorkflow.ID))
                                theWorkflowProperties = WorkflowPropertiesHashtable[theWorkflow.ID];

                            TaskPropertiesConstruct theTaskProperties = null;
                            if (TaskPropertiesHashtable.ContainsKey(theWorkflow.ID))
                                theTaskProperties = TaskPropertiesHashtable[theWorkflow.ID];

                            // An item-properties record whose parent is the workflow itself is
                            // passed separately; ImportWorkflow re-parents it to the workflow's
                            // final ID before creating it.
                            WorkflowItemPropertiesConstruct theWorkflowItemProperties = null;
                            if (WorkflowItemPropertiesHashtable.ContainsKey(theWorkflow.ID))
                                theWorkflowItemProperties = WorkflowItemPropertiesHashtable[theWorkflow.ID];

                            List<ItemPermissionsConstruct> TheItemPermissions = null;
                            if (AllItemPermissions.ContainsKey(theWorkflow.ID))
                                TheItemPermissions = AllItemPermissions[theWorkflow.ID];

                            ImportConflict theImportConflict = null;
                            if (ImportConflictHashtable.ContainsKey(theWorkflow.ID))
                                theImportConflict = ImportConflictHashtable[theWorkflow.ID];

                            bool ImportWorkflowResult = false;
                            string ErrorMessage = string.Empty;

                            // Workflows come last, so OldIDToNewID already holds every task,
                            // trigger and process re-identified in this and earlier packages when
                            // workflow items are remapped.
                            ImportWorkflowResult = this.ImportWorkflow(theWorkflow, theWorkflowProperties, theTaskProperties, theWorkflowItemProperties, TheItemPermissions, WorkflowItemPropertiesHashtable, theImportConflict, thePackage.Type, ParentFolderID, UserID, SessionID, ref NamesOfObjectsNotImported, ref ErrorMessage, ref OldIDToNewID, RestoreCall);
                            if (!ImportWorkflowResult)
                            {
                                if (ErrorMessage != string.Empty)
                                    theResponse.ResponseErrorText = ErrorMessage;
                                else
                                    theResponse.ResponseErrorText = AutoMate.BPAServer.Migration.v11.Properties.Resources.ThereWasAnErrorDuringTheImport;

                                theResponse.ResponseResult = false;
                                return theResponse;
                            }
                        }
                    }
                }
                else
                {
                    // A package that fails to parse ends the request even when earlier packages of
                    // the same request were already imported.
                    theResponse.ResponseErrorText = AutoMate.BPAServer.Migration.v11.Properties.Resources.ThereWasAnErrorDuringTheImport;
                    theResponse.ResponseResult = false;
                    return theResponse;
                }
            }

            // Reaching here means every package was processed; in the detection pass the response
            // carries the full conflict list.
            return theResponse;
        }

        /// <summary>
        /// Tries the current package format first; a deserialization exception or a failed cast
        /// leaves the result null and starts a v10 parse. Each v10 element is converted one by one
        /// through ConversionManager, and elements that convert to null are dropped rather than
        /// failing the package. Returns null only when both formats fail. The detectors also use
        /// this to read recycle-bin snapshots.
        /// </summary>
        public PackageConstruct1100 ConvertXmlToPackage(string ExportedPackageXml)
        {
            PackageConstruct1100 convertedPackage = null;
            try
            {
                PackageConstruct1100 attemptedPackage = new PackageConstruct1100();
                attemptedPackage = (PackageConstruct1100)attemptedPackage.DeserializeFromXml(ExportedPackageXml);
                convertedPackage = attemptedPackage;
            }
            catch (Exception ex)
            {
            
            }

            if (convertedPackage == null)
            {
                // A fresh v10 import manager is created on each fallback; any package it yields is
                // rebuilt list by list into a new current-format package.
                v10.ImportManager import10 = new v10.ImportManager();
                Constructs.v10.PackageConstruct1000 package1000 = import10.ConvertXmlToPackage(ExportedPackageXml);
                if (package1000 != null)
                {
                    PackageConstruct1100 package1100 = new PackageConstruct1100();
                    foreach (Constructs.v10.FolderConstruct folderConstruct in package1000.Folders)
                    {
                        FolderConstruct folder = ConversionManager.ConvertFolder1000ToFolder1100(folderConstruct);
                        if (folder != null)
                            package1100.Folders.Add(folder);
                    }
                    foreach (Constructs.v10.ItemPermissionsConstruct itemPermissionConstruct in package1000.ItemPermissions)
                    {
                        ItemPermissionsConstruct permission = ConversionManager.ConvertItemPermissions1000ToItemPermissions1100(itemPermissionConstruct);
                        if (permission != null)
                            package1100.ItemPermissions.Add(permission);
                    }
                    foreach (Constructs.v10.TaskPropertiesConstruct taskPropertiesConstruct in package1000.TaskProperties)
                    {
                        TaskPropertiesConstruct taskProperties = ConversionManager.ConvertTaskProperties1000ToTaskProperties1100(taskPropertiesConstruct);
                        if (taskProperties != null)
                            package1100.TaskProperties.Add(taskProperties);
                    }
                    foreach (Constructs.v10.TaskConstruct taskConstruct in package1000.Tasks)
                    {
                        TaskConstruct task = ConversionManager.ConvertTask1000ToTask1100(taskConstruct);
                        if (task != null)
                            package1100.Tasks.Add(task);
                    }
                    foreach (Constructs.v10.TriggerConstruct triggerConstruct in package1000.Triggers)
                    {
                        TriggerConstruct trigger = ConversionManager.ConvertTrigger1000ToTrigger1100(triggerConstruct);
                        if (trigger != null)
                            package1100.Triggers.Add(trigger);
                    }
                    foreach (Constructs.v10.WorkflowPropertiesConstruct workflowPropertiesConstruct in package1000.WorkFlowProperties)
                    {
                        WorkflowPropertiesConstruct workflowProperties = ConversionManager.ConvertWorkflowProperties1000ToWorkflowProperties1100(workflowPropertiesConstruct);
                        if (workflowProperties != null)
                            package1100.WorkFlowProperties.Add(workflowProperties);
                    }
                    foreach (Constructs.v10.WorkflowItemPropertiesConstruct workflowItemPropertiesConstruct in package1000.WorkflowItemProperties)
                    {
                        WorkflowItemPropertiesConstruct workflowItemProperties = ConversionManager.ConvertWorkflowItemProperties1000ToWorkflowItemProperties1100(workflowItemPropertiesConstruct);
                        if (workflowItemProperties != null)
                            package1100.WorkflowItemProperties.Add(workflowItemProperties);
                    }
                    foreach (Constructs.v10.WorkFlowConstruct workflowConstruct in package1000.WorkFlows)
                    {
                        WorkFlowConstruct workflow = ConversionManager.ConvertWorkflow1000ToWorkflow1100(workflowConstruct);
                        if (workflow != null)
                            package1100.WorkFlows.Add(workflow);
                    }
                    foreach (Constructs.v10.ProcessConstruct processConstruct in package1000.Processes)
                    {
                        ProcessConstruct process = ConversionManager.ConvertProcess1000ToProcess1100(processConstruct);
                        if (process != null)
                            package1100.Processes.Add(process);
                    }
                    convertedPackage = package1100;
                }
            }
            return convertedPackage;
        }

        /// <summary>
        /// Classifies one folder against the store. The same ID present gives ImportIDConflict,
        /// upgraded to ImportDuplicateNameAndIDConflict with a suggested name when the names match
        /// ignoring case. Otherwise a same-named folder under the target parent gives
        /// ImportNameConflict with a suggested name, and anything else gives NoConflict. Any
        /// exception, from the store or the helper, becomes ObjectAccessEvaluationFailed. Folders
        /// get no recycle-bin check.
        /// </summary>
        private ImportConflict DetectFolderImportConflict(FolderConstruct ImportingFolder, string ParentFolderID)
        {
            ImportConflict TheImportConflict = new ImportConflict();
            
            string parentFolderID = ParentFolderID;
            try
            {
                FolderConstruct ConflictingFolder = (FolderConstruct)m_DataManager.GetRecord(ImportingFolder.ID, ConstructType.Folder);
                if (ConflictingFolder != null)
                {
                    TheImportConflict.ConflictType = ImportConflictType.ImportIDConflict;
                    TheImportConflict.ImportedObjectInfo = new AutomationObjectInfoConstruct(ImportingFolder);
                    TheImportConflict.ExistingObjectInfo = new AutomationObjectInfoConstruct(ConflictingFolder);

                    // Both names are lowercased, so "Reports" and "reports" match. Unlike the
                    // other detectors, the folder type is upgraded without comparing the suggested
                    // name to the original.
                    if (ConflictingFolder.Name.ToLower() == ImportingFolder.Name.ToLower())
                    {
                        TheImportConflict.ConflictType = ImportConflictType.ImportDuplicateNameAndIDConflict;
                        TheImportConflict.NewName = FindLocallyUniqueName(ParentFolderID, ImportingFolder.Name, ImportingFolder.Type);
                    }
                    return TheImportConflict;
                }
                else
                {
                    // Only siblings under the computed parent are compared, and the first
                    // case-insensitive match wins.
                    ConstructCollection cc = m_DataManager.GetConstructsByParentID(ConstructType.Folder, parentFolderID);
                    for (int ii=0; ii < cc.Count; ii++)
                    {
                        FolderConstruct theConstruct = (FolderConstruct)cc[ii];
                        if (theConstruct.Name.ToLower() == ImportingFolder.Name.ToLower())
                        {
                            TheImportConflict.ConflictType = ImportConflictType.ImportNameConflict;
                            TheImportConflict.ImportedObjectInfo = new AutomationObjectInfoConstruct(ImportingFolder);
                            TheImportConflict.ExistingObjectInfo = new AutomationObjectInfoConstruct(theConstruct);
                            TheImportConflict.NewName = FindLocallyUniqueName(parentFolderID, ImportingFolder.Name, ImportingFolder.Type);
                            return TheImportConflict;
                        }
                    }
                    TheImportConflict.ConflictType = ImportConflictType.NoConflict;
                    return TheImportConflict;
                }
            }
            catch (Exception ex)
            {
                TheImportConflict.ConflictType = ImportConflictType.ObjectAccessEvaluationFailed;
                return TheImportConflict;
            }
        }

        /// <summary>
        /// Works like the folder detector, except that a task missing from the live store is also
        /// looked for in recycle-bin snapshots unless RestoreCall is set. ConflictType is preset to
        /// ImportIDConflict and survives only when a conflicting task is found; otherwise the name
        /// check below overwrites it.
        /// </summary>
        private ImportConflict DetectTaskImportConflict(TaskConstruct ImportingTask, string ParentFolderID, bool RestoreCall)
        {
            ImportConflict TheImportConflict = new ImportConflict();

            string parentFolderID = ParentFolderID;

            try
            {
                TaskConstruct ConflictingTask = (TaskConstruct)m_DataManager.GetRecord(ImportingTask.ID, ConstructType.Task);
                TheImportConflict.ConflictType = ImportConflictType.ImportIDConflict;

                if ((ConflictingTask == null) && (!RestoreCall))
                {
                    // Check recycle bin

                    List<SnapshotInfoConstruct> snapshotInfo = m_DataManager.GetConstructSnapshotInfos(ImportingTask.ID, "{D861132E-8459-4201-A487-7349CA0AAA80}");
                    // Only the first snapshot flagged RecycleBin is used. It is deserialized as a
                    // package, and its first task becomes the existing object with the recycled
                    // conflict type.
                    foreach (SnapshotInfoConstruct snapshot in snapshotInfo)
                    {
                        if ((snapshot != null) && (snapshot.RecycleBin))
                        {
                            SnapshotConstruct recycledConstruct = m_DataManager.GetSnapshot(snapshot.ID);
                            PackageConstruct1100 packageConstruct = ConvertXmlToPackage(recycledConstruct.Snapshot);
                            ConflictingTask = (TaskConstruct)packageConstruct.Tasks[0];
                            TheImportConflict.ConflictType = ImportConflictType.ImportRecycledConflict;
                            break;
                        }
                    }
                }

                if (ConflictingTask != null )
                {
                    TheImportConflict.ImportedObjectInfo = new AutomationObjectInfoConstruct(ImportingTask);
                    TheImportConflict.ExistingObjectInfo = new AutomationObjectInfoConstruct(ConflictingTask);

                    // When names match ignoring case, the helper's suggestion is stored, and the
                    // type is upgraded only if the suggestion differs from the original under a
                    // case-sensitive comparison. Example: existing "Sync" and incoming "sync" with
                    // the same ID; a changed suggestion gives ImportDuplicateNameAndIDConflict, an
                    // unchanged one leaves ImportIDConflict. Different names keep the ID or
                    // recycled type and set no NewName.
                    if (ConflictingTask.Name.ToLower() == ImportingTask.Name.ToLower())
                    {
                        TheImportConflict.NewName = FindLocallyUniqueName(parentFolderID, ImportingTask.Name, ImportingTask.Type);
                        if (TheImportConflict.NewName != ImportingTask.Name)
                        {
                            if (TheImportConflict.ConflictType == ImportConflictType.ImportIDConflict)
                                TheImportConflict.ConflictType = ImportConflictType.ImportDuplicateNameAndIDConflict;
                            else if (TheImportConflict.ConflictType == ImportConflictType.ImportRecycledConflict)
                                TheImportConflict.ConflictType = ImportConflictType.ImportDuplicateNameAndRecycledConflict;
                        }

                    }
                    return TheImportConflict;
                }
                else
                {
                    // With no ID match in the store or the recycle bin, this falls back to a
                    // case-insensitive name check among tasks under the computed parent.
                    ConstructCollection cc = m_DataManager.GetConstructsByParentID(ConstructType.Task, parentFolderID);
                    for (int ii=0; ii < cc.Count; ii++)
                    {
                        TaskConstruct theConstruct = (TaskConstruct)cc[ii];
                        if (theConstruct.Name.ToLower() == ImportingTask.Name.ToLower())
                        {
                            TheImportConflict.ConflictType = ImportConflictType.ImportNameConflict;
                            TheImportConflict.ImportedObjectInfo = new AutomationObjectInfoConstruct(ImportingTask);
                            TheImportConflict.ExistingObjectInfo = new AutomationObjectInfoConstruct(theConstruct);
                            TheImportConflict.NewName = FindLocallyUniqueName(parentFolderID, ImportingTask.Name, ImportingTask.Type);
                            return TheImportConflict;
                        }
                    }
                    TheImportConflict.ConflictType = ImportConflictType.NoConflict;
                    return TheImportConflict;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a snapshot whose package holds no tasks, is reported as
                // ObjectAccessEvaluationFailed, which ImportPackages turns into an aborted
                // request.
                TheImportConflict.ConflictType = ImportConflictType.ObjectAccessEvaluationFailed;
                return TheImportConflict;
            }
        }

        /// <summary>
        /// Follows the same steps as the task detector, reading triggers from the store and taking
        /// the first trigger of the first recycle-bin snapshot.
        /// </summary>
        private ImportConflict DetectTriggerImportConflict(TriggerConstruct ImportingTrigger, string ParentFolderID, bool RestoreCall)
        {
            ImportConflict TheImportConflict = new ImportConflict();

            string parentFolderID = ParentFolderID;
            if (ImportingTrigger.ParentID == "{5B00CA35-3EFB-41ea-95C0-D8B50B9BFA9F}")
                parentFolderID = ParentFolderID;

            try
            {
                TriggerConstruct ConflictingTrigger = (TriggerConstruct)m_DataManager.GetRecord(ImportingTrigger.ID, ConstructType.Trigger);
                TheImportConflict.ConflictType = ImportConflictType.ImportIDConflict;

                if ((ConflictingTrigger == null) && (!RestoreCall))
                {
                    // Check recycle bin

                    List<SnapshotInfoConstruct> snapshotInfo = m_DataManager.GetConstructSnapshotInfos(ImportingTrigger.ID, "{D861132E-8459-4201-A487-7349CA0AAA80}");
                    foreach (SnapshotInfoConstruct snapshot in snapshotInfo)
                    {
                        if ((snapshot != null) && (snapshot.RecycleBin))
                        {
                            SnapshotConstruct recycledConstruct = m_DataManager.GetSnapshot(snapshot.ID);
                            PackageConstruct1100 packageConstruct = ConvertXmlToPackage(recycledConstruct.Snapshot);
                            ConflictingTrigger = (TriggerConstruct)packageConstruct.Triggers[0];
                            TheImportConflict.ConflictType = ImportConflictType.ImportRecycledConflict;
                            break;
                        }
                    }
                }

                if (ConflictingTrigger != null)
                {
                    TheImportConflict.ImportedObjectInfo = new AutomationObjectInfoConstruct(ImportingTrigger);
                    TheImportConflict.ExistingObjectInfo = new AutomationObjectInfoConstruct(ConflictingTrigger);

                    if (ConflictingTrigger.Name.ToLower() == ImportingTrigger.Name.ToLower())
                    {
                        TheImportConflict.NewName = FindLocallyUniqueName(parentFolderID, ImportingTrigger.Name, ImportingTrigger.Type);
                        if (TheImportConflict.NewName != ImportingTrigger.Name)
                        {
                            if (TheImportConflict.ConflictType == ImportConflictType.ImportIDConflict)
                                TheImportConflict.ConflictType = ImportConflictType.ImportDuplicateNameAndIDConflict;
                            else if (TheImportConflict.ConflictType == ImportConflictType.ImportRecycledConflict)
                                TheImportConflict.ConflictType = ImportConflictType.ImportDuplicateNameAndRecycledConflict;
                        }
                    }
                    return TheImportConflict;
                }
                else
                {
                    // The name check runs only over triggers under the computed parent; the first
                    // case-insensitive match wins and gets a suggested name.
                    ConstructCollection cc = m_DataManager.GetConstructsByParentID(ConstructType.Trigger, parentFolderID);
                    for (int ii=0; ii < cc.Count; ii++)
                    {
                        TriggerConstruct theConstruct = (TriggerConstruct)cc[ii];
                        if (theConstruct.Name.ToLower() == ImportingTrigger.Name.ToLower())
                        {
                            TheImportConflict.ConflictType = ImportConflictType.ImportNameConflict;
                            TheImportConflict.ImportedObjectInfo = new AutomationObjectInfoConstruct(ImportingTrigger);
                            TheImportConflict.ExistingObjectInfo = new AutomationObjectInfoConstruct(theConstruct);
                            TheImportConflict.NewName = FindLocallyUniqueName(parentFolderID, ImportingTrigger.Name, ImportingTrigger.Type);
                            return TheImportConflict;
                        }
                    }
                    TheImportConflict.ConflictType = ImportConflictType.NoConflict;
                    return TheImportConflict;
                }
            }
            catch (Exception ex)
            {
                TheImportConflict.ConflictType = ImportConflictType.ObjectAccessEvaluationFailed;
                return TheImportConflict;
            }
        }

        /// <summary>
        /// Follows the same steps as the task detector for processes; a recycle-bin lookup reads
        /// the first process in the snapshot's package.
        /// </summary>
        private ImportConflict DetectProcessImportConflict(ProcessConstruct ImportingProcess, string ParentFolderID, bool RestoreCall)
        {
            ImportConflict TheImportConflict = new ImportConflict();

            string parentFolderID = ParentFolderID;
            if (ImportingProcess.ParentID == "{8E19BEB0-9625-4810-AF6E-5EAD7069E83C}")
                parentFolderID = ParentFolderID;

            try
            {
                ProcessConstruct ConflictingProcess = (ProcessConstruct)m_DataManager.GetRecord(ImportingProcess.ID, ConstructType.Process);
                TheImportConflict.ConflictType = ImportConflictType.ImportIDConflict;

                if ((ConflictingProcess == null) && (!RestoreCall))
                {
                    // Check recycle bin

                    List<SnapshotInfoConstruct> snapshotInfo = m_DataManager.GetConstructSnapshotInfos(ImportingProcess.ID, "{D861132E-8459-4201-A487-7349CA0AAA80}");
                    foreach (SnapshotInfoConstruct snapshot in snapshotInfo)
                    {
                        if ((snapshot != null) && (snapshot.RecycleBin))
                        {
                            SnapshotConstruct recycledConstruct = m_DataManager.GetSnapshot(snapshot.ID);
                            PackageConstruct1100 packageConstruct = ConvertXmlToPackage(recycledConstruct.Snapshot);
                            ConflictingProcess = (ProcessConstruct)packageConstruct.Processes[0];
                            TheImportConflict.ConflictType = ImportConflictType.ImportRecycledConflict;
                            break;
                        }
                    }
                }

                if (ConflictingProcess != null)
                {
                    TheImportConflict.ImportedObjectInfo = new AutomationObjectInfoConstruct(ImportingProcess);
                    TheImportConflict.ExistingObjectInfo = new AutomationObjectInfoConstruct(ConflictingProcess);

                    if (ConflictingProcess.Name.ToLower() == ImportingProcess.Name.ToLower())
                    {
                        TheImportConflict.NewName = FindLocallyUniqueName(parentFolderID, ImportingProcess.Name, ImportingProcess.Type);
                        if (TheImportConflict.NewName != ImportingProcess.Name)
                        {
                            if (TheImportConflict.ConflictType == ImportConflictType.ImportIDConflict)
                                TheImportConflict.ConflictType = ImportConflictType.ImportDuplicateNameAndIDConflict;
                            else if (TheImportConflict.ConflictType == ImportConflictType.ImportRecycledConflict)
                                TheImportConflict.ConflictType = ImportConflictType.ImportDuplicateNameAndRecycledConflict;
                        }
                    }
                    return TheImportConflict;
                }
                else
                {
                    ConstructCollection cc = m_DataManager.GetConstructsByParentID(ConstructType.Process, parentFolderID);
                    for (int ii=0; ii < cc.Count; ii++)
                    {
                        ProcessConstruct theConstruct = (ProcessConstruct)cc[ii];
                        if (theConstruct.Name.ToLower() == ImportingProcess.Name.ToLower())
                        {
                            TheImportConflict.ConflictType = ImportConflictType.ImportNameConflict;
                            TheImportConflict.ImportedObjectInfo = new AutomationObjectInfoConstruct(ImportingProcess);
                            TheImportConflict.ExistingObjectInfo = new AutomationObjectInfoConstruct(theConstruct);
                            TheImportConflict.NewName = FindLocallyUniqueName(parentFolderID, ImportingProcess.Name, ImportingProcess.Type);
                            return TheImportConflict;
                        }
                    }
                    TheImportConflict.ConflictType = ImportConflictType.NoConflict;
                    return TheImportConflict;
                }
            }
            catch (Exception ex)
            {
                TheImportConflict.ConflictType = ImportConflictType.ObjectAccessEvaluationFailed;
                return TheImportConflict;
            }
        }

        /// <summary>
        /// Follows the same steps as the task detector for workflows. ImportPackages may pass the
        /// selected folder here instead of the fixed workflow root, so the sibling name check and
        /// the suggested name are computed against that folder.
        /// </summary>
        private ImportConflict DetectWorkflowImportConflict(WorkFlowConstruct ImportingWorkflow, string ParentFolderID, bool RestoreCall)
        {
            ImportConflict TheImportConflict = new ImportConflict();

            string parentFolderID = ParentFolderID;
            if (ImportingWorkflow.ParentID == "{589D12C2-1282-4466-B7E3-FE547509AF31}")
                parentFolderID = ParentFolderID;

            try
            {
                WorkFlowConstruct ConflictingWorkflow = (WorkFlowConstruct)m_DataManager.GetRecord(ImportingWorkflow.ID, ConstructType.Workflow);
                TheImportConflict.ConflictType = ImportConflictType.ImportIDConflict;

                if ((ConflictingWorkflow == null) && (!RestoreCall))
                {
                    // Check recycle bin

                    List<SnapshotInfoConstruct> snapshotInfo = m_DataManager.GetConstructSnapshotInfos(ImportingWorkflow.ID, "{D861132E-8459-4201-A487-7349CA0AAA80}");
                    foreach (SnapshotInfoConstruct snapshot in snapshotInfo)
                    {
                        if ((snapshot != null) && (snapshot.RecycleBin))
                        {
                            SnapshotConstruct recycledConstruct = m_DataManager.GetSnapshot(snapshot.ID);
                            PackageConstruct1100 packageConstruct = ConvertXmlToPackage(recycledConstruct.Snapshot);
                            ConflictingWorkflow = (WorkFlowConstruct)packageConstruct.WorkFlows[0];
                            TheImportConflict.ConflictType = ImportConflictType.ImportRecycledConflict;
                            break;
                        }
                    }
                }
                
                if (ConflictingWorkflow != null) 
                {
                    TheImportConflict.ImportedObjectInfo = new AutomationObjectInfoConstruct(ImportingWorkflow);
                    TheImportConflict.ExistingObjectInfo = new AutomationObjectInfoConstruct(ConflictingWorkflow);

                    if (ConflictingWorkflow.Name.ToLower()==ImportingWorkflow.Name.ToLower())
                    {
                        TheImportConflict.NewName = FindLocallyUniqueName(parentFolderID, ImportingWorkflow.Name, ImportingWorkflow.Type);
                        if (TheImportConflict.NewName != ImportingWorkflow.Name)
                        {
                            if (TheImportConflict.ConflictType == ImportConflictType.ImportIDConflict)
                                TheImportConflict.ConflictType = ImportConflictType.ImportDuplicateNameAndIDConflict;
                            else if (TheImportConflict.ConflictType == ImportConflictType.ImportRecycledConflict)
                                TheImportConflict.ConflictType = ImportConflictType.ImportDuplicateNameAndRecycledConflict;
                        }
                    }
                    return TheImportConflict;
                }
                else
                {
                    ConstructCollection cc = m_DataManager.GetConstructsByParentID(ConstructType.Workflow, parentFolderID);
                    for (int ii=0; ii < cc.Count; ii++)
                    {
                        WorkFlowConstruct theConstruct = (WorkFlowConstruct)cc[ii];
                        if (theConstruct.Name.ToLower() == ImportingWorkflow.Name.ToLower())
                        {
                            TheImportConflict.ConflictType = ImportConflictType.ImportNameConflict;
                            TheImportConflict.ImportedObjectInfo = new AutomationObjectInfoConstruct(ImportingWorkflow);
                            TheImportConflict.ExistingObjectInfo = new AutomationObjectInfoConstruct(theConstruct);
                            TheImportConflict.NewName = FindLocallyUniqueName(parentFolderID, ImportingWorkflow.Name, ImportingWorkflow.Type);
                            return TheImportConflict;
                        }
                    }
                    TheImportConflict.ConflictType = ImportConflictType.NoConflict;
                    return TheImportConflict;
                }
            }
            catch (Exception ex)
            {
                TheImportConflict.ConflictType = ImportConflictType.ObjectAccessEvaluationFailed;
                return TheImportConflict;
            }
        }

        /// <summary>
        /// Writes one folder. The rights check always runs, and timestamps and the computed parent
        /// are set before any resolution is applied. The folder keeps its package ID in every case.
        /// Both don't-import resolutions return true without writing anything, and any exception
        /// returns false with ErrorMessage left empty.
        /// </summary>
        private bool ImportFolder(FolderConstruct ImportingFolder, List<ItemPermissionsConstruct> FolderPermissions, ImportConflict theImportConflict, ConstructType PackageVersion,
            string ParentFolderID, string UserID, string ConnectionID, ref List<string> NamesOfObjectsNotImported, ref string ErrorMessage, ref Dictionary<string, string> OldIDToNewID)
        {
            try
            {
                bool success = this.ValidateOperation(ImportingFolder, UserID, ItemPermissionType.CreateObjects);

                if (!success)
                {
                    NamesOfObjectsNotImported.Add(ImportingFolder.Name);
                    ErrorMessage = Migration.v11.Properties.Resources.YouDoNotHaveTheRightsToImportAnItem;
                    return false;
                }

                DateTime dt = DateTime.UtcNow;
                ImportingFolder.CreatedOn = dt;
                ImportingFolder.ModifiedOn = dt;
                ImportingFolder.LastModifiedOn = dt;
                
                // The parent is overwritten with DetermineParentID's result, which for a nested
                // folder is the same package parent ID it already had.
                ImportingFolder.ParentID = ParentFolderID;

                // With a resolution present, the folder is written through UpdateRecord whether it
                // is replaced or renamed, and CreatedBy keeps the value from the package. Without
                // a resolution it is created with the importing user as its creator.
                if (theImportConflict != null)
                {
                    switch (theImportConflict.ResolutionType)
                    {
                        case ConflictResolutionType.DontImport:
                            return true;
                        case ConflictResolutionType.DontImportRemainingConflicts:
                            return true;
                        case ConflictResolutionType.ReplaceConflict:
                            break;
                        case ConflictResolutionType.ReplaceAllRemainingConflicts:
                            break;
                        case ConflictResolutionType.RenameConflictingItem:
                            ImportingFolder.Name = theImportConflict.NewName;
                            break;
                        case ConflictResolutionType.RenameAllRemainingConflictingItems:
                            ImportingFolder.Name = theImportConflict.NewName;
                            break;
                    }
                    m_DataManager.UpdateRecord(ImportingFolder, UserID);
                }
                else
                {
                    ImportingFolder.CreatedBy = UserID;
                    m_DataManager.CreateRecord(ImportingFolder);
                }

                if (OnConstructImported != null) OnConstructImported(ImportingFolder, UserID, ConnectionID);

                // Package permissions are re-pointed at the folder's ID and created as new
                // records; existing permissions of a replaced folder are not removed here.
                if (FolderPermissions != null)
                {
                    foreach (ItemPermissionsConstruct itemPermissions in FolderPermissions)
                    {
                        itemPermissions.ConstructID = ImportingFolder.ID;
                        m_DataManager.CreateRecord(itemPermissions);
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes one task plus its properties, permissions and exclusion periods. Replace deletes
        /// the existing task and its related records and raises the version; rename-all gives the
        /// task and its records new IDs, records the mapping and resets the version to 0; a single
        /// rename changes only the name. Every path except don't-import then creates the task with
        /// its version and stores its AML as steps.
        /// </summary>
        private bool ImportTask(TaskConstruct ImportingTask, TaskPropertiesConstruct theTaskProperties, List<ItemPermissionsConstruct> TaskPermissions, ImportConflict theImportConflict, ConstructType PackageVersion,
            string ParentFolderID, string UserID, string ConnectionID, ref List<string> NamesOfObjectsNotImported, ref string ErrorMessage, ref Dictionary<string, string> OldIDToNewID, bool RestoreCall)
        {
            try
            {
                bool success = false;
                // The parent is set before the rights check, so ValidateOperation receives the
                // task as it will be placed.
                ImportingTask.ParentID = ParentFolderID;
                if (!RestoreCall)
                    success = this.ValidateOperation(ImportingTask, UserID, ItemPermissionType.CreateObjects);
                else
                    success = true;

                if (!success)
                {
                    NamesOfObjectsNotImported.Add(ImportingTask.Name);
                    ErrorMessage = Migration.v11.Properties.Resources.YouDoNotHaveTheRightsToImportAnItem;
                    return false;
                }

                if (theImportConflict != null)
                {
                    switch (theImportConflict.ResolutionType)
                    {
                        case ConflictResolutionType.DontImport:
                            return true;
                        case ConflictResolutionType.DontImportRemainingConflicts:
                            return true;
                        case ConflictResolutionType.ReplaceConflict:
                        case ConflictResolutionType.ReplaceAllRemainingConflicts:
                            // Replace looks up the existing object by the ID reported in the
                            // conflict, which for a name conflict differs from the imported task's
                            // ID.
                            TaskConstruct ExistingTask = (TaskConstruct)m_DataManager.GetRecord(theImportConflict.ExistingObjectInfo.ID, ConstructType.Task);
                            if (ExistingTask != null)
                            {
                                // Example: an existing task at version 4 is deleted here, and the
                                // imported task is then created as version 5. On restore it also
                                // moves into the existing task's folder and takes a unique name
                                // there.
                                if (ExistingTask != null) m_DataManager.DeleteRecord(ExistingTask.ID, ExistingTask.Type, UserID, false);

                                if (RestoreCall)
                                {
                                    ImportingTask.ParentID = ExistingTask.ParentID;
                                    ImportingTask.Name = FindLocallyUniqueName(ImportingTask.ParentID, ImportingTask.Name, ImportingTask.Type);
                                }
                                ImportingTask.Version = ExistingTask.Version + 1;
                            }
                            else
                            {
                                // No live task means the conflict came from the recycle bin, so
                                // every recycle-bin snapshot of the imported ID is moved to
                                // revisions, and the version follows the last snapshot visited.
                                List<SnapshotInfoConstruct> snapshotInfo = m_DataManager.GetConstructSnapshotInfos(ImportingTask.ID, "{D861132E-8459-4201-A487-7349CA0AAA80}");
                                foreach (SnapshotInfoConstruct snapshot in snapshotInfo)
                                {
                                    if ((snapshot != null) && (snapshot.RecycleBin))
                                    {
                                        m_DataManager.FromRecycleBinToRevision(snapshot.ID);
                                        ImportingTask.Version = snapshot.Version + 1;
                                    }
                                }
                            }

                            // Related records of the existing task are removed before the new ones
                            // are created: first its properties, then its permissions, then its
                            // exclusion periods.
                            TaskPropertiesConstruct todel = GetCompositeTaskProperties(theImportConflict.ExistingObjectInfo.ID, null, null, null, null);
                            if (todel != null)
                                m_DataManager.DeleteRecord(todel.ID, todel.Type, UserID, false);

                            // On restore the existing permissions are not deleted here, and the
                            // package's permissions are not written later either.
                            if (!RestoreCall)
                            {
                                List<ItemPermissionsConstruct> itemPermissions = m_DataManager.GetAllItemPermissionsForItem(theImportConflict.ExistingObjectInfo.ID);
                                if (itemPermissions != null)
                                {
                                    for (int ii = 0; ii < itemPermissions.Count; ii++)
                                        m_DataManager.DeleteRecord(itemPermissions[ii].ID, itemPermissions[ii].Type, UserID, false);
                                }
                            }

                            // Exclusion periods are always removed, because the package's own
                            // periods are created again after the task.
                            List<ExclusionPeriod> exclusionSchedules = m_DataManager.GetAllItemExclusionsForItem(theImportConflict.ExistingObjectInfo.ID, ConstructType.Task);
                            if (exclusionSchedules != null)
                            {
                                for (int ii = 0; ii < exclusionSchedules.Count; ii++)
                                    m_DataManager.DeleteRecord(exclusionSchedules[ii].ID, exclusionSchedules[ii].Type, UserID, false);
                            }
                            break;
                        // Rename-all gives the task a new ID so it no longer collides with the
                        // existing one; the old-to-new pair lets workflow items imported later in
                        // the request point at the new task. A second rename-all of the same
                        // package ID in one request makes Add throw, and the import returns false.
                        case ConflictResolutionType.RenameAllRemainingConflictingItems:
                            if (theImportConflict.ResolutionType == ConflictResolutionType.RenameAllRemainingConflictingItems)
                                ImportingTask.Name = theImportConflict.NewName;

                            string oldID = ImportingTask.ID;
                            ImportingTask.NewID();
                            OldIDToNewID.Add(oldID, ImportingTask.ID);


                            // Properties, permissions and exclusion periods get new IDs of their
                            // own; they are re-pointed at the new task ID when created below.
                            if (theTaskProperties != null)
                                theTaskProperties.NewID();

                            if (TaskPermissions != null)
                            {
                                foreach (ItemPermissionsConstruct itemPermissions in TaskPermissions)
                                    itemPermissions.NewID();
                            }

                            if (ImportingTask.ExclusionSchedules != null)
                            {
                                foreach (ExclusionPeriod ex in ImportingTask.ExclusionSchedules)
                                    ex.NewID();
                            }
                            ImportingTask.Version = 0;

                            break;
                        // A single rename changes only the name; the ID and version from the
                        // package are kept.
                        case ConflictResolutionType.RenameConflictingItem:
                            ImportingTask.Name = theImportConflict.NewName;
                            break;
                    }
                }

                // Creator and timestamps are set from the importing user on every path, replace
                // included.
                DateTime dt = DateTime.UtcNow;
                ImportingTask.CreatedBy = UserID;
                ImportingTask.CreatedOn = dt;
                ImportingTask.ModifiedOn = dt;
                ImportingTask.LastModifiedOn = dt;

                // The version chosen above is passed with the record. The AML, possibly rewritten
                // by credential sanitizing in ImportPackages, is then stored as the task's steps.
                m_DataManager.CreateRecord(ImportingTask, ImportingTask.Version);
                m_DataManager.SetSteps(ImportingTask.ID, ImportingTask.AML);

                if (OnConstructImported != null) OnConstructImported(ImportingTask, UserID, ConnectionID);

                // Properties are re-parented to the task's final ID, which differs from the
                // package ID after a rename-all.
                if (theTaskProperties != null)
                {
                    theTaskProperties.CreatedBy = UserID;
                    theTaskProperties.ParentID = ImportingTask.ID;
                    m_DataManager.CreateRecord(theTaskProperties);
                }

                if (!RestoreCall)
                {
                    if (TaskPermissions != null)
                    {
                        foreach (ItemPermissionsConstruct itemPermissions in TaskPermissions)
                        {
                            itemPermissions.ConstructID = ImportingTask.ID;
                            m_DataManager.CreateRecord(itemPermissions);
                        }
                    }
                }

                // Exclusion periods are written on every path, restore included, each stamped with
                // the task's ID and type.
                if (ImportingTask.ExclusionSchedules != null)
                {
                    foreach (ExclusionPeriod ex in ImportingTask.ExclusionSchedules)
                    {
                        ex.ConstructID = ImportingTask.ID;
                        ex.SourceType = ImportingTask.Type;
                        m_DataManager.CreateRecord(ex);
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Follows the same resolution flow as ImportTask, without properties or steps. On replace,
        /// the existing trigger's permissions and exclusions are removed only when the live trigger
        /// exists; the recycle-bin path removes neither. Email triggers have their missing string
        /// values filled in before SecureEmailTrigger runs and before the record is created.
        /// </summary>
        private bool ImportTrigger(TriggerConstruct ImportingTrigger, List<ItemPermissionsConstruct> TriggerPermissions, ImportConflict theImportConflict, ConstructType PackageVersion,
            string ParentFolderID, string UserID, string ConnectionID, ref List<string> NamesOfObjectsNotImported, ref string ErrorMessage, ref Dictionary<string, string> OldIDToNewID, bool RestoreCall)
        {
            try
            {
                bool success = false;
                ImportingTrigger.ParentID = ParentFolderID;

                if (!RestoreCall)
                    success = this.ValidateOperation(ImportingTrigger, UserID, ItemPermissionType.CreateObjects);
                else
                    success = true;

                if (!success)
                {
                    NamesOfObjectsNotImported.Add(ImportingTrigger.Name);
                    ErrorMessage = Migration.v11.Properties.Resources.YouDoNotHaveTheRightsToImportAnItem;
                    return false;
                }

                if (theImportConflict != null)
                {
                    switch (theImportConflict.ResolutionType)
                    {
                        case ConflictResolutionType.DontImport:
                            return true;
                        case ConflictResolutionType.DontImportRemainingConflicts:
                            return true;
                        case ConflictResolutionType.ReplaceConflict:
                        case ConflictResolutionType.ReplaceAllRemainingConflicts:
                            // Replace deletes the existing trigger and, for a live match, its
                            // permissions (except on restore) and its exclusion periods, then uses
                            // the existing version plus one.
                            TriggerConstruct ExistingTrigger = (TriggerConstruct)m_DataManager.GetRecord(theImportConflict.ExistingObjectInfo.ID, ConstructType.Trigger);
                            if (ExistingTrigger != null)
                            {
                                if (ExistingTrigger != null) m_DataManager.DeleteRecord(ExistingTrigger.ID, ExistingTrigger.Type, UserID, false);

                                if (!RestoreCall)
                                {
                                    List<ItemPermissionsConstruct> itemPermissions = m_DataManager.GetAllItemPermissionsForItem(theImportConflict.ExistingObjectInfo.ID);
                                    if (itemPermissions != null)
                                    {
                                        for (int ii = 0; ii < itemPermissions.Count; ii++)
                                            m_DataManager.DeleteRecord(itemPermissions[ii].ID, itemPermissions[ii].Type, UserID, false);
                                    }
                                }

                                List<ExclusionPeriod> exclusionSchedules = m_DataManager.GetAllItemExclusionsForItem(theImportConflict.ExistingObjectInfo.ID, ConstructType.Trigger);
                                if (exclusionSchedules != null)
                                {
                                    for (int ii = 0; ii < exclusionSchedules.Count; ii++)
                                        m_DataManager.DeleteRecord(exclusionSchedules[ii].ID, exclusionSchedules[ii].Type, UserID, false);
                                }

                                if (RestoreCall)
                                {
                                    ImportingTrigger.ParentID = ExistingTrigger.ParentID;
                                    ImportingTrigger.Name = FindLocallyUniqueName(ImportingTrigger.ParentID, ImportingTrigger.Name, ImportingTrigger.Type);
                                }
                                ImportingTrigger.Version = ExistingTrigger.Version + 1;
                            }
                            else
                            {
                                // The trigger exists only in the recycle bin: its snapshots become
                                // revisions, and the version follows the last snapshot visited.
                                List<SnapshotInfoConstruct> snapshotInfo = m_DataManager.GetConstructSnapshotInfos(ImportingTrigger.ID, "{D861132E-8459-4201-A487-7349CA0AAA80}");
                                foreach (SnapshotInfoConstruct snapshot in snapshotInfo)
                                {
                                    if ((snapshot != null) && (snapshot.RecycleBin))
                                    {
                                        m_DataManager.FromRecycleBinToRevision(snapshot.ID);
                                        ImportingTrigger.Version = snapshot.Version + 1;
                                    }
                                }
                            }
                            break;
                        // Rename-all gives the trigger, its permissions and its exclusion entries
                        // new IDs, records the trigger's old-to-new pair for workflow items, and
                        // resets the version to 0.
                        case ConflictResolutionType.RenameAllRemainingConflictingItems:
                            if (theImportConflict.ResolutionType == ConflictResolutionType.RenameAllRemainingConflictingItems)
                                ImportingTrigger.Name = theImportConflict.NewName;

                            string oldID = ImportingTrigger.ID;
                            ImportingTrigger.NewID();
                            OldIDToNewID.Add(oldID, ImportingTrigger.ID);

                            if (TriggerPermissions != null)
                            {
                                foreach (ItemPermissionsConstruct itemPermissions in TriggerPermissions)
                                    itemPermissions.NewID();
                            }

                            if (ImportingTrigger.ExclusionSchedules != null)
                            {
                                foreach (ExclusionPeriod ex in ImportingTrigger.ExclusionSchedules)
                                    ex.NewID();
                            }
                            ImportingTrigger.Version = 0;

                            break;
                        case ConflictResolutionType.RenameConflictingItem:
                            ImportingTrigger.Name = theImportConflict.NewName;
                            break;
                    }
                }

                DateTime dt = DateTime.UtcNow;
                ImportingTrigger.CreatedBy = UserID;
                ImportingTrigger.CreatedOn = dt;
                ImportingTrigger.ModifiedOn = dt;
                ImportingTrigger.LastModifiedOn = dt;

                // Null values become empty strings before TransportHelper.SecureEmailTrigger is
                // called with false, so that call and the record write never receive nulls for
                // these three values.
                if (ImportingTrigger is EmailTriggerConstruct)
                {
                    // sometimes these values aren't serialized at all
                    var etc = ImportingTrigger as EmailTriggerConstruct;
                    etc.TenantId = etc.TenantId ?? string.Empty;
                    etc.ClientId = etc.ClientId ?? string.Empty;
                    etc.ClientSecret = etc.ClientSecret ?? string.Empty;
                    TransportHelper.SecureEmailTrigger(etc, false);
                }
                m_DataManager.CreateRecord(ImportingTrigger, ImportingTrigger.Version);


                if (OnConstructImported != null) OnConstructImported(ImportingTrigger, UserID, ConnectionID);

                if (!RestoreCall)
                {
                    if (TriggerPermissions != null)
                    {
                        foreach (ItemPermissionsConstruct itemPermissions in TriggerPermissions)
                        {
                            itemPermissions.ConstructID = ImportingTrigger.ID;
                            m_DataManager.CreateRecord(itemPermissions);
                        }
                    }
                }

                // Exclusion entries may arrive as ExcludeSchedule or ExclusionPeriod. The exact
                // runtime type decides whether the entry is converted with FromExcludeSchedule or
                // used directly, and the result is stamped with the trigger's ID and type before
                // it is created.
                if (ImportingTrigger.ExclusionSchedules != null)
                {
                    for (int ii = 0; ii < ImportingTrigger.ExclusionSchedules.Count; ii++)
                    {
                        object obj = ImportingTrigger.ExclusionSchedules[ii];
                        ExclusionPeriod ex = null;

                        if (obj.GetType() == typeof(ExcludeSchedule))
                        {
                            ex = ExclusionPeriod.FromExcludeSchedule((ExcludeSchedule)obj);
                        }
                        else if (obj.GetType() == typeof(ExclusionPeriod))
                        {
                            ex = (ExclusionPeriod)obj;
                        }

                        ex.ConstructID = ImportingTrigger.ID;
                        ex.SourceType = ImportingTrigger.Type;
                        m_DataManager.CreateRecord(ex);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Follows the same flow as ImportTrigger for processes, with no properties records and no
        /// email handling.
        /// </summary>
        private bool ImportProcess(ProcessConstruct ImportingProcess, List<ItemPermissionsConstruct> ProcessPermissions, ImportConflict theImportConflict, ConstructType PackageVersion,
            string ParentFolderID, string UserID, string ConnectionID, ref List<string> NamesOfObjectsNotImported, ref string ErrorMessage, ref Dictionary<string, string> OldIDToNewID, bool RestoreCall)
        {
            try
            {
                // The parent is set before the rights check; on a replace during restore it is
                // overwritten with the existing process's folder.
                ImportingProcess.ParentID = ParentFolderID;

                bool success = false;
                if (!RestoreCall)
                    success = this.ValidateOperation(ImportingProcess, UserID, ItemPermissionType.CreateObjects);
                else
                    success = true;

                if (!success)
                {
                    NamesOfObjectsNotImported.Add(ImportingProcess.Name);
                    ErrorMessage = Migration.v11.Properties.Resources.YouDoNotHaveTheRightsToImportAnItem;
                    return false;
                }

                if (theImportConflict != null)
                {
                    switch (theImportConflict.ResolutionType)
                    {
                        case ConflictResolutionType.DontImport:
                            return true;
                        case ConflictResolutionType.DontImportRemainingConflicts:
                            return true;
                        case ConflictResolutionType.ReplaceConflict:
                        case ConflictResolutionType.ReplaceAllRemainingConflicts:
                            // Replace deletes the live process and, for it, its permissions
                            // (except on restore) and its exclusion periods, then uses the
                            // existing version plus one.
                            ProcessConstruct ExistingProcess = (ProcessConstruct)m_DataManager.GetRecord(theImportConflict.ExistingObjectInfo.ID, ConstructType.Process);
                            if (ExistingProcess != null)
                            {
                                if (ExistingProcess != null) m_DataManager.DeleteRecord(ExistingProcess.ID, ExistingProcess.Type, UserID, false);

                                if (!RestoreCall)
                                {
                                    List<ItemPermissionsConstruct> itemPermissions = m_DataManager.GetAllItemPermissionsForItem(theImportConflict.ExistingObjectInfo.ID);
                                    if (itemPermissions != null)
                                    {
                                        for (int ii = 0; ii < itemPermissions.Count; ii++)
                                            m_DataManager.DeleteRecord(itemPermissions[ii].ID, itemPermissions[ii].Type, UserID, false);
                                    }
                                }

                                List<ExclusionPeriod> exclusionSchedules = m_DataManager.GetAllItemExclusionsForItem(theImportConflict.ExistingObjectInfo.ID, ConstructType.Process);
                                if (exclusionSchedules != null)
                                {
                                    for (int ii = 0; ii < exclusionSchedules.Count; ii++)
                                        m_DataManager.DeleteRecord(exclusionSchedules[ii].ID, exclusionSchedules[ii].Type, UserID, false);
                                }

                                if (RestoreCall)
                                {
                                    ImportingProcess.ParentID = ExistingProcess.ParentID;
                                    ImportingProcess.Name = FindLocallyUniqueName(ImportingProcess.ParentID, ImportingProcess.Name, ImportingProcess.Type);
                                }
                                ImportingProcess.Version = ExistingProcess.Version + 1;
                            }
                            else
                            {
                                // The process exists only in the recycle bin: its snapshots become
                                // revisions, and the version follows the last snapshot visited.
                                List<SnapshotInfoConstruct> snapshotInfo = m_DataManager.GetConstructSnapshotInfos(ImportingProcess.ID, "{D861132E-8459-4201-A487-7349CA0AAA80}");
                                foreach (SnapshotInfoConstruct snapshot in snapshotInfo)
                                {
                                    if ((snapshot != null) && (snapshot.RecycleBin))
                                    {
                                        m_DataManager.FromRecycleBinToRevision(snapshot.ID);
                                        ImportingProcess.Version = snapshot.Version + 1;
                                    }
                                }
                            }
                            break;
                        // Rename-all re-identifies the process, its permissions and its exclusion
                        // entries and records the old-to-new pair, so workflows later in the
                        // request can remap items that reference it.
                        case ConflictResolutionType.RenameAllRemainingConflictingItems:
                            if (theImportConflict.ResolutionType == ConflictResolutionType.RenameAllRemainingConflictingItems)
                                ImportingProcess.Name = theImportConflict.NewName;

                            string oldID = ImportingProcess.ID;
                            ImportingProcess.NewID();
                            OldIDToNewID.Add(oldID, ImportingProcess.ID);

                            if (ProcessPermissions != null)
                            {
                                foreach (ItemPermissionsConstruct itemPermissions in ProcessPermissions)
                                    itemPermissions.NewID();
                            }

                            if (ImportingProcess.ExclusionSchedules != null)
                            {
                                foreach (ExclusionPeriod ex in ImportingProcess.ExclusionSchedules)
                                    ex.NewID();
                            }
                            ImportingProcess.Version = 0;

                            break;
                        case ConflictResolutionType.RenameConflictingItem:
                            ImportingProcess.Name = theImportConflict.NewName;
                            break;
                    }
                }

                DateTime dt = DateTime.UtcNow;
                ImportingProcess.CreatedBy = UserID;
                ImportingProcess.CreatedOn = dt;
                ImportingProcess.ModifiedOn = dt;
                ImportingProcess.LastModifiedOn = dt;

                m_DataManager.CreateRecord(ImportingProcess, ImportingProcess.Version);

                if (OnConstructImported != null) OnConstructImported(ImportingProcess, UserID, ConnectionID);

                if (!RestoreCall)
                {
                    if (ProcessPermissions != null)
                    {
                        foreach (ItemPermissionsConstruct itemPermissions in ProcessPermissions)
                        {
                            itemPermissions.ConstructID = ImportingProcess.ID;
                            m_DataManager.CreateRecord(itemPermissions);
                        }
                    }
                }

                if (ImportingProcess.ExclusionSchedules != null)
                {
                    foreach (ExclusionPeriod ex in ImportingProcess.ExclusionSchedules)
                    {
                        ex.ConstructID = ImportingProcess.ID;
                        ex.SourceType = ImportingProcess.Type;
                        m_DataManager.CreateRecord(ex);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes one workflow and its related records. The computed parent is applied only outside
        /// restore, so a restored workflow keeps its package parent unless replace copies the
        /// existing one. Replace removes the existing workflow and all its property, permission,
        /// exclusion and item-property records. Rename-all re-identifies the workflow, its items,
        /// links, variables and related records. Agent and construct references of items are
        /// remapped before the workflow is created.
        /// </summary>
        private bool ImportWorkflow(WorkFlowConstruct ImportingWorkflow, WorkflowPropertiesConstruct theWorkflowProperties, TaskPropertiesConstruct theTaskProperties,
            WorkflowItemPropertiesConstruct theWorkflowItemProperties, List<ItemPermissionsConstruct> WorkflowPermissions, Dictionary<string, WorkflowItemPropertiesConstruct> WorkflowItemPropertiesHashtable, ImportConflict theImportConflict, ConstructType PackageVersion,
            string ParentFolderID, string UserID, string ConnectionID, ref List<string> NamesOfObjectsNotImported, ref string ErrorMessage, ref Dictionary<string, string> OldIDToNewID, bool RestoreCall)
        {
            try
            {
                bool success = false;

                // On restore, neither the computed parent nor the rights check is applied here.
                if (!RestoreCall)
                {
                    ImportingWorkflow.ParentID = ParentFolderID;

                    success = this.ValidateOperation(ImportingWorkflow, UserID, ItemPermissionType.CreateObjects);
                }
                else
                    success = true;

                if (!success)
                {
                    NamesOfObjectsNotImported.Add(ImportingWorkflow.Name);
                    ErrorMessage = Migration.v11.Properties.Resources.YouDoNotHaveTheRightsToImportAnItem;
                    return false;
                }

                if (theImportConflict != null)
                {
                    switch (theImportConflict.ResolutionType)
                    {
                        case ConflictResolutionType.DontImport:
                            return true;
                        case ConflictResolutionType.DontImportRemainingConflicts:
                            return true;
                        case ConflictResolutionType.ReplaceConflict:
                        case ConflictResolutionType.ReplaceAllRemainingConflicts:
                            // Replace mirrors the task path: delete the live workflow and take its
                            // version plus one, or move recycle-bin snapshots to revisions when
                            // only a recycled copy exists.
                            WorkFlowConstruct ExistingWorkFlow = (WorkFlowConstruct)m_DataManager.GetRecord(theImportConflict.ExistingObjectInfo.ID, ConstructType.Workflow);
                            if (ExistingWorkFlow != null)
                            {
                                if (ExistingWorkFlow != null) m_DataManager.DeleteRecord(ExistingWorkFlow.ID, ExistingWorkFlow.Type, UserID, false);

                                if (RestoreCall)
                                {
                                    ImportingWorkflow.ParentID = ExistingWorkFlow.ParentID;
                                    ImportingWorkflow.Name = FindLocallyUniqueName(ImportingWorkflow.ParentID, ImportingWorkflow.Name, ImportingWorkflow.Type);
                                }
                                ImportingWorkflow.Version = ExistingWorkFlow.Version + 1;
                            }
                            else
                            {
                                List<SnapshotInfoConstruct> snapshotInfo = m_DataManager.GetConstructSnapshotInfos(ImportingWorkflow.ID, "{D861132E-8459-4201-A487-7349CA0AAA80}");
                                foreach (SnapshotInfoConstruct snapshot in snapshotInfo)
                                {
                                    if ((snapshot != null) && (snapshot.RecycleBin))
                                    {
                                        m_DataManager.FromRecycleBinToRevision(snapshot.ID);
                                        ImportingWorkflow.Version = snapshot.Version + 1;
                                    }
                                }
                            }

                            // Workflow properties, permissions (kept on restore), exclusions and
                            // task properties of the existing workflow are deleted in turn, all
                            // keyed by the existing ID from the conflict.
                            WorkflowPropertiesConstruct todelWorkflowProperties = GetCompositeWorkflowProperties(theImportConflict.ExistingObjectInfo.ID, null, null);
                            if (todelWorkflowProperties != null)
                                m_DataManager.DeleteRecord(todelWorkflowProperties.ID, todelWorkflowProperties.Type, UserID, false);


                            if (!RestoreCall)
                            {
                                List<ItemPermissionsConstruct> itemPermissions = m_DataManager.GetAllItemPermissionsForItem(theImportConflict.ExistingObjectInfo.ID);
                                if (itemPermissions != null)
                                {
                                    for (int ii = 0; ii < itemPermissions.Count; ii++)
                                        m_DataManager.DeleteRecord(itemPermissions[ii].ID, itemPermissions[ii].Type, UserID, false);
                                }
                            }

                            List<ExclusionPeriod> exclusionSchedules = m_DataManager.GetAllItemExclusionsForItem(theImportConflict.ExistingObjectInfo.ID, ConstructType.Workflow);

                            if (exclusionSchedules != null)
                            {
                                for (int ii = 0; ii < exclusionSchedules.Count; ii++)
                                    m_DataManager.DeleteRecord(exclusionSchedules[ii].ID, exclusionSchedules[ii].Type, UserID, false);
                            }

                            TaskPropertiesConstruct todelTaskProperties = GetCompositeTaskProperties(theImportConflict.ExistingObjectInfo.ID, null, null, null, null);
                            if (todelTaskProperties != null)
                                m_DataManager.DeleteRecord(todelTaskProperties.ID, todelTaskProperties.Type, UserID, false);


                            // Only the first item-properties record whose parent is the existing
                            // workflow itself is deleted here.
                            ConstructCollection cc = m_DataManager.GetConstructsByParentID(ConstructType.WorkflowItemProperties, theImportConflict.ExistingObjectInfo.ID);
                            if ((cc != null) && (cc.Count > 0))
                            {
                                WorkflowItemPropertiesConstruct todelWorkflowItemProperties = (WorkflowItemPropertiesConstruct)cc[0];
                                if (todelWorkflowItemProperties != null)
                                    m_DataManager.DeleteRecord(todelWorkflowItemProperties.ID, todelWorkflowItemProperties.Type, UserID, false);
                            }

                            // Item-level properties are found by scanning every item-properties
                            // record in the store. The items and triggers of the existing workflow
                            // are used, or those of the imported one when only a recycled copy
                            // existed.
                            ConstructCollection cc2 = m_DataManager.GetAllConstructs(ConstructType.WorkflowItemProperties);
                            if ((cc2 != null) && (cc2.Count > 0))
                            {
                                ArrayList itemArrayList = new ArrayList();
                                if (ExistingWorkFlow != null)
                                {
                                    itemArrayList.AddRange(ExistingWorkFlow.Items);
                                    itemArrayList.AddRange(ExistingWorkFlow.Triggers);
                                }
                                else
                                {
                                    itemArrayList.AddRange(ImportingWorkflow.Items);
                                    itemArrayList.AddRange(ImportingWorkflow.Triggers);
                                }

                                // For each item, the first matching record is deleted and removed
                                // from cc2, so it cannot match again and later scans are shorter.
                                // Example: items A and B with one record each give two deletes,
                                // and cc2 shrinks by two.
                                foreach (WorkFlowItemConstruct workflowItem in itemArrayList)
                                {
                                    for (int ii = 0; ii < cc2.Count; ii++)
                                    {
                                        WorkflowItemPropertiesConstruct todelWorkflowItemProperties = (WorkflowItemPropertiesConstruct)cc2[ii];
                                        if (todelWorkflowItemProperties.ParentID == workflowItem.ID)
                                        {
                                            m_DataManager.DeleteRecord(todelWorkflowItemProperties.ID, todelWorkflowItemProperties.Type, UserID, false);
                                            cc2.RemoveAt(ii);
                                            break;
                                        }
                                    }
                                }
                            }
                            break;
                        case ConflictResolutionType.RenameAllRemainingConflictingItems:
                            if (theImportConflict.ResolutionType == ConflictResolutionType.RenameAllRemainingConflictingItems)
                                ImportingWorkflow.Name = theImportConflict.NewName;

                            // The workflow's old ID goes into OldIDToNewID like the other types,
                            // so workflows imported later in the request can remap items that
                            // reference it.
                            string oldID = ImportingWorkflow.ID;
                            ImportingWorkflow.NewID();
                            OldIDToNewID.Add(oldID, ImportingWorkflow.ID);

                            if (theWorkflowProperties != null)
                                theWorkflowProperties.NewID();

                            if (WorkflowPermissions != null)
                            {
                                foreach (ItemPermissionsConstruct itemPermissions in WorkflowPermissions)
                                    itemPermissions.NewID();
                            }

                            if (ImportingWorkflow.ExclusionSchedules != null)
                            {
                                foreach (ExclusionPeriod ex in ImportingWorkflow.ExclusionSchedules)
                                    ex.NewID();
                            }

                            if (theTaskProperties != null)
                                theTaskProperties.NewID();

                            if (theWorkflowItemProperties != null)
                                theWorkflowItemProperties.NewID();

                            // Each item and trigger gets a new ID and the new workflow ID. Its
                            // properties in the shared dictionary move from the old item key to
                            // the new one with a fresh ID and ParentID. Links whose ends pointed
                            // at the old item ID are rewritten before link IDs change below.
                            ArrayList thecc = new ArrayList();
                            thecc.AddRange(ImportingWorkflow.Items);
                            thecc.AddRange(ImportingWorkflow.Triggers);
                            foreach (WorkFlowItemConstruct item in thecc)
                            {
                                string oldItemID = item.ID;
                                item.NewID();
                                item.WorkflowID = ImportingWorkflow.ID;

                                // Example: item I1 becomes I7; its properties P1 are re-keyed from
                                // I1 to I7 with a new ID, and a link I1 to I2 becomes I7 to I2
                                // until I2 is processed.
                                if (WorkflowItemPropertiesHashtable.ContainsKey(oldItemID))
                                {
                                    WorkflowItemPropertiesConstruct theWorkflowItemPropertiesConstruct = WorkflowItemPropertiesHashtable[oldItemID];
                                    WorkflowItemPropertiesHashtable.Remove(oldItemID);
                                    theWorkflowItemPropertiesConstruct.NewID();
                                    theWorkflowItemPropertiesConstruct.ParentID = item.ID;
                                    WorkflowItemPropertiesHashtable.Add(theWorkflowItemPropertiesConstruct.ParentID, theWorkflowItemPropertiesConstruct);
                                }
                                foreach (WorkFlowLinkConstruct link in ImportingWorkflow.Links)
                                {
                                    if (link.SourceID == oldItemID) link.SourceID = item.ID;
                                    if (link.DestinationID == oldItemID) link.DestinationID = item.ID;
                                }
                            }
                            // Links and variables get new IDs only after all link endpoints are
                            // rewritten, and are re-pointed at the new workflow ID.
                            foreach (WorkFlowLinkConstruct link in ImportingWorkflow.Links)
                            {
                                link.NewID();
                                link.WorkflowID = ImportingWorkflow.ID;
                            }
                            foreach (VariableConstruct variable in ImportingWorkflow.Variables)
                            {
                                variable.NewID();
                                variable.ParentID = ImportingWorkflow.ID;
                            }

                            ImportingWorkflow.Version = 0;
                            break;
                        // A single rename keeps every ID, so items, links and properties are
                        // written with their package IDs.
                        case ConflictResolutionType.RenameConflictingItem:
                            ImportingWorkflow.Name = theImportConflict.NewName;
                            break;
                    }
                }

                DateTime dt = DateTime.UtcNow;
                ImportingWorkflow.CreatedBy = UserID;
                ImportingWorkflow.CreatedOn = dt;
                ImportingWorkflow.ModifiedOn = dt;
                ImportingWorkflow.LastModifiedOn = dt;


                // Agent lookup tables keyed by lowercased ID and by lowercased name. Two agents
                // sharing a lowercased name or ID make Add throw, and this import returns false.
                ConstructCollection agentConstructCollection = m_DataManager.GetAllConstructs(ConstructType.Agent);
                Dictionary<string, AgentConstruct> agentIDToCurrentID = new Dictionary<string, AgentConstruct>();
                Dictionary<string, AgentConstruct> agentNameToCurrentID = new Dictionary<string, AgentConstruct>();
                if (agentConstructCollection != null)
                {
                    for (int ii = 0; ii < agentConstructCollection.Count; ii++)
                    {
                        AgentConstruct agentConstruct = (AgentConstruct)agentConstructCollection[ii];
                        agentIDToCurrentID.Add(agentConstruct.ID.ToLower(), agentConstruct);
                        agentNameToCurrentID.Add(agentConstruct.Name.ToLower(), agentConstruct);
                    }
                }
                ArrayList items = new ArrayList();
                items.AddRange(ImportingWorkflow.Items);
                items.AddRange(ImportingWorkflow.Triggers);
                // An item whose AgentID is not a known agent ID but equals an agent's name
                // ignoring case is pointed at that agent's ID; otherwise AgentID is left as it
                // came. Example: AgentID "Build01" with an agent named "build01" becomes that
                // agent's ID.
                foreach (WorkFlowItemConstruct currentWorkflowItem in items)
                {
                    if (!agentIDToCurrentID.ContainsKey(currentWorkflowItem.AgentID.ToLower()))
                    {
                        if (agentNameToCurrentID.ContainsKey(currentWorkflowItem.AgentID.ToLower()))
                        {
                            AgentConstruct theDownAgent = agentNameToCurrentID[currentWorkflowItem.AgentID.ToLower()];
                            currentWorkflowItem.AgentID = theDownAgent.ID;
                        }
                    }
                }

                ArrayList itemsAgain = new ArrayList();
                itemsAgain.AddRange(ImportingWorkflow.Items);
                itemsAgain.AddRange(ImportingWorkflow.Triggers);
                // Items that reference a construct given a new ID by a rename-all earlier in the
                // request are pointed at the new ID. Example: task T1 re-identified as T9 turns an
                // item's ConstructID T1 into T9.
                foreach (WorkFlowItemConstruct currentWorkflowItem in itemsAgain)
                {
                    if (OldIDToNewID.ContainsKey(currentWorkflowItem.ConstructID))
                        currentWorkflowItem.ConstructID = OldIDToNewID[currentWorkflowItem.ConstructID];
                }

                // The workflow is written after all ID and reference changes, with the version set
                // by replace or rename-all, or the package version otherwise.
                m_DataManager.CreateRecord(ImportingWorkflow, ImportingWorkflow.Version);

                if (OnConstructImported != null) OnConstructImported(ImportingWorkflow, UserID, ConnectionID);

                if (theWorkflowProperties != null)
                {
                    theWorkflowProperties.CreatedBy = UserID;
                    theWorkflowProperties.ParentID = ImportingWorkflow.ID;
                    m_DataManager.CreateRecord(theWorkflowProperties);
                }


                // Package permissions are re-pointed at the workflow's final ID and created only
                // outside restore.
                if (!RestoreCall)
                {
	                if (WorkflowPermissions != null)
	                {
	                    foreach (ItemPermissionsConstruct itemPermissions in WorkflowPermissions)
	                    {
	                        itemPermissions.ConstructID = ImportingWorkflow.ID;
	                        m_DataManager.CreateRecord(itemPermissions);
	                    }
	                }
                }

                if (ImportingWorkflow.ExclusionSchedules != null)
                {
                    foreach (ExclusionPeriod ex in ImportingWorkflow.ExclusionSchedules)
                    {
                        ex.ConstructID = ImportingWorkflow.ID;
                        ex.SourceType = ImportingWorkflow.Type;
                        m_DataManager.CreateRecord(ex);
                    }
                }


                // Task properties and the workflow-level item properties are re-parented to the
                // workflow's final ID before they are created.
                if (theTaskProperties != null)
                {
                    theTaskProperties.CreatedBy = UserID;
                    theTaskProperties.ParentID = ImportingWorkflow.ID;
                    m_DataManager.CreateRecord(theTaskProperties);
                }


                if (theWorkflowItemProperties != null)
                {
                    theWorkflowItemProperties.CreatedBy = UserID;
                    theWorkflowItemProperties.ParentID = ImportingWorkflow.ID;
                    m_DataManager.CreateRecord(theWorkflowItemProperties);
                }


                // Item properties come from the shared dictionary keyed by each item's final ID,
                // so the entries re-keyed by a rename-all are found here.
                ArrayList itemz = new ArrayList();
                itemz.AddRange(ImportingWorkflow.Items);
                itemz.AddRange(ImportingWorkflow.Triggers);
                foreach (WorkFlowItemConstruct item in itemz)
                {
                    if (WorkflowItemPropertiesHashtable.ContainsKey(item.ID))
                    {
                        WorkflowItemPropertiesConstruct attachableProperties = WorkflowItemPropertiesHashtable[item.ID];
                        m_DataManager.CreateRecord(attachableProperties);
                    }
                }
                // Raised last, after every record of this workflow is written; an exception before
                // this point returns false and the event is not raised.
                if (OnWorkflowModified != null) OnWorkflowModified(ImportingWorkflow);
                return true;
            }
            catch (Exception e)
            {
                return false;
            }
        }
    }
}
