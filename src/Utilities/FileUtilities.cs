/*
 * Cleans file names and passes straight through to System.IO.File for writing, reading and
 * deleting text files. Only PurifyFileName changes anything; the static methods keep File's
 * behaviour, including its exceptions.
 */
using System.IO;
using System.Text;

namespace AutoMate.Utilities.v11
{
	public class FileUtilities
	{
		public string PurifyFileName(string FileName)
		{
			// Each character that is invalid in a file name becomes '_', so on Windows "a/b:c"
			// becomes "a_b_c".
			foreach (char Invalid in Path.GetInvalidFileNameChars())
				FileName = FileName.Replace(Invalid, '_');
			return FileName;
		}

		public static void WriteAllText(string Path, string Contents)
		{
			File.WriteAllText(Path, Contents);
		}

		public static void WriteAllText(string Path, string Contents, Encoding Encoding)
		{
			File.WriteAllText(Path, Contents, Encoding);
		}

		public static string ReadAllText(string Path)
		{
			return File.ReadAllText(Path);
		}

		public static void Delete(string Path)
		{
			File.Delete(Path);
		}
	}
}
