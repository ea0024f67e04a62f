/*
 * Serializable settings for reaching a mail server: address, credentials, port, protocol,
 * security, proxy and certificate options. Every string starts empty rather than null, while
 * numbers and flags keep their zero and false defaults, so a new instance names no server until
 * filled in.
 */
using System;

namespace AutoMate.Constructs.v10
{
	[Serializable]
	public class EmailServerConstruct
	{
		public int AuthenticationType { get; set; }
		public string Certificate { get; set; }
		public bool DisableChunkingandPipelining { get; set; }
		public string DomainName { get; set; }
		public string EmailAddress { get; set; }
		public int EmailProtocol { get; set; }
		public bool IgnoreServerCertificate { get; set; }
		public bool Impersonate { get; set; }
		public string Passphrase { get; set; }
		public string Password { get; set; }
		public int Port { get; set; }
		public int Protocol { get; set; }
		public string ProxyPassword { get; set; }
		public int ProxyPort { get; set; }
		public string ProxyServer { get; set; }
		public int ProxyType { get; set; }
		public string ProxyUsername { get; set; }
		public int Security { get; set; }
		public string Server { get; set; }
		public int Timeout { get; set; }
		public string Url { get; set; }
		public bool UseAutoDiscovery { get; set; }
		public string UserAgent { get; set; }
		public string UserName { get; set; }
		public int Version { get; set; }

		/// <summary>
		/// Empty strings let callers compare or join these fields without null checks.
		/// </summary>
		public EmailServerConstruct()
		{
			Certificate = string.Empty;
			DomainName = string.Empty;
			EmailAddress = string.Empty;
			Passphrase = string.Empty;
			Password = string.Empty;
			ProxyPassword = string.Empty;
			ProxyServer = string.Empty;
			ProxyUsername = string.Empty;
			Server = string.Empty;
			Url = string.Empty;
			UserAgent = string.Empty;
			UserName = string.Empty;
		}
	}
}
