/*
 * Contract for installing and removing one driver, with each call blocking until done.
 */
namespace DriverUninstaller
{
	interface IInstaller
	{
		void RunInstallerAndWaitForExit();
		void RunUninstallerAndWaitForExit();
	}
}
