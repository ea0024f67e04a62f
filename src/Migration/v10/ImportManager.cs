/*
 * Turns exported package XML back into a PackageConstruct1000, returning null instead of throwing
 * when deserialization or the cast fails.
 */
using System;

using AutoMate.Constructs.v10;

namespace AutoMate.BPAServer.Migration.v10
{
	public class ImportManager
	{
		public PackageConstruct1000 ConvertXmlToPackage(string ExportedPackageXml)
		{
			PackageConstruct1000 convertedPackage = null;
			try
			{
				convertedPackage = (PackageConstruct1000)new PackageConstruct1000().DeserializeFromXml(ExportedPackageXml);
			}
			catch (Exception)
			{
			}

			return convertedPackage;
		}
	}
}
