/*
 * Gives the application's base directory and a fixed earliest date, 1 January 1900.
 */
using System;

namespace AutoMate.Utilities.v11
{
	public class InfoManager
	{
		public static string GetExePath()
		{
			return AppDomain.CurrentDomain.BaseDirectory;
		}

		public static DateTime GetMinDateTime()
		{
			return new DateTime(1900, 1, 1);
		}
	}
}
