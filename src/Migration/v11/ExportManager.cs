/*
 * Builds an export package by reading stored automation objects (folders, workflows, triggers,
 * tasks and processes) through the data manager and adding each one, with its permissions,
 * properties and exclusion periods, to a PackageConstruct1100. ExportConstructs dispatches on each
 * record's type. Folder export recurses back into ExportConstructs for the folder's contents, and
 * workflow export pulls in the triggers, tasks, processes and sub-workflows its items reference.
 * Each per-type export checks Export permission through the export helper, skips objects whose ID
 * is already in the package, and fans its lookups out onto parallel tasks that share the package's
 * lists under a lock on each list. Both the data manager and the export helper must be assigned
 * through their write-only properties before anything is exported.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using AutoMate.BPAServer.DataManager.v11;
using AutoMate.BPAServer.Migration.v10;
using AutoMate.Constructs.v11;
using AutoMate.Utilities.v11;
using AC = AutoMate.Constructs.v11;
using AU = AutoMate.Utilities.v11;
namespace AutoMate.BPAServer.Migration.v11
{
	/// <summary>
	/// Holds no per-export state of its own. Everything collected goes into the caller's package
	/// and the caller's list of objects that were not exported, so one package can be filled by
	/// several calls.
	/// </summary>
	public class ExportManager : IExportManager
	{
		/// <summary>
		/// Static, so assigning DataManager on any instance replaces the data source for every
		/// instance of this class.
		/// </summary>
		protected static IBPAServerDataManager m_DataManager;
		public IBPAServerDataManager DataManager
		{
			set
			{
				m_DataManager = value;
			}
		}
		/// <summary>
		/// When this is null, ValidateOperation, FindRootFolderID and GetFolderContents throw
		/// NotSupportedException. Folder exports, and any export that is not for a snapshot,
		/// therefore need it set.
		/// </summary>
		protected IExportHelper m_ExportHelper = null;
		public IExportHelper ExportHelper
		{
			set
			{
				m_ExportHelper = value;
			}
		}
		/// <summary>
		/// Returns the helper's verdict on whether UserID may perform Operation on Construct. This
		/// class only ever asks about ItemPermissionType.Export.
		/// </summary>
		private bool ValidateOperation(ObjectConstruct Construct, string UserID, ItemPermissionType Operation)
		{
			bool ReturnValue;
			if (m_ExportHelper != null)
			{
				ReturnValue = m_ExportHelper.ValidateOperation(Construct, UserID, Operation);
			}
			else
			{
				throw new NotSupportedException();
			}
			return ReturnValue;
		}
		/// <summary>
		/// Called only for folders exported at generation level 0, to replace their parent ID with
		/// the helper's root folder ID.
		/// </summary>
		private string FindRootFolderID(string FolderParentID)
		{
			string ReturnValue;
			if (m_ExportHelper != null)
			{
				ReturnValue = m_ExportHelper.FindRootFolderID(FolderParentID);
			}
			else
			{
				throw new NotSupportedException();
			}
			return ReturnValue;
		}
		/// <summary>
		/// Supplies the info records whose IDs ExportFolder feeds back into ExportConstructs.
		/// </summary>
		private List<AutomationObjectInfoConstruct> GetFolderContents(string FolderID)
		{
			List<AutomationObjectInfoConstruct> ReturnValue;
			if (m_ExportHelper != null)
			{
				ReturnValue = m_ExportHelper.GetObjectInfosOfFolderContents(FolderID);
			}
			else
			{
				throw new NotSupportedException();
			}
			return ReturnValue;
		}
		/// <summary>
		/// Non-snapshot overload, so every object goes through the Export permission check.
		/// ExportFolder uses this overload for folder contents, which means a folder's contents are
		/// always checked.
		/// </summary>
		public bool ExportConstructs(List<string> ConstructIDs, PackageConstruct1100 thePackage, UserConstruct CurrentUser, int GenerationLevel, ref string RecommendedName, ref string TypeName, ref List<string> NamesOfObjectsNotExported)
		{
			return ExportConstructs(ConstructIDs, thePackage, CurrentUser, GenerationLevel, ref RecommendedName, ref TypeName, ref NamesOfObjectsNotExported, false);
		}
		/// <summary>
		/// Exports each ID in order and returns true only if the last construct handled succeeded.
		/// The loop stops at the first failure. IDs with no stored record are skipped without
		/// affecting the result, so an empty list, or one where no ID is found, returns false. The
		/// ref values are updated on local copies and written back at the end, even after a
		/// failure.
		/// </summary>
		public bool ExportConstructs(List<string> ConstructIDs, PackageConstruct1100 thePackage, UserConstruct CurrentUser, int GenerationLevel, ref string RecommendedName, ref string TypeName, ref List<string> NamesOfObjectsNotExported, bool ForSnapshot)
		{
			bool ReturnValue = false;
			// RecommendedName is only filled in when the caller passes null or empty. It is taken
			// from the first construct that is found.
			string workingRecommendedName = RecommendedName;
			string workingTypeName = TypeName;
			// Names of objects that were not exported are gathered here and appended to the
			// caller's list only after the loop finishes.
			List<string> tempNamesOfObjectsNotExported = new List<string>();
			foreach (string ConstructID in ConstructIDs)
			{
				AutomationConstruct theConstruct = m_DataManager.GetRecord(ConstructID);
				if (theConstruct != null)
				{
					if (string.IsNullOrEmpty(workingRecommendedName))
					{
						FileUtilities fu = new FileUtilities();
						if (theConstruct != null)
							workingRecommendedName = fu.PurifyFileName(theConstruct.Name);
					}

					bool blnSuccess = false;

					// Each case keeps the TypeName rule below. The name stays specific while every
					// exported item is of one kind, folders aside; otherwise it becomes "Objects".
					// Example: a workflow sets "Workflows", then a task finds "Workflows", which
					// is not "", "Tasks" or "Folders", so it sets "Objects".
					switch (theConstruct.Type)
					{
						case ConstructType.Folder:
							FolderConstruct f = (FolderConstruct)theConstruct;
							// The type name is passed by ref into the folder's recursive export. A
							// folder holding only tasks comes back as "Tasks", which is not empty,
							// so "Folders" is kept only when the contents set nothing.
							blnSuccess = ExportFolder(f, thePackage, CurrentUser, GenerationLevel, ref workingRecommendedName, ref workingTypeName, ref tempNamesOfObjectsNotExported);
							if (workingTypeName == string.Empty)
								workingTypeName = "Folders";
							break;

						case ConstructType.Workflow:
							WorkFlowConstruct w = (WorkFlowConstruct)theConstruct;
							blnSuccess = ExportWorkflow(w, thePackage, CurrentUser, GenerationLevel, ref tempNamesOfObjectsNotExported,ForSnapshot);

							if (((workingTypeName == string.Empty) || (workingTypeName == "Workflows")) || (workingTypeName == "Folders"))
								workingTypeName = "Workflows";
							else
								workingTypeName = "Objects";
							break;

						case ConstructType.Trigger:
							// The trigger is loaded again by ID with the Trigger type instead of
							// being cast from the record already fetched. If that load returns
							// null, ExportTrigger returns false and the loop stops.
							TriggerConstruct t = (TriggerConstruct)m_DataManager.GetRecord(ConstructID, ConstructType.Trigger);
							blnSuccess = ExportTrigger(t, thePackage, CurrentUser, GenerationLevel, ref tempNamesOfObjectsNotExported,ForSnapshot);

							if (((workingTypeName == string.Empty) || (workingTypeName == "Conditions")) || (workingTypeName == "Folders"))
								workingTypeName = "Conditions";
							else
								workingTypeName = "Objects";
							break;

						case ConstructType.Task:
							TaskConstruct tk = (TaskConstruct)theConstruct;
							blnSuccess = ExportTask(tk, thePackage, CurrentUser, GenerationLevel, ref tempNamesOfObjectsNotExported, ForSnapshot);

							if (((workingTypeName == string.Empty) || (workingTypeName == "Tasks")) || (workingTypeName == "Folders"))
								workingTypeName = "Tasks";
							else
								workingTypeName = "Objects";
							break;

						case ConstructType.Process:
							ProcessConstruct p = (ProcessConstruct)theConstruct;
							blnSuccess = ExportProcess(p, thePackage, CurrentUser, GenerationLevel, ref tempNamesOfObjectsNotExported, ForSnapshot);

							if (((workingTypeName == string.Empty) || (workingTypeName == "Processes")) || (workingTypeName == "Folders"))
								workingTypeName = "Processes";
							else
								workingTypeName = "Objects";
							break;

						// Any other construct type leaves blnSuccess false, so the loop stops and
						// the call returns false.
						default:
							break;
					}

					if (!blnSuccess)
					{
						ReturnValue = false;
						break;
					}
					else
					{
						ReturnValue = true;
					}
				}
			}

			// Nested calls made through ExportFolder see and update these same values, because
			// they are passed down by ref.
			RecommendedName = workingRecommendedName;
			TypeName = workingTypeName;
			NamesOfObjectsNotExported.AddRange(tempNamesOfObjectsNotExported);
			return ReturnValue;
		}

		/// <summary>
		/// Returns true for a non-null folder that is skipped, whether permission was denied or it
		/// was already in the package. For an exported folder the result comes from its contents.
		/// Unlike the other types, folders are checked for permission even when the caller exports
		/// for a snapshot.
		/// </summary>
		private bool ExportFolder(FolderConstruct Folder, PackageConstruct1100 thePackage, UserConstruct CurrentUser, int GenerationLevel, ref string RecommendedName, ref string TypeName, ref List<string> NamesOfObjectsNotExported)
		{
			bool ReturnValue = (Folder != null);
			if (Folder != null)
			{
				bool toExport = true;

				// A denied folder is reported by name, and its contents are not exported either.
				if (!ValidateOperation(Folder, CurrentUser.ID, ItemPermissionType.Export))
				{
					toExport = false;

					lock (NamesOfObjectsNotExported)
					{
						NamesOfObjectsNotExported.Add(("Folder: " + Folder.Name));
					}
				}

				// Duplicate detection is by ID. A folder reached twice, for example once directly
				// and once through a parent, is added and traversed only once.
				lock (thePackage.Folders)
				{
					foreach (FolderConstruct fc in thePackage.Folders)
						if (fc.ID == Folder.ID)
						{
							toExport = false;
							break;
						}
				}

				Task processFolderTask = null;
				Task processFolderPermissionTask = null;

				if (toExport)
				{
					// At generation level 0 this rewrites ParentID on the folder object, which is
					// already being added to the package in parallel. The wait before returning
					// makes sure the rewrite has finished.
					processFolderTask = Task.Factory.StartNew(() =>
						{
							if (GenerationLevel == 0)
								Folder.ParentID = FindRootFolderID(Folder.ParentID);
						}, TaskCreationOptions.PreferFairness);

					lock (thePackage.Folders)
					{
						thePackage.Folders.Add(Folder);
					}

					// Adds only the permissions whose ID is not already in the package, so
					// permissions shared by several exported items appear once.
					processFolderPermissionTask = Task.Factory.StartNew(() =>
						{
							List<ItemPermissionsConstruct> itemPermissions = m_DataManager.GetAllItemPermissionsForItem(Folder.ID);
							if (itemPermissions != null)
							{
								foreach (ItemPermissionsConstruct ipc in itemPermissions)
								{
									bool toAdd = true;
									lock (thePackage.ItemPermissions)
									{
										foreach (ItemPermissionsConstruct pkpp in thePackage.ItemPermissions)
										{
											if (pkpp.ID == ipc.ID)
											{
												toAdd = false;
												break;
											}
										}
									}
									if (toAdd)
									{
										lock (thePackage.ItemPermissions)
										{
											thePackage.ItemPermissions.Add(ipc);
										}
									}
								}
							}
						}, TaskCreationOptions.PreferFairness);
				}

				if (toExport)
				{
					List<string> FolderContentsIDs = new List<string>();
					// The contents are gathered on a task but waited for straight away, so the
					// recursive export below always sees the full ID list.
					Task folderContentsTask = Task.Factory.StartNew(() =>
						{
							//Get objects in the folder
							List<AutomationObjectInfoConstruct> objInfos = GetFolderContents(Folder.ID);

							//Collect the IDs of the objects in the folder
							foreach (AutomationObjectInfoConstruct objInfo in objInfos)
							{
								FolderContentsIDs.Add(objInfo.ID);
							}

						}, TaskCreationOptions.PreferFairness);

					folderContentsTask.Wait();

					// Contents go one generation deeper, so they keep their parent IDs. An empty
					// folder makes the recursive call return false, which the Count == 0 term
					// turns into success. Example: a folder holding 0 items exports as true, while
					// one whose 3 items include an unsupported type exports as false.
					ReturnValue = ExportConstructs(FolderContentsIDs, thePackage, CurrentUser, (GenerationLevel + 1), ref RecommendedName, ref TypeName, ref NamesOfObjectsNotExported) || (FolderContentsIDs.Count == 0);
				}

				// Both side tasks must finish before the folder's entry in the package is
				// complete.
				if (toExport)
					Task.WaitAll(processFolderTask, processFolderPermissionTask);

			}

			return ReturnValue;
		}

		/// <summary>
		/// Loads the task by ID and returns false if no task record is found.
		/// </summary>
		private bool ExportTask(string TaskID, PackageConstruct1100 thePackage, UserConstruct CurrentUser, int GenerationLevel, ref List<string> NamesOfObjectsNotExported, bool ForSnapshot)
		{
			TaskConstruct t = (TaskConstruct)m_DataManager.GetRecord(TaskID, ConstructType.Task);
			bool ReturnValue = ExportTask(t, thePackage, CurrentUser, GenerationLevel, ref NamesOfObjectsNotExported, ForSnapshot);
			return ReturnValue;
		}

		/// <summary>
		/// Returns true for any non-null task, including one that was denied or was already in the
		/// package. When ForSnapshot is set, the permission check is skipped.
		/// </summary>
		private bool ExportTask(TaskConstruct theTask, PackageConstruct1100 thePackage, UserConstruct CurrentUser, int GenerationLevel, ref List<string> NamesOfObjectsNotExported, bool ForSnapshot)
		{
			bool ReturnValue = false;

			if (theTask != null)
			{
				bool toExport = true;

				if (!ForSnapshot)
				{
					if (!ValidateOperation(theTask, CurrentUser.ID, ItemPermissionType.Export))
					{
						toExport = false;

						lock (NamesOfObjectsNotExported)
						{
							NamesOfObjectsNotExported.Add(("Task: " + theTask.Name));
						}
					}
				}

				// The check and the add happen under one lock, so two parallel workflow exports
				// that reference the same task add it only once. Only the caller that actually
				// adds the task goes on to fill in its details.
				lock (thePackage.Tasks)
				{
					foreach (AC.TaskConstruct tk in thePackage.Tasks)
						if (tk.ID == theTask.ID)
						{
							toExport = false;
							break;
						}
					if (toExport)
						thePackage.Tasks.Add(theTask);
				}

				Task processTaskFlow = null;
				Task processTaskProperties = null;
				Task processTaskPermissions = null;
				Task processTaskExclusions = null;

				if (toExport)
				{
					processTaskFlow = Task.Factory.StartNew(() =>
						{
							// Loads the task's steps into its AML. This runs in parallel with the
							// resets below, which touch other properties.
							theTask.AML = m_DataManager.GetSteps(theTask.ID);
						}, TaskCreationOptions.PreferFairness);

					// Clears the run state (start and end times set to the minimum date, result
					// code 0, empty result text) and drops the attached properties. Those
					// properties are exported separately into the package's TaskProperties list.
					theTask.TaskProperties = null;
					theTask.EndedOn = InfoManager.GetMinDateTime();
					theTask.ResultCode = 0;
					theTask.ResultText = string.Empty;
					theTask.StartedOn = InfoManager.GetMinDateTime();

					// Top-level tasks get a fixed parent ID. Tasks exported at a deeper level keep
					// theirs.
					if (GenerationLevel == 0)
						theTask.ParentID = "{E893A7FD-2758-4315-9181-93F8728332E5}";

					// Uses only the first TaskProperties record whose parent is this task, and
					// skips it if the package already holds that ID.
					processTaskProperties = Task.Factory.StartNew(() =>
						{
							TaskPropertiesConstruct TaskProperties = null;
							ConstructCollection constructCollection = m_DataManager.GetConstructsByParentID(ConstructType.TaskProperties, theTask.ID);
							if ((constructCollection != null) && (constructCollection.Count > 0))
								TaskProperties = (TaskPropertiesConstruct)constructCollection[0];

							if (TaskProperties != null)
							{
								bool toAdd = true;

								lock (thePackage.TaskProperties)
								{
									foreach (TaskPropertiesConstruct tkp in thePackage.TaskProperties)
									{
										if (tkp.ID == TaskProperties.ID)
										{
											toAdd = false;
											break;
										}
									}
								}

								if (toAdd)
								{
									// Username and password are each passed through
									// EncryptWithMostAdvanced, unless IsStringEncryptedWithAny
									// already reports them as encrypted. The two run in parallel,
									// and both finish before the properties are added to the
									// package.
									Task processTaskUsernameTask = Task.Factory.StartNew(() =>
										{
											if (!StringManager.IsStringEncryptedWithAny(TaskProperties.LogonUsername))
												TaskProperties.LogonUsername = StringManager.EncryptWithMostAdvanced(TaskProperties.LogonUsername);
										}, TaskCreationOptions.PreferFairness);

									Task processTaskPasswordTask = Task.Factory.StartNew(() =>
										{
											if (!StringManager.IsStringEncryptedWithAny(TaskProperties.LogonPassword))
												TaskProperties.LogonPassword = StringManager.EncryptWithMostAdvanced(TaskProperties.LogonPassword);
										}, TaskCreationOptions.PreferFairness);

									Task.WaitAll(processTaskUsernameTask, processTaskPasswordTask);

									lock (thePackage.TaskProperties)
									{
										thePackage.TaskProperties.Add(TaskProperties);
									}
								}
							}
						}, TaskCreationOptions.PreferFairness);

					// Unlike the other permission tasks, this one checks for a duplicate ID and
					// adds the permission under the same lock.
					processTaskPermissions = Task.Factory.StartNew(() =>
						{
							//Get task permissions
							List<ItemPermissionsConstruct> itemPermissions = m_DataManager.GetAllItemPermissionsForItem(theTask.ID);
							if (itemPermissions != null)
							{
								foreach (ItemPermissionsConstruct itemPermission in itemPermissions)
								{
									bool toAdd = true;

									lock (thePackage.ItemPermissions)
									{
										foreach (ItemPermissionsConstruct pkpp in thePackage.ItemPermissions)
										{
											if (pkpp.ID == itemPermission.ID)
											{
												toAdd = false;
												break;
											}
										}

										if (toAdd)
											thePackage.ItemPermissions.Add(itemPermission);
									}
								}
							}
						}, TaskCreationOptions.PreferFairness);

					// Appends the stored exclusion periods to the task's own ExclusionSchedules
					// list rather than to a package-level list.
					processTaskExclusions = Task.Factory.StartNew(() =>
						{
							//Get task exclusion periods
							List<AC.ExclusionPeriod> exclusionPeriods = m_DataManager.GetAllItemExclusionsForItem(theTask.ID, ConstructType.Task);
							foreach (AC.ExclusionPeriod exclusionPeriod in exclusionPeriods)
							{
								theTask.ExclusionSchedules.Add(exclusionPeriod);
							}
						}, TaskCreationOptions.PreferFairness);
				}

				// The task's package entry is complete only after all four parallel tasks have
				// finished.
				if (toExport)
					Task.WaitAll(processTaskFlow, processTaskProperties, processTaskPermissions, processTaskExclusions);

				ReturnValue = true;
			}

			return ReturnValue;
		}

		/// <summary>
		/// Loads the trigger by ID and returns false if no trigger record is found.
		/// </summary>
		private bool ExportTrigger(string TriggerID, PackageConstruct1100 thePackage, UserConstruct CurrentUser, int GenerationLevel, ref List<string> NamesOfObjectsNotExported, bool ForSnapshot)
		{
			TriggerConstruct t = (TriggerConstruct)m_DataManager.GetRecord(TriggerID, ConstructType.Trigger);
			bool ReturnValue = ExportTrigger(t, thePackage, CurrentUser, GenerationLevel, ref NamesOfObjectsNotExported, ForSnapshot);
			return ReturnValue;
		}

		/// <summary>
		/// Triggers are reported as "Condition" in the list of objects not exported. Otherwise this
		/// follows the same rules as ExportTask: a non-null trigger returns true, and the
		/// permission check is skipped when ForSnapshot is set.
		/// </summary>
		private bool ExportTrigger(TriggerConstruct Trigger, PackageConstruct1100 thePackage, UserConstruct CurrentUser, int GenerationLevel, ref List<string> NamesOfObjectsNotExported, bool ForSnapshot)
		{
			bool ReturnValue = false;
			if (Trigger != null)
			{
				bool toExport = true;

				if (!ForSnapshot)
				{
					if (!ValidateOperation(Trigger, CurrentUser.ID, ItemPermissionType.Export))
					{
						toExport = false;

						lock (NamesOfObjectsNotExported)
						{
							NamesOfObjectsNotExported.Add(("Condition: " + Trigger.Name));
						}
					}
				}

				// The duplicate scan has no early exit, but any matching ID still prevents the
				// add.
				lock (thePackage.Triggers)
				{
					foreach (TriggerConstruct tk in thePackage.Triggers)
						if (tk.ID == Trigger.ID)
							toExport = false;
					if (toExport)
						thePackage.Triggers.Add(Trigger);
				}

				Task processTaskPermissions = null;
				Task processTaskExclusions = null;
				Task secureTrigger = null;

				if (toExport)
				{
					// Resets the run state before export, and gives top-level triggers a fixed
					// parent ID.
					Trigger.EndedOn = InfoManager.GetMinDateTime();
					Trigger.ResultCode = 0;
					Trigger.ResultText = string.Empty;
					Trigger.StartedOn = InfoManager.GetMinDateTime();

					if (GenerationLevel == 0)
						Trigger.ParentID = "{5B00CA35-3EFB-41ea-95C0-D8B50B9BFA9F}";

					processTaskPermissions = Task.Factory.StartNew(() =>
						{
							List<ItemPermissionsConstruct> itemPermissions = m_DataManager.GetAllItemPermissionsForItem(Trigger.ID);
							if (itemPermissions != null)
							{
								foreach (ItemPermissionsConstruct ipc in itemPermissions)
								{
									bool toAdd = true;
									lock (thePackage.ItemPermissions)
									{
										foreach (ItemPermissionsConstruct pkpp in thePackage.ItemPermissions)
										{
											if (pkpp.ID == ipc.ID)
											{
												toAdd = false;
												break;
											}
										}
									}
									if (toAdd)
									{
										lock (thePackage.ItemPermissions)
										{
											thePackage.ItemPermissions.Add(ipc);
										}
									}
								}
							}
						}, TaskCreationOptions.PreferFairness);

					processTaskExclusions = Task.Factory.StartNew(() =>
						{
							//Get condition exclusion periods
							List<AC.ExclusionPeriod> exclusionPeriods = m_DataManager.GetAllItemExclusionsForItem(Trigger.ID, ConstructType.Trigger);
							foreach (AC.ExclusionPeriod exclusionPeriod in exclusionPeriods)
							{
								Trigger.ExclusionSchedules.Add(exclusionPeriod);
							}
						}, TaskCreationOptions.PreferFairness);

					// Only email triggers are changed here. They are passed to
					// TransportHelper.SecureEmailTrigger before the export completes.
					secureTrigger = Task.Factory.StartNew(() =>
						{
							if (Trigger is EmailTriggerConstruct)
							{
								AC.TransportHelper.SecureEmailTrigger(Trigger as EmailTriggerConstruct, false);
							}
						}, TaskCreationOptions.PreferFairness);
				}

				if (toExport)
					Task.WaitAll(processTaskPermissions, processTaskExclusions, secureTrigger);

				ReturnValue = true;
			}

			return ReturnValue;
		}

		/// <summary>
		/// Loads the process by ID and returns false if no process record is found.
		/// </summary>
		private bool ExportProcess(string ProcessID, PackageConstruct1100 thePackage, UserConstruct CurrentUser, int GenerationLevel, ref List<string> NamesOfObjectsNotExported, bool ForSnapshot)
		{
			ProcessConstruct p = (ProcessConstruct)m_DataManager.GetRecord(ProcessID, ConstructType.Process);
			bool ReturnValue = ExportProcess(p, thePackage, CurrentUser, GenerationLevel, ref NamesOfObjectsNotExported, ForSnapshot);
			return ReturnValue;
		}

		/// <summary>
		/// Follows the same pattern as ExportTask, without steps or properties. It returns true for
		/// any non-null process.
		/// </summary>
		private bool ExportProcess(ProcessConstruct Process, PackageConstruct1100 thePackage, UserConstruct CurrentUser, int GenerationLevel, ref List<string> NamesOfObjectsNotExported, bool ForSnapshot)
		{
			bool ReturnValue = false;
			if (Process != null)
			{
				bool toExport = true;

				if (!ForSnapshot)
				{
					if (!ValidateOperation(Process, CurrentUser.ID, ItemPermissionType.Export))
					{
						toExport = false;

						lock (NamesOfObjectsNotExported)
						{
							NamesOfObjectsNotExported.Add(("Process: " + Process.Name));
						}
					}
				}

				// The duplicate check and the add share one lock, so a process referenced by
				// several workflows exported in parallel is added once.
				lock (thePackage.Processes)
				{
					foreach (ProcessConstruct pk in thePackage.Processes)
						if (pk.ID == Process.ID)
						{
							toExport = false;
							break;
						}
					if (toExport)
						thePackage.Processes.Add(Process);
				}

				Task processPermissionsTask = null;
				Task processExclusionsTask = null;

				if (toExport)
				{
					// Clears the run state before export. Only a top-level process has its parent
					// ID replaced with the fixed value.
					Process.EndedOn = InfoManager.GetMinDateTime();
					Process.ResultCode = 0;
					Process.ResultText = string.Empty;
					Process.StartedOn = InfoManager.GetMinDateTime();

					if (GenerationLevel == 0)
						Process.ParentID = "{8E19BEB0-9625-4810-AF6E-5EAD7069E83C}";

					processPermissionsTask = Task.Factory.StartNew(() =>
						{
							List<ItemPermissionsConstruct> itemPermissions = m_DataManager.GetAllItemPermissionsForItem(Process.ID);
							if (itemPermissions != null)
							{
								foreach (ItemPermissionsConstruct ipc in itemPermissions)
								{
									bool toAdd = true;
									lock (thePackage.ItemPermissions)
									{
										foreach (ItemPermissionsConstruct pkpp in thePackage.ItemPermissions)
										{
											if (pkpp.ID == ipc.ID)
											{
												toAdd = false;
												break;
											}
										}
									}
									if (toAdd)
									{
										lock (thePackage.ItemPermissions)
										{
											thePackage.ItemPermissions.Add(ipc);
										}
									}
								}
							}
						}, TaskCreationOptions.PreferFairness);

					// Exclusion periods are attached to the process itself.
					processExclusionsTask = Task.Factory.StartNew(() =>
					{
						//Get process exclusion periods
						List<AC.ExclusionPeriod> exclusionPeriods = m_DataManager.GetAllItemExclusionsForItem(Process.ID, ConstructType.Process);
						foreach (AC.ExclusionPeriod exclusionPeriod in exclusionPeriods)
						{
							Process.ExclusionSchedules.Add(exclusionPeriod);
						}
					}, TaskCreationOptions.PreferFairness);
				}

				if (toExport)
					Task.WaitAll(processPermissionsTask, processExclusionsTask);

				ReturnValue = true;
			}

			return ReturnValue;
		}

		/// <summary>
		/// Loads the workflow by ID. ExportWorkflow is reached this way when exporting
		/// sub-workflows, and returns false if the record is missing.
		/// </summary>
		private bool ExportWorkflow(string WorkflowID, PackageConstruct1100 thePackage, UserConstruct CurrentUser, int GenerationLevel, ref List<string> NamesOfObjectsNotExported, bool ForSnapshot)
		{
			WorkFlowConstruct w = (WorkFlowConstruct)m_DataManager.GetRecord(WorkflowID, ConstructType.Workflow);
			bool ReturnValue = ExportWorkflow(w, thePackage, CurrentUser, GenerationLevel, ref NamesOfObjectsNotExported, ForSnapshot);
			return ReturnValue;
		}

		/// <summary>
		/// Returns true for any non-null workflow. The results of the nested trigger, task, process
		/// and sub-workflow exports are not checked, so a referenced item that is missing does not
		/// fail the workflow.
		/// </summary>
		private bool ExportWorkflow(WorkFlowConstruct Workflow, PackageConstruct1100 thePackage, UserConstruct CurrentUser, int GenerationLevel, ref List<string> NamesOfObjectsNotExported, bool ForSnapshot)
		{
			bool ReturnValue = false;
			if (Workflow != null)
			{
				bool toExport = true;

				if (!ForSnapshot)
				{
					if (!ValidateOperation(Workflow, CurrentUser.ID, ItemPermissionType.Export))
					{
						toExport = false;

						lock (NamesOfObjectsNotExported)
						{
							NamesOfObjectsNotExported.Add(("Workflow: " + Workflow.Name));
						}
					}
				}

				lock (thePackage.WorkFlows)
				{
					foreach (WorkFlowConstruct wfc in thePackage.WorkFlows)
						if (wfc.ID == Workflow.ID)
						{
							toExport = false;
							break;
						}
				}

				// Nested exports run inside lambdas, which cannot use the ref parameter, so they
				// report into this local list. It is merged into the caller's list at the end.
				List<string> tempNamesOfObjectsNotExported = new List<string>();

				Task processWfTask = null;
				Task processWfPropsTask = null;
				Task processDefaultTaskPropsTask = null;
				Task processWfItemPropsTask = null;
				Task processExTask = null;
				Task processPermsTask = null;
				Task processMainWfTask = null;

				if (toExport)
				{
					Workflow.EndedOn = InfoManager.GetMinDateTime();
					Workflow.ResultCode = 0;
					Workflow.ResultText = string.Empty;
					Workflow.StartedOn = InfoManager.GetMinDateTime();

					if (GenerationLevel == 0)
						Workflow.ParentID = "{589D12C2-1282-4466-B7E3-FE547509AF31}";

					// The workflow goes into the package before its sub-workflows are exported. A
					// sub-workflow that refers back to this one's ID therefore finds it already
					// present and stops instead of recursing again.
					lock (thePackage.WorkFlows)
					{
						thePackage.WorkFlows.Add(Workflow);
					}

					// Uses the first WorkflowProperties record whose parent is this workflow,
					// added once per ID.
					processWfPropsTask = Task.Factory.StartNew(() =>
						{
							WorkflowPropertiesConstruct wflowProps = null;
							ConstructCollection constructCollection = m_DataManager.GetConstructsByParentID(ConstructType.WorkflowProperties, Workflow.ID);
							if ((constructCollection != null) && (constructCollection.Count > 0))
								wflowProps = (WorkflowPropertiesConstruct)constructCollection[0];

							if (wflowProps != null)
							{
								bool toAdd = true;
								lock (thePackage.WorkFlowProperties)
								{
									foreach (WorkflowPropertiesConstruct wpc in thePackage.WorkFlowProperties)
									{
										if (wpc.ID == wflowProps.ID)
										{
											toAdd = false;
											break;
										}
									}
								}
								if (toAdd)
								{
									lock (thePackage.WorkFlowProperties)
									{
										thePackage.WorkFlowProperties.Add(wflowProps);
									}
								}
							}
						}, TaskCreationOptions.PreferFairness);

					// Task properties stored under the workflow's own ID have their logon username
					// and password encrypted, the same way as in ExportTask, before being added
					// once per ID.
					processDefaultTaskPropsTask = Task.Factory.StartNew(() =>
						{
							TaskPropertiesConstruct DefaultTaskProperties = null;
							ConstructCollection constructCollection = m_DataManager.GetConstructsByParentID(ConstructType.TaskProperties, Workflow.ID);
							if ((constructCollection != null) && (constructCollection.Count > 0))
								DefaultTaskProperties = (TaskPropertiesConstruct)constructCollection[0];

							if (DefaultTaskProperties != null)
							{
								bool toAdd = true;
								lock (thePackage.TaskProperties)
								{
									foreach (TaskPropertiesConstruct tkp in thePackage.TaskProperties)
									{
										if (tkp.ID == DefaultTaskProperties.ID)
										{
											toAdd = false;
											break;
										}
									}
								}

								if (toAdd)
								{
									Task processDefaultTaskUsernameTask = Task.Factory.StartNew(() =>
										{
											if (!StringManager.IsStringEncryptedWithAny(DefaultTaskProperties.LogonUsername))
												DefaultTaskProperties.LogonUsername = StringManager.EncryptWithMostAdvanced(DefaultTaskProperties.LogonUsername);
										}, TaskCreationOptions.PreferFairness);

									Task processDefaultTaskPasswordTask = Task.Factory.StartNew(() =>
										{
											if (!StringManager.IsStringEncryptedWithAny(DefaultTaskProperties.LogonPassword))
												DefaultTaskProperties.LogonPassword = StringManager.EncryptWithMostAdvanced(DefaultTaskProperties.LogonPassword);
										}, TaskCreationOptions.PreferFairness);

									Task.WaitAll(processDefaultTaskUsernameTask, processDefaultTaskPasswordTask);

									lock (thePackage.TaskProperties)
									{
										thePackage.TaskProperties.Add(DefaultTaskProperties);
									}
								}
							}
						}, TaskCreationOptions.PreferFairness);

					// Covers item properties attached to the workflow itself. The next task covers
					// those attached to each item and trigger of the workflow.
					processWfItemPropsTask = Task.Factory.StartNew(() =>
						{
							WorkflowItemPropertiesConstruct wflowItemProps = null;
							ConstructCollection constructCollection = m_DataManager.GetConstructsByParentID(ConstructType.WorkflowItemProperties, Workflow.ID);
							if ((constructCollection != null) && (constructCollection.Count > 0))
								wflowItemProps = (WorkflowItemPropertiesConstruct)constructCollection[0];

							if (wflowItemProps != null)
							{
								bool toAdd = true;
								lock (thePackage.WorkflowItemProperties)
								{
									foreach (WorkflowItemPropertiesConstruct wpc in thePackage.WorkflowItemProperties)
									{
										if (wpc.ID == wflowItemProps.ID)
										{
											toAdd = false;
											break;
										}
									}
								}
								if (toAdd)
								{
									lock (thePackage.WorkflowItemProperties)
									{
										thePackage.WorkflowItemProperties.Add(wflowItemProps);
									}
								}
							}
						}, TaskCreationOptions.PreferFairness);

					// Items and triggers are walked as one list, and the first
					// WorkflowItemProperties record for each ID is added unless the package
					// already has it.
					processWfTask = Task.Factory.StartNew(() =>
					{
						ArrayList workflowItems = new ArrayList();
						workflowItems.AddRange(Workflow.Items);
						workflowItems.AddRange(Workflow.Triggers);

						foreach (WorkFlowItemConstruct wfi in workflowItems)
						{
							WorkflowItemPropertiesConstruct wflowItemProps = null;
							ConstructCollection constructCollection = m_DataManager.GetConstructsByParentID(ConstructType.WorkflowItemProperties, wfi.ID);
							if ((constructCollection != null) && (constructCollection.Count > 0))
								wflowItemProps = (WorkflowItemPropertiesConstruct)constructCollection[0];

							if (wflowItemProps != null)
							{
								bool toAdd = true;
								lock (thePackage.WorkflowItemProperties)
								{
									foreach (WorkflowItemPropertiesConstruct wpc in thePackage.WorkflowItemProperties)
									{
										if (wpc.ID == wflowItemProps.ID)
										{
											toAdd = false;
											break;
										}
									}
								}
								if (toAdd)
								{
									lock (thePackage.WorkflowItemProperties)
									{
										thePackage.WorkflowItemProperties.Add(wflowItemProps);
									}
								}
							}
						}
					}, TaskCreationOptions.PreferFairness);

					processPermsTask = Task.Factory.StartNew(() =>
						{
							//Get workflow permissions
							List<ItemPermissionsConstruct> itemPermissions = m_DataManager.GetAllItemPermissionsForItem(Workflow.ID);
							if (itemPermissions != null)
							{
								foreach (ItemPermissionsConstruct ipc in itemPermissions)
								{
									bool toAdd = true;
									lock (thePackage.ItemPermissions)
									{
										foreach (ItemPermissionsConstruct pkpp in thePackage.ItemPermissions)
										{
											if (pkpp.ID == ipc.ID)
											{
												toAdd = false;
												break;
											}
										}
									}
									if (toAdd)
									{
										lock (thePackage.ItemPermissions)
										{
											thePackage.ItemPermissions.Add(ipc);
										}
									}
								}
							}
						}, TaskCreationOptions.PreferFairness);

					processExTask = Task.Factory.StartNew(() =>
						{
							//Get workflow exclusion periods
							List<AC.ExclusionPeriod> exclusionPeriods = m_DataManager.GetAllItemExclusionsForItem(Workflow.ID, ConstructType.Workflow);
							foreach (AC.ExclusionPeriod exclusionPeriod in exclusionPeriods)
							{
								Workflow.ExclusionSchedules.Add(exclusionPeriod);
							}
						}, TaskCreationOptions.PreferFairness);

					// The four reference walks run in parallel and write to the same package under
					// the per-list locks. Triggers, tasks and processes are exported at generation
					// 0, so they always receive the fixed top-level parent IDs. Sub-workflows go
					// one level deeper and keep their parent.
					processMainWfTask = Task.Factory.StartNew(() =>
						{
							Task processConditionsTask = Task.Factory.StartNew(() =>
								{
									//Export Triggers
									foreach (WorkFlowTriggerConstruct item in Workflow.Triggers)
									{
										string constructID = item.ConstructID;
										if (!string.IsNullOrEmpty(constructID))
										{
											ExportTrigger(constructID, thePackage, CurrentUser, 0, ref tempNamesOfObjectsNotExported, ForSnapshot);
										}
									}

								}, TaskCreationOptions.PreferFairness);

							Task processTasksTask = Task.Factory.StartNew(() =>
								{
									//Export Tasks
									foreach (WorkFlowItemConstruct item in Workflow.Items)
									{
										// Items of other types are skipped here and picked up by
										// the process and sub-workflow walks.
										if (item.ConstructType == ConstructType.Task)
										{
											string constructID = item.ConstructID;
											if (!string.IsNullOrEmpty(constructID))
											{
												ExportTask(constructID, thePackage, CurrentUser, 0, ref tempNamesOfObjectsNotExported, ForSnapshot);
											}
										}
									}

								}, TaskCreationOptions.PreferFairness);

							Task processProcessesTask = Task.Factory.StartNew(() =>
								{
									//Export Processes
									foreach (WorkFlowItemConstruct item in Workflow.Items)
									{
										if (item.ConstructType == ConstructType.Process)
										{
											string constructID = item.ConstructID;
											if (!string.IsNullOrEmpty(constructID))
											{
												ExportProcess(constructID, thePackage, CurrentUser, 0, ref tempNamesOfObjectsNotExported, ForSnapshot);
											}
										}
									}

								}, TaskCreationOptions.PreferFairness);

							Task processWorkflowsTask = Task.Factory.StartNew(() =>
								{
									//Export Sub Workflows
									foreach (WorkFlowItemConstruct item in Workflow.Items)
									{
										if (item.ConstructType == ConstructType.Workflow)
										{
											string constructID = item.ConstructID;
											if (!string.IsNullOrEmpty(constructID))
											{
												ExportWorkflow(constructID, thePackage, CurrentUser, (GenerationLevel + 1), ref tempNamesOfObjectsNotExported, ForSnapshot);
											}
										}
									}

								}, TaskCreationOptions.PreferFairness);

							// This outer task finishes only after all four reference walks are
							// done, so waiting on it covers the nested exports.
							Task.WaitAll(processConditionsTask, processTasksTask, processProcessesTask, processWorkflowsTask);
						});
				}

				// All seven tasks must finish before the names gathered from nested exports are
				// merged and the method returns.
				if (toExport)
					Task.WaitAll(processWfTask, processWfPropsTask, processDefaultTaskPropsTask, processWfItemPropsTask, processExTask, processPermsTask, processMainWfTask);

				// When the workflow was not exported, no nested export ran, so this merge adds
				// nothing.
				lock (NamesOfObjectsNotExported)
				{
					NamesOfObjectsNotExported.AddRange(tempNamesOfObjectsNotExported);
				}

				ReturnValue = true;
			}

			return ReturnValue;
		}

	}
}
