/*
 * Runs the built uninstaller executable under mono against a throwaway directory tree that a shell
 * script fills with two driver files and an uninstall registry key kept as a folder. It then
 * checks which of them are gone. Setup creates and verifies the tree. RunUninstaller picks the
 * executable that matches the test build configuration and points mono's registry at the tree.
 * Each test deletes its tree at the end, but only when every assertion before that has passed.
 */
using System.Diagnostics;
using Xunit;

namespace Tests
{
    // Runs DriverUninstaller.exe under mono against a folder laid out by stubs/DriverUninstaller/setup.sh.
    public class DriverUninstallerTests
    {
        /// <summary>
        /// The uninstall registry key as a folder path under the tree's registry folder, so the
        /// tests check whether it is present with Directory.Exists.
        /// </summary>
        const string Key = "registry/LocalMachine/software/microsoft/windows/currentversion/uninstall/huawei datacard driver";
        /// <summary>
        /// Driver paths keep their drive prefix and are combined under the tree, where "C:" is only
        /// a folder name.
        /// </summary>
        const string ZteFile = "C:/WINDOWS/massfilter/massfilter.sys";
        const string HuaweiFile = "C:/Program Files/HUAWEI DataCard Driver/drivers/huawei_modem.sys";

        static readonly string Root = FindRoot();

        /// <summary>
        /// Walks up from the test output directory until it reaches the folder that holds
        /// Modems.slnx, which is the repository root used for every other path.
        /// </summary>
        static string FindRoot()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Modems.slnx"))) dir = dir.Parent;
            return dir.FullName;
        }

        static int Run(string file, string args, string workDir, string registry = null)
        {
            var psi = new ProcessStartInfo(file, args) { WorkingDirectory = workDir, UseShellExecute = false };
            // The variable is set only when a registry folder is given, so the bash setup run
            // keeps the inherited environment.
            if (registry != null) psi.Environment["MONO_REGISTRY_PATH"] = registry;
            using var p = Process.Start(psi);
            Assert.True(p.WaitForExit(60_000), $"{file} {args} timed out");
            return p.ExitCode;
        }

        static string Setup()
        {
            // A GUID-named folder per call keeps tests from sharing or reusing a tree.
            var machine = Path.Combine(Path.GetTempPath(), "DriverUninstaller-" + Guid.NewGuid().ToString("N"));
            var setup = Path.Combine(Root, "stubs/DriverUninstaller/setup.sh");
            // Both paths are quoted because they may contain spaces, and the script must exit with
            // 0.
            Assert.Equal(0, Run("bash", $"\"{setup}\" \"{machine}\"", Root));
            // All three items must exist before the run, so their absence afterwards shows that
            // the uninstaller removed them.
            Assert.True(File.Exists(Path.Combine(machine, ZteFile)) && File.Exists(Path.Combine(machine, HuaweiFile)));
            Assert.True(Directory.Exists(Path.Combine(machine, Key)));
            return machine;
        }

        static int RunUninstaller(string machine)
        {
            // Same configuration as this test assembly (bin/<Configuration>/net10.0/).
            var config = new DirectoryInfo(AppContext.BaseDirectory).Parent.Name;
            // Example: tests built in Debug run from bin/Debug/net10.0/, so config is "Debug" and
            // the executable is looked for under 001_DriverUninstaller/src/bin/Debug/net48.
            var exe = Path.Combine(Root, "001_DriverUninstaller/src/bin", config, "net48/DriverUninstaller.exe");
            Assert.True(File.Exists(exe), exe + " not built");
            // The tree is the working directory and its registry folder is mono's registry path,
            // and the assertions after the run expect the deletions inside the tree.
            return Run("mono", $"\"{exe}\"", machine, Path.Combine(machine, "registry"));
        }

        [Fact]
        public void UninstallsBothDriversAndRemovesHuaweiKey()
        {
            var machine = Setup();
            Assert.Equal(0, RunUninstaller(machine));
            Assert.False(File.Exists(Path.Combine(machine, ZteFile)));
            Assert.False(File.Exists(Path.Combine(machine, HuaweiFile)));
            Assert.False(Directory.Exists(Path.Combine(machine, Key)));
            Directory.Delete(machine, true);
        }

        [Fact]
        public void AHuaweiUninstallerWithMuchOutputIsWaitedFor()
        {
            var machine = Setup();
            // More output than a pipe holds (64 KiB), before the uninstaller exits.
            var uninstaller = Path.Combine(machine, "C:/Program Files/HUAWEI DataCard Driver/uninst.sh");
            // Inserts a pipeline before "exit 0" in which tr turns the 200000 zero bytes from head
            // into "x" characters, well past the size above. If the script has no "exit 0",
            // Replace changes nothing.
            File.WriteAllText(uninstaller, File.ReadAllText(uninstaller).Replace("exit 0", "head -c 200000 /dev/zero | tr '\\0' x\nexit 0"));
            Assert.Equal(0, RunUninstaller(machine));
            Assert.False(File.Exists(Path.Combine(machine, HuaweiFile)));
            Assert.False(Directory.Exists(Path.Combine(machine, Key)));
            Directory.Delete(machine, true);
        }

        [Fact]
        public void WithoutHuaweiKeyStillRunsZteUninstaller()
        {
            var machine = Setup();
            // With the key folder removed first, the first driver file is still expected gone
            // while the second one stays.
            Directory.Delete(Path.Combine(machine, Key), true);
            Assert.Equal(0, RunUninstaller(machine));
            Assert.False(File.Exists(Path.Combine(machine, ZteFile)));
            Assert.True(File.Exists(Path.Combine(machine, HuaweiFile)));
            Directory.Delete(machine, true);
        }
    }
}
