/*
 * Checks the InfRegister.exe console program end to end: each test runs it through Run, which
 * starts it under Mono with TMPDIR and WINDIR pointed inside a per-instance temp root, waits,
 * requires exit code 0, and returns the log text it wrote, deleting the file. Even runs that are
 * refused must exit with 0, so the tests learn success or failure only from the success and
 * GetLastError lines of that log.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs the built InfRegister.exe under Mono on the setupapi stand-in, with its own temp
    /// folder (the log) and WINDIR (the driver store).
    /// </summary>
    public class InfRegisterTests : IDisposable
    {
        /// <summary>
        /// A new GUID folder for each instance, and xUnit makes a new instance for each test, so
        /// tests never share a driver store or a log.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "InfRegisterTests", Guid.NewGuid().ToString());

        public void Dispose()
        {
            // Guarded so that Dispose does not throw when the root folder does not exist.
            if (Directory.Exists(_root))
                Directory.Delete(_root, true);
        }

        private string Run(string inf)
        {
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            var start = new ProcessStartInfo("mono", $"\"{Path.Combine(bin, "InfRegister.exe")}\" \"{inf}\"")
            {
                UseShellExecute = false,
            };
            start.EnvironmentVariables["TMPDIR"] = Path.Combine(_root, "tmp");
            start.EnvironmentVariables["WINDIR"] = Path.Combine(_root, "windows");
            // Puts the test output folder on the native library search path of the started
            // process.
            start.EnvironmentVariables["LD_LIBRARY_PATH"] = bin;
            // Created before the start so that the log written under TMPDIR has a folder to go
            // into.
            Directory.CreateDirectory(Path.Combine(_root, "tmp"));
            using (var process = Process.Start(start))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
            var log = Path.Combine(_root, "tmp", "InfRegister.log");
            var text = File.ReadAllText(log);
            // Deleting the log means a second Run in the same test reads only its own run's lines.
            File.Delete(log);
            return text;
        }

        [Fact]
        public void NewInfGoesIntoTheStoreOnceThenIsRefused()
        {
            var inf = Path.Combine(_root, "driver.inf");
            // The root must exist before the .inf is written, because Run creates only its tmp
            // folder.
            Directory.CreateDirectory(_root);
            File.WriteAllText(inf, "[Version]\r\nSignature=\"$WINDOWS NT$\"\r\n");
            var copy = Path.Combine(_root, "windows", "INF", "oem0.inf");

            var log = Run(inf);
            Assert.Contains("success:True", log);
            Assert.Contains("Destination:" + copy, log);
            Assert.Equal(File.ReadAllText(inf), File.ReadAllText(copy));

            // The second run of the same file must be refused, with the code 80 on the line just
            // before LastErrorMessage.
            log = Run(inf);
            Assert.Contains("success:False", log);
            Assert.Contains("GetLastError:80" + Environment.NewLine + "LastErrorMessage:", log);
        }

        [Fact]
        public void MissingInfLogsFileNotFound()
        {
            // No file is written here; the newline after 2 keeps codes such as 20 from matching.
            var log = Run(Path.Combine(_root, "missing.inf"));
            Assert.Contains("success:False", log);
            Assert.Contains("GetLastError:2" + Environment.NewLine, log);
        }
    }
}
