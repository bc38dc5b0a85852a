/*
 * Removes two vendors' drivers in sequence: first through a fixed uninstaller path, then through
 * the silent uninstall command read from the machine Uninstall registry key. The logic repeats the
 * two installer classes inline rather than calling them. Each step's failures are swallowed, so a
 * missing uninstaller does not stop the other.
 */
namespace DriverUninstaller
{
	using Microsoft.Win32;
	using System;
	using System.Diagnostics;
	using System.IO;

	class Program
	{
		private static void Main(string[] args)
		{
			Process zteProcess = new Process();
			zteProcess.StartInfo.UseShellExecute = false;
			zteProcess.StartInfo.RedirectStandardOutput = true;
			zteProcess.StartInfo.FileName = "C:\\WINDOWS\\massfilter\\Uninstaller.exe";
			try
			{
				zteProcess.Start();
				// Without WaitForExit, the second uninstall may start once output ends, even if
				// the first process has not yet exited.
				zteProcess.StandardOutput.ReadToEnd();
			}
			catch (Exception ex)
			{
			}

			try
			{
				Process huaweiProcess = new Process();
				RegistryKey localMachine = Registry.LocalMachine;
				// A missing key anywhere on this chain throws into the outer catch, so the second
				// uninstall is skipped without any message.
				RegistryKey uninstallKey = localMachine.OpenSubKey("SOFTWARE").OpenSubKey("Microsoft").OpenSubKey("Windows")
					.OpenSubKey("CurrentVersion")
					.OpenSubKey("Uninstall");
				if (uninstallKey != null)
				{
					RegistryKey huaweiKey = uninstallKey.OpenSubKey("HUAWEI DataCard Driver");
					if (huaweiKey != null)
					{
						string uninstaller = (string)huaweiKey.GetValue("UninstallString");
						if (!String.IsNullOrEmpty(uninstaller) && File.Exists(uninstaller))
						{
							huaweiProcess.StartInfo.UseShellExecute = false;
							huaweiProcess.StartInfo.RedirectStandardOutput = true;
							huaweiProcess.StartInfo.FileName = uninstaller;
							huaweiProcess.StartInfo.Arguments = "/S";
							try
							{
								huaweiProcess.Start();
								huaweiProcess.StandardOutput.ReadToEnd();
								huaweiProcess.WaitForExit();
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
