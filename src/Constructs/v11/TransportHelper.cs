/*
 * Encrypts or decrypts, in place through StringManager, an email trigger's password and client
 * secret. A null trigger, and null or empty values, are left as they are.
 */
using System;
using AutoMate.Utilities.v11;

namespace AutoMate.Constructs.v11
{
	public static class TransportHelper
	{
		public static void SecureEmailTrigger(EmailTriggerConstruct Trigger, bool Decrypt)
		{
			if (Trigger == null)
				return;

			Trigger.Password = SecureValue(Trigger.Password, Decrypt);
			Trigger.ClientSecret = SecureValue(Trigger.ClientSecret, Decrypt);
		}

		private static string SecureValue(string Value, bool Decrypt)
		{
			if (string.IsNullOrEmpty(Value))
				return Value;

			if (Decrypt)
				return StringManager.DecryptWithMostAdvanced(Value);

			// A value already encrypted by any scheme is returned as is, so running the encrypt
			// path twice does not wrap it again.
			if (StringManager.IsStringEncryptedWithAny(Value))
				return Value;

			return StringManager.EncryptWithMostAdvanced(Value);
		}
	}
}
