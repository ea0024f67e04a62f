// Stand-in for the product's task-file upgrader ImportUtil.exe, which is not available here.
// Usage: ImportUtil.exe <in> /o <out> [/d]. Copies <in> to <out> unchanged (they may be the same file) and exits 0;
// exits 1 on bad arguments and 2 if the copy fails.
using System;
using System.IO;

namespace ImportUtil
{
	public static class Program
	{
		public static int Main(string[] Args)
		{
			bool ArgumentsOk = (Args.Length == 3 || Args.Length == 4)
				&& string.Equals(Args[1], "/o", StringComparison.OrdinalIgnoreCase)
				&& (Args.Length == 3 || string.Equals(Args[3], "/d", StringComparison.OrdinalIgnoreCase));
			if (!ArgumentsOk)
			{
				Console.Error.WriteLine("Usage: ImportUtil.exe <in> /o <out> [/d]");
				return 1;
			}

			string InputFile = Args[0];
			string OutputFile = Args[2];
			if (!File.Exists(InputFile))
			{
				Console.Error.WriteLine("Input file not found: " + InputFile);
				return 1;
			}

			try
			{
				if (!string.Equals(Path.GetFullPath(InputFile), Path.GetFullPath(OutputFile), StringComparison.Ordinal))
				{
					File.Copy(InputFile, OutputFile, true);
				}
			}
			catch (Exception Ex)
			{
				Console.Error.WriteLine("Cannot copy " + InputFile + " to " + OutputFile + ": " + Ex.Message);
				return 2;
			}
			return 0;
		}
	}
}
