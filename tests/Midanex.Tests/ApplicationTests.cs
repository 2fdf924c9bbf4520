using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Midanex.Tests
{
    /// <summary>
    /// The program in a process of its own: closing its main window ends the process.
    /// </summary>
    public class ApplicationTests
    {
        [Fact]
        public void ClosingTheMainWindowEndsTheProcess()
        {
            string helper = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CloseOnShown.exe");
            using (Process process = Process.Start(new ProcessStartInfo("mono", "\"" + helper + "\"") { UseShellExecute = false }))
            {
                bool ended = process.WaitForExit(25000);
                if (!ended)
                {
                    process.Kill();
                }
                Assert.True(ended, "the process still runs 25 s after it started and its window was closed");
                Assert.Equal(0, process.ExitCode);
            }
        }
    }
}
