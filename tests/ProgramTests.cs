/*
 * Tests for Program.Main and Program.IsRunning using real processes and relative files in a new
 * temporary working directory. Main gets a short-lived process id and the name "launcher", and the
 * asserts expect it to wait, copy tmp.dat over it, delete tmp.dat and start it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace LauncherUpdater.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void MainReplacesAndStartsLauncher()
        {
            Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
            string script = "#!/bin/sh\ntouch started\n";
            File.WriteAllText("launcher", "old");
            File.WriteAllText("tmp.dat", script);
            // The copied script must stay executable for the start to succeed.
            Process.Start("chmod", "+x tmp.dat").WaitForExit();
            // A one-second sleep gives Main a live process to wait on.
            Process old = Process.Start("sleep", "1");
            Program.Main(new[] { old.Id.ToString(), "launcher" });
            Assert.True(old.HasExited);
            Assert.False(File.Exists("tmp.dat"));
            Assert.Equal(script, File.ReadAllText("launcher"));
            // The script may start after Main returns, so poll up to five seconds.
            Assert.True(SpinWait.SpinUntil(() => File.Exists("started"), 5000));
        }
        [Fact]
        public void IsRunningTellsLiveFromGone()
        {
            Assert.True(Program.IsRunning(Environment.ProcessId));
            Assert.False(Program.IsRunning(int.MaxValue));
        }
    }
}
