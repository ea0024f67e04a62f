/*
 * Holds the outcome of a package import: the resulting package constructs, any import conflicts, a
 * result flag with error text, and a tasks string.
 */
using System.Collections.Generic;

namespace AutoMate.BPAServer.Migration.v11
{
    using PackageConstruct = AutoMate.Constructs.v11.PackageConstruct1100;
    using ImportConflict = AutoMate.Constructs.v11.ImportConflict;

    public class ImportPackagesResponse
    {
        public List<PackageConstruct> Packages = new List<PackageConstruct>();
        public List<ImportConflict> ImportConflicts = new List<ImportConflict>();

        public string ResponseErrorText = string.Empty;
        /// <summary>
        /// Defaults to true, so a new response reports success until code sets it to false.
        /// </summary>
        public bool ResponseResult = true;
        public string SanitizedTasks = string.Empty;
    }
}
