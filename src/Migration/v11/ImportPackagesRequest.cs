/*
 * Holds the inputs for a package import as public fields: package XML, a target folder ID, a
 * contents type and import conflicts.
 */
using System.Collections.Generic;

namespace AutoMate.BPAServer.Migration.v11
{
    using ImportConflict = AutoMate.Constructs.v11.ImportConflict;
    using ConstructType = AutoMate.Constructs.v11.ConstructType;

    public class ImportPackagesRequest
    {
        public ConstructType FolderContentsType;
        /// <summary>
        /// Starts as an empty list, so callers can add without a null check.
        /// </summary>
        public List<string> PackagesXml = new List<string>();
        public string FolderID = string.Empty;
        public List<ImportConflict> ImportConflicts = new List<ImportConflict>();
    }
}
