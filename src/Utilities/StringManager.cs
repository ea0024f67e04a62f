/*
 * Encrypts and decrypts strings with Rijndael under a fixed key, marking encrypted text with a
 * header prefix so that plain values can be told apart and pass through unchanged. It also builds
 * unique temporary directory paths and writes to the event log without letting errors escape.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace AutoMate.Utilities.v11
{
	public class StringManager
	{
		private const string MostAdvancedHeader = "{AM11AES}";
		/// <summary>
		/// SHA-256 yields 32 bytes, so the cipher runs with a 256-bit key.
		/// </summary>
		private static readonly byte[] ProductKey = new SHA256Managed().ComputeHash(Encoding.UTF8.GetBytes("AutoMate BPA Server 11 Product Key"));

		public static string GetEncryptionHeaderOfMostAdvanced()
		{
			return MostAdvancedHeader;
		}

		public static bool IsStringEncryptedWithAny(string Text)
		{
			return Text != null && Text.StartsWith(MostAdvancedHeader);
		}

		public static string EncryptWithMostAdvanced(string PlainText)
		{
			using (RijndaelManaged Cipher = new RijndaelManaged())
			{
				Cipher.Key = ProductKey;
				// A fresh IV on each call means the same text encrypts differently each time. The
				// IV is stored in front of the ciphertext, so a 5-byte text padded to 16 bytes
				// gives 32 bytes, or 44 Base64 characters after the header.
				Cipher.GenerateIV();
				byte[] PlainBytes = Encoding.UTF8.GetBytes(PlainText ?? string.Empty);
				using (ICryptoTransform Encryptor = Cipher.CreateEncryptor())
				{
					byte[] CipherBytes = Encryptor.TransformFinalBlock(PlainBytes, 0, PlainBytes.Length);
					byte[] Result = new byte[Cipher.IV.Length + CipherBytes.Length];
					Cipher.IV.CopyTo(Result, 0);
					CipherBytes.CopyTo(Result, Cipher.IV.Length);
					return MostAdvancedHeader + Convert.ToBase64String(Result);
				}
			}
		}

		public static string DecryptWithMostAdvanced(string CipherText)
		{
			// Null or text without the header is returned as it is. Invalid Base64 after the
			// header throws FormatException.
			if (!IsStringEncryptedWithAny(CipherText))
				return CipherText;

			byte[] Data = Convert.FromBase64String(CipherText.Substring(MostAdvancedHeader.Length));
			using (RijndaelManaged Cipher = new RijndaelManaged())
			{
				Cipher.Key = ProductKey;
				// BlockSize defaults to 128 bits, so the IV is 16 bytes, the same length the
				// encryptor prepended.
				byte[] IV = new byte[Cipher.BlockSize / 8];
				Array.Copy(Data, IV, IV.Length);
				Cipher.IV = IV;
				using (ICryptoTransform Decryptor = Cipher.CreateDecryptor())
				{
					byte[] PlainBytes = Decryptor.TransformFinalBlock(Data, IV.Length, Data.Length - IV.Length);
					return Encoding.UTF8.GetString(PlainBytes);
				}
			}
		}

		public static string GetUniqueTempDirectory()
		{
			// The "N" format gives 32 hex digits without dashes. Only the path is built, not the
			// directory.
			return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
		}

		public static void GuardedWriteToEventLog(string Source, string Message, EventLogEntryType EntryType)
		{
			// Every exception is swallowed, so a logging failure never reaches the caller.
			try
			{
				EventLog.WriteEntry(Source, Message, EntryType);
			}
			catch (Exception)
			{
			}
		}
	}
}
