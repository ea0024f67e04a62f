/*
 * Marks a construct as a credential with an allowed-users string, and offers a helper that blanks,
 * in place, credential attributes that name disallowed credentials.
 */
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
			int Count = 0;
			Text = Regex.Replace(Text, "credential=\"([^\"]*)\"", delegate(Match Attribute)
			{
				string CredentialName = Attribute.Groups[1].Value;
				// Empty names are kept. For example credential="X" with X not in AllowedNames
				// becomes credential="" and Count rises to 1.
				if (CredentialName.Length == 0 || AllowedNames.Contains(CredentialName))
					return Attribute.Value;

				Count++;
				return "credential=\"\"";
			});
			return Count;
		}
	}
}
