/*
 * Installs one vendor's modem driver by running a bundled setup program silently, and uninstalls
 * it by reading the uninstall command that the driver registered under the machine-wide Uninstall
 * registry key. Both methods block until the child process exits. Install errors reach the caller,
 * while uninstall errors are swallowed.
 */
namespace DriverUninstaller
{
	using System;
	using System.Diagnostics;
	using System.IO;

	public class HuaweiDriverInstaller : IInstaller
	{
		public void RunInstallerAndWaitForExit()
		{
			try
			{
				// Resolves under the Drivers folder from Utilities, so the setup program must sit
				// in a vendor subfolder there.
				string driverPath = Utilities.GetDriversPath();
				driverPath = Path.Combine(driverPath, "Huawei");
				driverPath = Path.Combine(driverPath, "DriverInstall.exe");
				Process process = new Process();
				process.StartInfo.FileName = driverPath;
				process.StartInfo.Arguments = "/S";
				process.StartInfo.UseShellExecute = false;
				process.StartInfo.RedirectStandardOutput = true;
				process.Start();
				// Reading the redirected output before WaitForExit keeps the child from stalling
				// on a full pipe buffer.
				process.StandardOutput.ReadToEnd();
				process.WaitForExit();
			}
			catch (Exception ex)
			{
				// Rethrowing keeps the original stack, so a missing executable reaches the caller.
				throw;
			}
		}

		public void RunUninstallerAndWaitForExit()
		{
			try
			{
				Process process = null;
				var localMachine = Microsoft.Win32.Registry.LocalMachine;
				// If any intermediate key is missing, OpenSubKey returns null and the next call
				// throws, which the outer catch absorbs.
				var uninstallKey = localMachine.OpenSubKey("SOFTWARE").OpenSubKey("Microsoft").OpenSubKey("Windows")
					.OpenSubKey("CurrentVersion")
					.OpenSubKey("Uninstall");
				if (uninstallKey != null)
				{
					var subKey = uninstallKey.OpenSubKey("HUAWEI DataCard Driver");
					if (subKey != null)
					{
						string uninstaller = (string)subKey.GetValue("UninstallString");
						// Skips the launch when the value is empty or is not a bare path to an
						// existing file, for example when it includes quotes or arguments.
						if (!String.IsNullOrEmpty(uninstaller) && File.Exists(uninstaller))
						{
							process = new Process();
							process.StartInfo.UseShellExecute = false;
							process.StartInfo.RedirectStandardOutput = true;
							process.StartInfo.FileName = uninstaller;
							process.StartInfo.Arguments = "/S";
							try
							{
								process.Start();
								process.StandardOutput.ReadToEnd();
								process.WaitForExit();
							}
							catch (Exception ex)
							{
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
			}
		}
	}
}
