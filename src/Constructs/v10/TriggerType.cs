/*
 * Codes for the kinds of trigger, numbered explicitly from Undefined at zero.
 */
namespace AutoMate.Constructs.v10
{
	public enum TriggerType
	{
		Undefined = 0,
		EventLog = 1,
		File = 2,
		Idle = 3,
		Key = 4,
		Performance = 5,
		Process = 6,
		Schedule = 7,
		Service = 8,
		SNMP = 9,
		Startup = 10,
		Window = 11,
		WMI = 12,
		SharePoint = 13,
		Database = 14
	}
}
