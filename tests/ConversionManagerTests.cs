/*
 * Checks ConversionManager's v10-to-v11 conversions one construct kind at a time: workflows,
 * schedule triggers, users, agent properties and constants. Each test builds a v10 construct in
 * memory, converts it with the matching static method and asserts on the v11 result, with no data
 * store involved. The V10 and V11 aliases keep the two versions' same-named types apart.
 */
using System;
using System.Linq;

using AutoMate.BPAServer.Migration.v11;
using AutoMate.Utilities.v11;
using Xunit;

using V10 = AutoMate.Constructs.v10;
using V11 = AutoMate.Constructs.v11;

namespace AutoMate.BPAServer.Migration.v11.Tests
{
	public class ConversionManagerTests
	{
		[Fact]
		public void WorkflowItemsGetNewIDsAndLinksFollowThem()
		{
			V10.WorkFlowConstruct Workflow = new V10.WorkFlowConstruct { Name = "Nightly" };
			V10.WorkFlowTriggerConstruct Trigger = new V10.WorkFlowTriggerConstruct { ConstructType = V10.ConstructType.Trigger, TriggerType = V10.TriggerType.File, ConstructID = "{COND}" };
			V10.WorkFlowItemConstruct Task = new V10.WorkFlowItemConstruct { ConstructType = V10.ConstructType.Task, ConstructID = "{TASK}", X = 40, Y = 50 };
			V10.WorkFlowItemConstruct Wait = new V10.WorkFlowItemConstruct { ConstructType = V10.ConstructType.WorkFlowWait, Label = "pause" };
			V10.WorkFlowConditionConstruct Condition = new V10.WorkFlowConditionConstruct { ConstructType = V10.ConstructType.WorkFlowCondition, Expression = "%x% > 1" };
			Workflow.Triggers.Add(Trigger);
			Workflow.Items.AddRange(new object[] { Task, Wait, Condition });
			// The IDs are read once the constructs exist, so they can be compared with the IDs the
			// conversion hands out.
			string[] OldIDs = { Trigger.ID, Task.ID, Wait.ID, Condition.ID };
			Workflow.Links.Add(new V10.WorkFlowLinkConstruct { SourceID = Trigger.ID, DestinationID = Task.ID });
			Workflow.Links.Add(new V10.WorkFlowLinkConstruct { SourceID = Task.ID, DestinationID = Wait.ID });
			Workflow.Links.Add(new V10.WorkFlowLinkConstruct { SourceID = Wait.ID, DestinationID = Condition.ID });
			Workflow.Variables.Add(new V10.VariableConstruct { Name = "x", InitalValue = "2" });

			V11.WorkFlowConstruct Converted = ConversionManager.ConvertWorkflow1000ToWorkflow1100(Workflow);

			V11.WorkFlowTriggerConstruct NewTrigger = Assert.IsType<V11.WorkFlowTriggerConstruct>(Converted.Triggers[0]);
			V11.WorkFlowItemConstruct NewTask = Assert.IsType<V11.WorkFlowItemConstruct>(Converted.Items[0]);
			// The v11 class of each item follows its v10 ConstructType: a plain v10 item marked
			// WorkFlowWait comes back as a WorkFlowWaitConstruct.
			V11.WorkFlowWaitConstruct NewWait = Assert.IsType<V11.WorkFlowWaitConstruct>(Converted.Items[1]);
			V11.WorkFlowConditionConstruct NewCondition = Assert.IsType<V11.WorkFlowConditionConstruct>(Converted.Items[2]);
			// Every converted trigger and item has a fresh ID, none matching any of the four old
			// ones.
			Assert.Empty(new[] { NewTrigger.ID, NewTask.ID, NewWait.ID, NewCondition.ID }.Intersect(OldIDs));
			Assert.Equal(V11.TriggerType.File, NewTrigger.TriggerType);
			Assert.Equal(V11.ConstructType.Task, NewTask.ConstructType);
			// Task items keep what they point at and where they sit: ConstructID {TASK} at X 40, Y
			// 50.
			Assert.Equal(new[] { "{TASK}", "40", "50" }, new[] { NewTask.ConstructID, NewTask.X.ToString(), NewTask.Y.ToString() });
			Assert.Equal("pause", NewWait.Label);
			Assert.Equal("%x% > 1", NewCondition.Expression);

			V11.WorkFlowLinkConstruct[] Links = Converted.Links.Cast<V11.WorkFlowLinkConstruct>().ToArray();
			// Links keep their order and chain, trigger to task to wait to condition, but now
			// point at the new IDs, so the conversion maps each old ID to its replacement.
			Assert.Equal(new[] { NewTrigger.ID, NewTask.ID, NewWait.ID }, Links.Select(x => x.SourceID));
			Assert.Equal(new[] { NewTask.ID, NewWait.ID, NewCondition.ID }, Links.Select(x => x.DestinationID));
			// Each link is stamped with the v10 workflow's own ID.
			Assert.All(Links, x => Assert.Equal(Workflow.ID, x.WorkflowID));
			// Variables carry their initial value across, under the InitalValue property.
			Assert.Equal("2", ((V11.VariableConstruct)Converted.Variables[0]).InitalValue);
			// The v10 workflow sets no link layout; the converted one comes out with
			// StraightLines.
			Assert.Equal(V11.LinkLayouts.StraightLines, Converted.LinkType);
		}

		[Fact]
		public void ScheduleTriggerKeepsItsScheduleAndExclusions()
		{
			DateTime Start = new DateTime(2026, 1, 5, 8, 30, 0);
			V10.ScheduleTriggerConstruct Trigger = new V10.ScheduleTriggerConstruct { Name = "Weekdays", Frequency = 3, StartTime = Start, HolidayList = "US" };
			// Exclude mixes an ExcludeSchedule and an ExclusionPeriod; both must come out as v11
			// ExclusionPeriods.
			Trigger.Exclude.Add(new V10.ExcludeSchedule { Type = 2, Day = 6, HolidayCountry = "US" });
			Trigger.Exclude.Add(new V10.ExclusionPeriod { ConstructID = Trigger.ID, Day = 7, SourceType = V10.ConstructType.Trigger });
			Trigger.ExclusionSchedules.Add(new V10.ExcludeSchedule { Type = 1, Months = 12 });

			V11.ScheduleTriggerConstruct Converted = Assert.IsType<V11.ScheduleTriggerConstruct>(ConversionManager.ConvertTrigger1000ToTrigger1100(Trigger));

			// The trigger keeps its ID, name, frequency, start time and holiday list, and its
			// TriggerType becomes Schedule.
			Assert.Equal(new object[] { Trigger.ID, "Weekdays", V11.TriggerType.Schedule, 3, Start, "US" },
				new object[] { Converted.ID, Converted.Name, Converted.TriggerType, Converted.Frequency, Converted.StartTime, Converted.HolidayList });
			V11.ExclusionPeriod[] Excluded = Converted.Exclude.Cast<V11.ExclusionPeriod>().ToArray();
			// ScheduleType comes from the ExcludeSchedule's Type, 2, while the ExclusionPeriod,
			// which has no such type, gives 0; Day carries over as 6 and 7.
			Assert.Equal(new[] { 2, 0 }, Excluded.Select(x => x.ScheduleType));
			Assert.Equal(new[] { 6, 7 }, Excluded.Select(x => x.Day));
			// The ExcludeSchedule had no ConstructID, yet both exclusions end up tied to the
			// trigger.
			Assert.All(Excluded, x => Assert.Equal(Trigger.ID, x.ConstructID));
			// SourceType tells them apart: Root for the converted ExcludeSchedule, Trigger kept
			// from the ExclusionPeriod.
			Assert.Equal<V11.ConstructType>(new[] { V11.ConstructType.Root, V11.ConstructType.Trigger }, Excluded.Select(x => x.SourceType).ToArray());
			// ExclusionSchedules converts the same way: Type 1 becomes ScheduleType 1, Months 12
			// is kept and the trigger's ID is filled in.
			V11.ExclusionPeriod Exclusion = Assert.IsType<V11.ExclusionPeriod>(Assert.Single(Converted.ExclusionSchedules));
			Assert.Equal(new[] { 1, 12 }, new[] { Exclusion.ScheduleType, Exclusion.Months });
			Assert.Equal(Trigger.ID, Exclusion.ConstructID);
		}

		[Fact]
		public void UserPasswordWithoutTheV11HeaderIsDecryptedIntoPassword()
		{
			// A cipher without the header that EncryptWithMostAdvanced writes is read as a legacy
			// one, and Password is expected to hold the given text.
			V11.UserConstruct Legacy = ConversionManager.ConvertUser1000ToUser1100(new V10.UserConstruct { Username = "ann", CipherPassword = "legacy-secret" });
			string Headed = StringManager.EncryptWithMostAdvanced("current-secret");
			// A value that EncryptWithMostAdvanced produced is kept as CipherPassword, and
			// Password stays empty.
			V11.UserConstruct Current = ConversionManager.ConvertUser1000ToUser1100(new V10.UserConstruct { Username = "bob", CipherPassword = Headed });

			Assert.Equal("legacy-secret", Legacy.Password);
			Assert.Equal(Headed, Current.CipherPassword);
			Assert.Equal(string.Empty, Current.Password);
		}

		[Fact]
		public void AgentPropertiesMoveToTheV11PortAndCachePath()
		{
			// Port 9600 and a cache path under the v10 agent's folder are the values the
			// conversion rewrites.
			V10.AgentPropertiesConstruct Default = new V10.AgentPropertiesConstruct { AgentPort = 9600, TaskCacheFilePath = @"C:\ProgramData\AutoMate BPA Agent 10\cache.db" };
			Default.Constants.Add(new V10.ConstantConstruct { Name = "c", Value = "1" });
			V10.AgentPropertiesConstruct Custom = new V10.AgentPropertiesConstruct { AgentPort = 9650 };

			V11.AgentPropertiesConstruct ConvertedDefault = ConversionManager.ConvertAgentProperties1000ToAgentProperties1100(Default);
			V11.AgentPropertiesConstruct ConvertedCustom = ConversionManager.ConvertAgentProperties1000ToAgentProperties1100(Custom);

			// 9600 becomes 9700 and the folder changes to the v11 one, keeping the file name
			// cache.db; a port such as 9650 is kept as given.
			Assert.Equal(9700, ConvertedDefault.AgentPort);
			Assert.Equal(@"C:\ProgramData\Automate Agent 11\cache.db", ConvertedDefault.TaskCacheFilePath);
			// Constants are converted along with the properties.
			Assert.Equal("1", Assert.Single(ConvertedDefault.Constants).Value);
			Assert.Equal(9650, ConvertedCustom.AgentPort);
		}

		[Fact]
		public void ConstantValueComesOutDecrypted()
		{
			// The v10 constant is flagged Encrypted and holds text encrypted with
			// EncryptWithMostAdvanced.
			V10.ConstantConstruct Constant = new V10.ConstantConstruct { Name = "db", Encrypted = true, ConstantUsage = V10.ConstantUsageType.SqlConnection, Value = StringManager.EncryptWithMostAdvanced("Server=db1") };

			V11.ConstantConstruct Converted = ConversionManager.ConvertConstant1000ToConstant1100(Constant);

			// The converted Value is the decrypted text, yet Encrypted stays true, and the usage
			// maps to the same-named v11 value.
			Assert.Equal("Server=db1", Converted.Value);
			Assert.Equal(V11.ConstantUsageType.SqlConnection, Converted.ConstantUsage);
			Assert.True(Converted.Encrypted);
		}
	}
}
