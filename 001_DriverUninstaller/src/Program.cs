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
			Process process = new Process();
			process.StartInfo.UseShellExecute = false;
			process.StartInfo.RedirectStandardOutput = true;
			process.StartInfo.FileName = "C:\\WINDOWS\\massfilter\\Uninstaller.exe";
			try
			{
				process.Start();
				process.StandardOutput.ReadToEnd();
			}
			catch (Exception ex)
			{
			}

			try
			{
				Process process2 = new Process();
				RegistryKey localMachine = Registry.LocalMachine;
				RegistryKey registryKey = localMachine.OpenSubKey("SOFTWARE").OpenSubKey("Microsoft").OpenSubKey("Windows")
					.OpenSubKey("CurrentVersion")
					.OpenSubKey("Uninstall");
				if (registryKey != null)
				{
					RegistryKey registryKey2 = registryKey.OpenSubKey("HUAWEI DataCard Driver");
					if (registryKey2 != null)
					{
						string uninstaller = (string)registryKey2.GetValue("UninstallString");
						if (!String.IsNullOrEmpty(uninstaller) && File.Exists(uninstaller))
						{
							process2.StartInfo.UseShellExecute = false;
							process2.StartInfo.RedirectStandardOutput = true;
							process2.StartInfo.FileName = uninstaller;
							process2.StartInfo.Arguments = "/S";
							try
							{
								process2.Start();
								process2.StandardOutput.ReadToEnd();
								process2.WaitForExit();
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
