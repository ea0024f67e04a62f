using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace AutoMate.Constructs.v11
{
	[Serializable]
	public class CredentialConstruct : ObjectConstruct
	{
		public string AllowedUsers { get; set; }

		public CredentialConstruct()
		{
			Type = ConstructType.Credential;
			AllowedUsers = string.Empty;
		}

		public static int SanitizeText(ref string Text, List<string> AllowedNames)
		{
			if (string.IsNullOrEmpty(Text))
				return 0;

			int Count = 0;
			Text = Regex.Replace(Text, "(?<![\\w:.-])(credential\\s*=\\s*)(\"|')(.*?)\\2", delegate(Match m)
			{
				string CredentialName = m.Groups[3].Value;
				if (CredentialName.Length == 0)
					return m.Value;
				if (AllowedNames != null && (AllowedNames.Contains(CredentialName) || AllowedNames.Contains(System.Net.WebUtility.HtmlDecode(CredentialName))))
					return m.Value;

				Count++;
				return m.Groups[1].Value + m.Groups[2].Value + m.Groups[2].Value;
			}, RegexOptions.Singleline);
			return Count;
		}
	}
}
