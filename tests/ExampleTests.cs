/*
 * Runs the example command-line Program end to end on a MySQL test store: a folder is exported to
 * a file and the file imported into another folder, and the test checks where the folder and its
 * tasks end up.
 */
using System.IO;
using System.Linq;

using AutoMate.BPAServer.Migration.v11.Example;
using AutoMate.Constructs.v11;
using Xunit;

namespace AutoMate.BPAServer.Migration.v11.Tests
{
	public class ExampleTests
	{
		[Fact]
		public void ExportThenImportBringsAFolderIntoAnotherFolder()
		{
			using (MySqlDataStore Store = new MySqlDataStore())
			{
				// The Tasks folder gets a fixed ID, the same one ImportManagerTests uses as its
				// tasks root.
				FolderConstruct Tasks = Store.Add(new FolderConstruct { ID = "{E893A7FD-2758-4315-9181-93F8728332E5}", Name = "Tasks" });
				FolderConstruct Source = Store.Add(new FolderConstruct { Name = "Payroll", ParentID = Tasks.ID });
				FolderConstruct Target = Store.Add(new FolderConstruct { Name = "Archive", ParentID = Tasks.ID });
				TaskConstruct Task = Store.Add(new TaskConstruct { Name = "Compute", ParentID = Source.ID, AML = "<AMSHOWMESSAGE />" });
				string FileName = Path.GetTempFileName();

				// Arguments are verb, store type, connection string, user ID, then source and
				// destination: a folder ID and a file for export, a file and a folder ID for
				// import; 0 means success.
				Assert.Equal(0, Program.Main(new[] { "export", "MySql", Store.ConnectionString, "{U}", Source.ID, FileName }));
				Assert.Equal(0, Program.Main(new[] { "import", "MySql", Store.ConnectionString, "{U}", FileName, Target.ID }));
				File.Delete(FileName);

				// The folder keeps its ID and now sits under Archive.
				FolderConstruct Moved = (FolderConstruct)Assert.Single(Store.DataManager.GetConstructsByParentID(ConstructType.Folder, Target.ID));
				Assert.Equal(Source.ID, Moved.ID);
				TaskConstruct[] Contents = Store.DataManager.GetConstructsByParentID(ConstructType.Task, Source.ID).Cast<TaskConstruct>().OrderBy(x => x.Name).ToArray();
				// Its task clashed by name with the one still there, so a renamed copy, Compute
				// (2), was added with a new ID and the same steps.
				Assert.Equal(new[] { "Compute", "Compute (2)" }, Contents.Select(x => x.Name));
				Assert.NotEqual(Task.ID, Contents[1].ID);
				Assert.Equal("<AMSHOWMESSAGE />", Contents[1].AML);
			}
		}
	}
}
