// Part of the FreeNFS stand-in: makes the process answer to its own name under Mono, as the real jycommon.exe does on Windows.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace jycommon
{
    /// <summary>
    /// Under Mono on Linux a managed program's process is named after the runtime ("mono-sgen"),
    /// and the process that started it sees it under the runtime's full path, so
    /// Process.GetProcessesByName("jycommon"), which the manager uses to find, wait for and kill
    /// the NFS server, would never find it. Own() starts this program again under a copy of the
    /// runtime named jycommon and ends the first process: the server then runs as "jycommon" for
    /// every other process, its starter included.
    /// </summary>
    internal static class ProcessName
    {
        private const string Name = "jycommon";

        [DllImport("libc", SetLastError = true)]
        private static extern int chmod(string path, int mode);

        public static void Own(string[] args)
        {
            if (Type.GetType("Mono.Runtime") == null || Environment.OSVersion.Platform != PlatformID.Unix)
            {
                return;
            }
            string runtime;
            using (Process self = Process.GetCurrentProcess())
            {
                // Mono names its own process after the entry assembly; others see the runtime.
                runtime = self.MainModule.FileName;
            }
            if (Path.GetFileName(runtime) == Name)
            {
                return;
            }
            try
            {
                string copy = Path.Combine(Path.GetTempPath(), "jycommon-runtime", Name);
                if (!File.Exists(copy) || new FileInfo(copy).Length != new FileInfo(runtime).Length)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(copy));
                    string part = copy + "." + Process.GetCurrentProcess().Id;
                    File.Copy(runtime, part, true);
                    chmod(part, Convert.ToInt32("755", 8));
                    File.Delete(copy);
                    File.Move(part, copy);
                }
                StringBuilder arguments = new StringBuilder(Quote(Assembly.GetEntryAssembly().Location));
                foreach (string arg in args)
                {
                    arguments.Append(' ').Append(Quote(arg));
                }
                ProcessStartInfo start = new ProcessStartInfo(copy, arguments.ToString());
                start.UseShellExecute = false;
                Process.Start(start);
                Environment.Exit(0);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("jycommon: keeps the runtime's process name: " + e.Message);
            }
        }

        private static string Quote(string arg)
        {
            return "\"" + arg.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
