/*
 * Installs the second vendor's driver by running a bundled setup program, and uninstalls it
 * through an uninstaller at a fixed Windows path, blocking on each. Install errors propagate,
 * while uninstall errors are swallowed.
 */
namespace DriverUninstaller
{
	using System;
	using System.Diagnostics;
	using System.IO;

	public class ZteDriverInstaller : IInstaller
	{
		public void RunInstallerAndWaitForExit()
		{
			try
			{
				// Expects the setup program in a vendor subfolder of the Drivers path; unlike the
				// other installer, this one passes no arguments.
				string driverPath = Utilities.GetDriversPath();
				driverPath = Path.Combine(driverPath, "ZTE");
				driverPath = Path.Combine(driverPath, "Setup.exe");
				Process process = new Process();
				process.StartInfo.FileName = driverPath;
				process.StartInfo.UseShellExecute = false;
				process.StartInfo.RedirectStandardOutput = true;
				process.Start();
				process.StandardOutput.ReadToEnd();
				process.WaitForExit();
			}
			catch (Exception ex)
			{
				throw;
			}
		}

		public void RunUninstallerAndWaitForExit()
		{
			try
			{
				Process process = new Process();
				process.StartInfo.UseShellExecute = false;
				process.StartInfo.RedirectStandardOutput = true;
				process.StartInfo.FileName = "C:\\WINDOWS\\massfilter\\Uninstaller.exe";
				process.Start();
				// Reading the output to the end before waiting avoids a pipe-buffer deadlock.
				process.StandardOutput.ReadToEnd();
				process.WaitForExit();
			}
			catch (Exception ex)
			{
			}
		}
	}
}
