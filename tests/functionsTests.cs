/*
 * Tests the size-formatting and file-launching helpers; the launch test runs a temporary shell
 * script and waits for the marker file it touches.
 */
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using alroTor.Tridy;
using Xunit;

namespace tests
{
    public class functionsTests
    {
        [Fact]
        public void sizeToStringSwitchesToMBAtOneMiB()
        {
            // Invariant culture makes the decimal separator a dot, so "1.5 MB" matches on any
            // locale.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Assert.Equal("500 KB", functions.sizeToString(512000));
            Assert.Equal("1.5 MB", functions.sizeToString(1572864));
        }

        [Fact]
        public void executeFileStartsTheFile()
        {
            string script = Path.GetTempFileName();
            string mark = script + ".mark";
            File.WriteAllText(script, "#!/bin/sh\ntouch '" + mark + "'\n");
            Process.Start("chmod", "+x " + script).WaitForExit();
            functions.executeFile(script);
            // Polls up to 100 times at 100 ms, about ten seconds.
            for (int i = 0; i < 100 && !File.Exists(mark); i++) Thread.Sleep(100);
            Assert.True(File.Exists(mark));
            File.Delete(mark);
            File.Delete(script);
        }
    }
}
