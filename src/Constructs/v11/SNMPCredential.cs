/*
 * Holds one SNMP user credential: user, ID, authentication and privacy passwords, and an
 * encryption algorithm code. All four strings start empty.
 */
using System;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class SNMPCredential
	{
		public string AuthenticationPassword { get; set; }
		public int EncryptionAlgorithm { get; set; }
		public string ID { get; set; }
		public string PrivacyPassword { get; set; }
		public string User { get; set; }

		public SNMPCredential()
		{
			AuthenticationPassword = string.Empty;
			ID = string.Empty;
			PrivacyPassword = string.Empty;
			User = string.Empty;
		}
	}
}
