using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using ClassLibraryCE603ET;
using Xunit;

namespace CE603.Tests
{
    /// <summary>
    /// The COM library. EnergToET is static: each test starts with Init (through a Start call), which
    /// clears the error the previous test left. The exchange with the device runs in a child process
    /// (examples/ComExample/run.sh), which needs LD_PRELOAD and a pty.
    /// </summary>
    [Collection("UI")]
    public class ComLibraryTests
    {
        // no COM251 file exists in the working folder
        private const int MissingPort = 251;

        [Fact]
        public void StartMistakeWithoutInputGivesErrorNoInputBeforeOpeningThePort()
        {
            // 40 and not ErrorOpenPort (10): the missing port was never opened
            int err = EnergToET.StartMistake(0, 0, 0, 0, 2, 2, 2, 2, 1, 1, 1, 1, 1000, 1000, 1000, 1000, 0, 0, 0, 0, 10, MissingPort, 115200, 0);

            Assert.Equal(40, err);
            Assert.Equal(40, EnergToET.GetLastErr());
        }

        [Fact]
        public void StartMeasureOnMissingPortGivesErrorOpenPort()
        {
            Assert.Equal(10, EnergToET.StartMeasure(10, MissingPort, 115200, 0));
        }

        [Fact]
        public void ManagersInOneProcessShareTheLog()
        {
            new CoC603Manager();
            new CoC603Manager();
        }

        [Fact]
        public void ExampleReadsMeasurementsAndOneMistakeFromTheDeviceStandIn()
        {
            string bin = Path.GetDirectoryName(typeof(ComLibraryTests).Assembly.Location);
            string root = bin;
            while (!File.Exists(Path.Combine(root, "examples", "ComExample", "run.sh")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            ProcessStartInfo psi = new ProcessStartInfo("bash", "\"" + Path.Combine(root, "examples", "ComExample", "run.sh") + "\" \"" + bin + "\"");
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            string output;
            using (Process p = Process.Start(psi))
            {
                output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, output);
            }

            Assert.Contains("StartMeasurement: клиент 1, GetLastErr 0", output);
            int first = int.Parse(Regex.Match(output, @"GetMeasurementData: (\d+)").Groups[1].Value);
            Assert.True(first > 0, output);
            // the second client joined after 3 s and ran 1 s: its results are its own, not the first client's
            int second = int.Parse(Regex.Match(output, @"GetMeasurementData клиент 2: (\d+)").Groups[1].Value);
            Assert.InRange(second, 1, first - 1);
            // the buffered results are the device's 220 V, 5 A, 50 Hz
            Assert.Equal(50, Number(output, "F"), 1);
            Assert.Equal(220, Number(output, "U1"), 0);
            Assert.Equal(5, Number(output, "I1"), 1);
            Assert.Contains("StartMistake: 0", output);
            // the example's meter constant is the stand-in meter's own: the error is near zero
            Assert.Contains("IsMistake: 1, GetMistake: ", output);
            Assert.InRange(Number(output, "GetMistake:"), -0.1, 0.1);
            Assert.Contains("IsMistake повторно: 0", output);
            Assert.Contains("GetLastErr: 0", output);
        }

        private static double Number(string output, string name)
        {
            string text = Regex.Match(output, @"\b" + Regex.Escape(name) + @" (-?[\d.,]+)").Groups[1].Value;
            return double.Parse(text.Replace(',', '.'), CultureInfo.InvariantCulture);
        }
    }
}
