/*
 * Declares how constructs, chosen by ID, are exported into a v11 package for a user; the two
 * overloads differ only by the trailing ForSnapshot flag, and callers get a bool plus values
 * written back through the ref parameters.
 */
using System.Collections.Generic;

using AutoMate.Constructs.v11;

namespace AutoMate.BPAServer.Migration.v11
{
	public interface IExportManager
	{
		bool ExportConstructs(List<string> ConstructIDs, PackageConstruct1100 thePackage, UserConstruct CurrentUser, int GenerationLevel, ref string RecommendedName, ref string TypeName, ref List<string> NamesOfObjectsNotExported);
		bool ExportConstructs(List<string> ConstructIDs, PackageConstruct1100 thePackage, UserConstruct CurrentUser, int GenerationLevel, ref string RecommendedName, ref string TypeName, ref List<string> NamesOfObjectsNotExported, bool ForSnapshot);
	}
}
