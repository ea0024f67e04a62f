/*
 * Email trigger settings with tenant, client and secret fields; all four strings start empty.
 * TransportHelper encrypts or decrypts the password and client secret.
 */
using System;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class EmailTriggerConstruct : TriggerConstruct
	{
		public string TenantId { get; set; }
		public string ClientId { get; set; }
		public string ClientSecret { get; set; }
		public string Password { get; set; }

		public EmailTriggerConstruct()
		{
			TriggerType = TriggerType.Email;
			TenantId = string.Empty;
			ClientId = string.Empty;
			ClientSecret = string.Empty;
			Password = string.Empty;
		}
	}
}
