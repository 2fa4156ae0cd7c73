using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests.Programs
{
    /// <summary>
    /// Starts each program as a user would. The hidden tables are not shipped, so a program that
    /// reaches its first hidden value stops there with the decoder stand-in's message.
    /// </summary>
    public class StartTests
    {
        const string Hidden = "Hidden table not shipped";

        static string Run(string exe, out int exitCode, params string[] args)
        {
            var info = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe) + " " + string.Join(" ", args))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (Process p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                exitCode = p.ExitCode;
                return output;
            }
        }

        [Fact]
        public void MainWindowStartStopsAtFirstHiddenValue()
        {
            string output = Run("App.exe", out int code);
            Assert.Contains(Hidden, output);
            Assert.Contains("App.Launcher.Main", output);
        }

        [Fact]
        public void PlanRunnerStopsAtFirstHiddenValueAndChangesNothing()
        {
            string dir = Tests.Library.TempDir.Make();
            File.WriteAllText(Path.Combine(dir, "a.pln"), "plan");
            string output = Run("TestPlanRunner.exe", out int code, dir);
            Assert.NotEqual(0, code);
            Assert.Contains(Hidden, output);
            Assert.Equal(new[] { Path.Combine(dir, "a.pln") }, Directory.GetFiles(dir));
        }

        [Fact]
        public void MessagesToolPrintsUsageWithoutPath()
        {
            string output = Run("App.Messages.exe", out int code, "-all");
            Assert.Equal(0, code);
            Assert.Contains("a.exe [ArgKeys] DataPath [ResultPath]", output);
            Assert.Contains("ArgKey = -all|-ALL", output);
        }

        [Fact]
        public void MessagesToolStopsAtFirstHiddenValueOnAFolder()
        {
            string output = Run("App.Messages.exe", out int code, Tests.Library.TempDir.Make());
            Assert.NotEqual(0, code);
            Assert.Contains(Hidden, output);
        }

        [Fact]
        public void ConfigEncryptLeavesFilesUntouchedWhenItStops()
        {
            string dir = Tests.Library.TempDir.Make();
            string file = Path.Combine(dir, "a.config");
            File.WriteAllText(file, "<config/>");
            string output = Run("App.Instances.exe", out int code, dir, ".config", "1");
            Assert.NotEqual(0, code);
            Assert.Contains(Hidden, output);
            Assert.Equal("<config/>", File.ReadAllText(file));
        }
    }
}
