/*
 * Locates the folder of bundled driver installers beneath the 32-bit Program Files directory.
 */
namespace DriverUninstaller
{
	using Microsoft.Win32;
	using System;
	using System.IO;

	public class Utilities
	{
		public static string ProgramFilesx86()
		{
			try
			{
				// Size 8 means a 64-bit process, and PROCESSOR_ARCHITEW6432 is set for a 32-bit
				// process on 64-bit Windows, so either case picks the x86 folder.
				if (8 == IntPtr.Size || !String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432")))
				{
					return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
				}

				return Environment.GetEnvironmentVariable("ProgramFiles");
			}
			catch (Exception)
			{
				// An empty result makes GetDriversPath produce a relative path.
				return String.Empty;
			}
		}

		public static String GetDriversPath()
		{
			var programFiles = ProgramFilesx86();

			var driversPath = Path.Combine(programFiles, "Ralrovan");
			driversPath = Path.Combine(driversPath, "Ralrovan 3G VINN");
			driversPath = Path.Combine(driversPath, "Drivers");

			return driversPath;
		}
	}
}
