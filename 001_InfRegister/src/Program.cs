/*
 * Copies a driver INF file named on the command line into the Windows INF store through
 * SetupCopyOEMInf, writing each step to a log file in the temp folder. The INF path comes from the
 * first argument that does not start with a dash, and is resolved against the folder of the
 * running executable. After the call, the code logs the result and the destination name the API
 * wrote back. On failure it also logs the Win32 error code and its system message.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace InfRegister
{
    internal class Program
    {
        /// <summary>
        /// SetLastError = true makes the runtime keep the native error code, so
        /// Marshal.GetLastWin32Error can read it after the call returns.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("setupapi.dll", SetLastError = true)]
        private static extern bool SetupCopyOEMInf(
                string SourceInfFileName,
                string OEMSourceMediaLocation,
                OemSourceMediaType OEMSourceMediaType,
                OemCopyStyle CopyStyle,
                StringBuilder DestinationInfFileName,
                int DestinationInfFileNameSize,
                ref int RequiredSize,
                string DestinationInfFileNameComponent);

        [System.Runtime.InteropServices.DllImport("setupapi.dll", SetLastError = true)]
        private static extern bool SetupUninstallOEMInf(
            string InfFileName,
            SetupUOInfFlags Flags,
            IntPtr Reserved);


        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern uint GetLastError();

        /// <summary>
        /// These values are passed unchanged to the native call, so they must match the setupapi
        /// constants.
        /// </summary>
        internal enum OemSourceMediaType
        {
            SPOST_NONE = 0x00000000,
            SPOST_PATH = 0x00000001,
            SPOST_URL = 0x00000002,
            SPOST_MAX = 0x00000003,
        }

        internal enum OemCopyStyle
        {
            SP_COPY_NEWER = 0x00000004,
            SP_COPY_NEWER_ONLY = 0x00010000,
            SP_COPY_OEMINF_CATALOG_ONLY = 0x00040000,
        }

        enum SetupUOInfFlags : uint
        {
            NONE = 0x00000000,
            SUOI_FORCEDELETE = 0x00000001
        }



        static bool IsLoggingEnabled => true;
        static bool IsInstall { get; } = true;


        /// <summary>
        /// Element 0 of GetCommandLineArgs is the program itself, hence Skip(1); for the arguments
        /// "-q driver.inf" this yields "driver.inf".
        /// </summary>
        static string InfPath
        {
            get
            {
                foreach (var arg in Environment.GetCommandLineArgs().Skip(1))
                {
                    if (arg.StartsWith("-") == false)
                    {
                        return arg;
                    }
                }
                return null;
            }
        }

        static string ExePath => Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        /// <summary>
        /// Null when no non-dash argument was given, so the copy fails and is logged. An absolute
        /// InfPath is returned unchanged instead of being placed under ExePath.
        /// </summary>
        static string InfPathFull => InfPath == null ? null : Path.Combine(ExePath, InfPath);

        /// <summary>
        /// Each call opens, appends and closes the file, so every line is written out at once;
        /// FileMode.Append creates the file if it is missing.
        /// </summary>
        static void Log(string s)
        {
            if (IsLoggingEnabled == false)
            {
                return;
            }
            var path = Path.Combine(Path.GetTempPath(), "InfRegister.log");
            using (var logFile = File.Open(path, FileMode.Append))
            using (var sw = new StreamWriter(logFile))
            {
                sw.WriteLine(s);
            }
        }

        static void Main(string[] args)
        {
            Log(DateTime.Now.ToString());
            // Unlike InfPath, this loop also logs element 0, the program path.
            foreach (var arg in Environment.GetCommandLineArgs())
            {
                Log($"CommandLine:{arg}");
            }

            Log($"IsInstall:{IsInstall}");
            Log($"ExePath:{ExePath}");

            Log($"InfPath:{InfPath}");
            Log($"InfPathFull:{InfPathFull}");
            // The buffer holds 100 characters for the destination name the API writes back; size
            // receives the length the API needs.
            const int maxBufferSize = 0x00000064;

            var buffer = new StringBuilder(maxBufferSize);
            var size = 0;

            // SP_COPY_NEWER_ONLY asks the API to copy only when the source is newer than an
            // existing copy.
            var success = SetupCopyOEMInf(InfPathFull, "", OemSourceMediaType.SPOST_NONE, OemCopyStyle.SP_COPY_NEWER_ONLY, buffer, buffer.Capacity, ref size, null);
            // The error is read right after SetupCopyOEMInf, before any Log call: Log's file I/O makes
            // platform calls of its own that replace the stored error.
            var error = (uint)System.Runtime.InteropServices.Marshal.GetLastWin32Error();
            Log($"success:{success}");
            Log($"Destination:{buffer}");
            if (success == false)
            {
                try
                {
                    Log($"GetLastError:{error}");
                    // Win32Exception looks up the system message text for the code; the try keeps
                    // a failed lookup from ending the run before DONE is logged.
                    var lastErrorMessage = new Win32Exception((int)error).Message;
                    Log($"LastErrorMessage:{lastErrorMessage}");
                }
                catch (Exception e)
                {
                    Log("could not retrieve last error: " + e.Message);
                }
            }
            Log("DONE");

        }
    }
}
