/*
 * Holds the settings for an SNMP trigger over an IP range: community and enterprise strings,
 * generic and specific type codes, notation flags and a list of SNMP credentials. The constructor
 * empties the four strings and creates the credential list empty.
 */
using System;
using System.Collections.Generic;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class SNMPTriggerConstruct : TriggerConstruct
	{
		public string IPStart { get; set; }
		public string IPEnd { get; set; }
		public string Community { get; set; }
		public string Enterprise { get; set; }
		public int GenericType { get; set; }
		public int SpecificType { get; set; }
		public bool OIDStringNotation { get; set; }
		public bool TimetickStringNotation { get; set; }
		public List<SNMPCredential> Credentials { get; set; }

		public SNMPTriggerConstruct()
		{
			TriggerType = TriggerType.SNMP;
			IPStart = string.Empty;
			IPEnd = string.Empty;
			Community = string.Empty;
			Enterprise = string.Empty;
			Credentials = new List<SNMPCredential>();
		}
	}
}
