/*
 * Round-trips packages through XML: a v11 or v10 package is built in memory, serialized with
 * SerializeToXml and read back with ImportManager.ConvertXmlToPackage, which returns a v11
 * PackageConstruct1100 in both cases. The checks cover folders, task AML, trigger subclasses,
 * workflow items and properties. They also confirm that text which is not a package comes back as
 * null.
 */
using System.Linq;

using AutoMate.BPAServer.Migration.v11;
using Xunit;

using V10 = AutoMate.Constructs.v10;
using V11 = AutoMate.Constructs.v11;

namespace AutoMate.BPAServer.Migration.v11.Tests
{
	public class PackageXmlTests
	{
		[Fact]
		public void V11PackageReadsBackWithItsContents()
		{
			V11.PackageConstruct1100 Package = new V11.PackageConstruct1100();
			Package.Folders.Add(new V11.FolderConstruct { Name = "Reports" });
			Package.Tasks.Add(new V11.TaskConstruct { Name = "Build", AML = "<AMVARIABLE NAME=\"x\" />" });
			// Two trigger subclasses share one list, and the checks below expect each to come back
			// as its own type and in the same order.
			Package.Triggers.Add(new V11.FileTriggerConstruct { Name = "Inbox", Folder = @"C:\in", SubFolders = true });
			Package.Triggers.Add(new V11.EmailTriggerConstruct { Name = "Mail", ClientId = "app" });
			V11.WorkFlowConstruct Workflow = new V11.WorkFlowConstruct { Name = "Flow" };
			Workflow.Items.Add(new V11.WorkFlowWaitConstruct { Label = "w" });
			Package.WorkFlows.Add(Workflow);
			// The properties point at the task and the workflow by ID, so they are built after
			// both exist.
			Package.TaskProperties.Add(new V11.TaskPropertiesConstruct { ParentID = Package.Tasks[0].ID, MaxTaskInstances = 3 });
			Package.WorkFlowProperties.Add(new V11.WorkflowPropertiesConstruct { ParentID = Workflow.ID, ErrorRunTaskName = "onerror" });

			V11.PackageConstruct1100 Read = new ImportManager().ConvertXmlToPackage(Package.SerializeToXml());

			Assert.Equal("Reports", Assert.Single(Read.Folders).Name);
			Assert.Equal("<AMVARIABLE NAME=\"x\" />", Assert.Single(Read.Tasks).AML);
			V11.FileTriggerConstruct File = Assert.IsType<V11.FileTriggerConstruct>(Read.Triggers[0]);
			Assert.Equal(new object[] { @"C:\in", true }, new object[] { File.Folder, File.SubFolders });
			Assert.Equal("app", Assert.IsType<V11.EmailTriggerConstruct>(Read.Triggers[1]).ClientId);
			Assert.Equal("w", Assert.IsType<V11.WorkFlowWaitConstruct>(Assert.Single(Read.WorkFlows).Items[0]).Label);
			Assert.Equal(3, Assert.Single(Read.TaskProperties).MaxTaskInstances);
			Assert.Equal("onerror", Assert.Single(Read.WorkFlowProperties).ErrorRunTaskName);
		}

		[Fact]
		public void V10PackageIsConvertedToV11()
		{
			V10.PackageConstruct1000 Package = new V10.PackageConstruct1000();
			Package.Folders.Add(new V10.FolderConstruct { Name = "Old" });
			Package.Tasks.Add(new V10.TaskConstruct { Name = "Legacy", AML = "<AMMESSAGEBOX />" });
			Package.Triggers.Add(new V10.ServiceTriggerConstruct { Name = "Spooler", ServiceName = "spooler" });
			Package.Processes.Add(new V10.ProcessConstruct { Name = "Run", CommandLine = "run.exe" });

			V11.PackageConstruct1100 Read = new ImportManager().ConvertXmlToPackage(Package.SerializeToXml());

			Assert.Equal("Old", Assert.Single(Read.Folders).Name);
			// The task keeps its v10 ID and AML through the conversion.
			Assert.Equal(new[] { Package.Tasks[0].ID, "<AMMESSAGEBOX />" }, new[] { Read.Tasks.Single().ID, Read.Tasks.Single().AML });
			Assert.Equal("spooler", Assert.IsType<V11.ServiceTriggerConstruct>(Assert.Single(Read.Triggers)).ServiceName);
			Assert.Equal("run.exe", Assert.Single(Read.Processes).CommandLine);
		}

		[Fact]
		public void TextThatIsNoPackageGivesNull()
		{
			// Well-formed XML whose root is not a package and text that is not XML at all both
			// yield null rather than an exception.
			Assert.Null(new ImportManager().ConvertXmlToPackage("<FolderConstruct />"));
			Assert.Null(new ImportManager().ConvertXmlToPackage("not xml"));
		}
	}
}
