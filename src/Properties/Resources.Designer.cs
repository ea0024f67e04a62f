namespace AutoMate.BPAServer.Migration.v11.Properties
{
	internal class Resources
	{
		private static System.Resources.ResourceManager resourceMan;

		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
					resourceMan = new System.Resources.ResourceManager("AutoMate.BPAServer.Migration.v11.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static string ThereWasAnErrorDuringTheImport
		{
			get { return ResourceManager.GetString("ThereWasAnErrorDuringTheImport"); }
		}

		internal static string YouDoNotHaveTheRightsToImportAnItem
		{
			get { return ResourceManager.GetString("YouDoNotHaveTheRightsToImportAnItem"); }
		}
	}
}
