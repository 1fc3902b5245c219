// Test helper: starts and stops the stand-in for the VPN background service (stubs/VpnService). The client's pipe
// names are fixed (cytelio-VPN, cytelio-EPP), so there is one service at a time: tests that use it go in the
// collection "VpnService", which runs them one after another.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Tests
{
    [CollectionDefinition("VpnService", DisableParallelization = true)]
    public class VpnServiceCollection { }

    public sealed class ServiceStandInHelper : IDisposable
    {
        readonly Process _process;
        readonly List<string> _output = new List<string>();
        readonly ManualResetEventSlim _ready = new ManualResetEventSlim();

        // arguments: the service's own, e.g. "--accounts <file> --pincode 123456".
        public ServiceStandInHelper(string arguments = "")
        {
            // The test assembly is in tests/bin/<configuration>/net48 (CodeBase: where it was built, before any shadow
            // copy), the service in stubs/VpnService/bin/<configuration>/net48.
            var dir = Path.GetDirectoryName(new Uri(typeof(ServiceStandInHelper).Assembly.CodeBase).LocalPath);
            var exe = Path.GetFullPath(Path.Combine(dir, "..", "..", "..", "..", "stubs", "VpnService", "bin",
                                                    Path.GetFileName(Path.GetDirectoryName(dir)), "net48", "VpnService.exe"));
            bool windows = Environment.OSVersion.Platform == PlatformID.Win32NT;
            _process = new Process
            {
                StartInfo = new ProcessStartInfo(windows ? exe : "mono", (windows ? "" : "\"" + exe + "\" ") + arguments)
                {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                }
            };
            _process.OutputDataReceived += (s, e) =>
            {
                if (e.Data == null) return;
                lock (_output) _output.Add(e.Data);
                if (e.Data == "VpnService: ready") _ready.Set();
            };
            _process.Start();
            _process.BeginOutputReadLine();
            if (!_ready.Wait(20000))
            {
                Dispose();
                throw new InvalidOperationException("The stand-in service did not start: " + exe);
            }
        }

        // One line of the service's standard input, e.g. "push error WrongCredentials", "state Running", "show".
        public void Command(string line)
        {
            _process.StandardInput.WriteLine(line);
            _process.StandardInput.Flush();
        }

        // What the service printed so far: a line per command received, and what "show" prints.
        public string[] Output
        {
            get { lock (_output) return _output.ToArray(); }
        }

        // The last message of a command that reached the service, as "show" prints it (its protobuf JSON), asked again
        // while the message may still be on its way.
        public string Last(string command)
        {
            for (int i = 0; i < 10; i++)
            {
                int seen = Output.Length;
                Command("show");
                Thread.Sleep(300);
                var line = Output.Skip(seen).LastOrDefault(l => l.StartsWith(command + ": "));
                if (line != null) return line;
            }
            return "";
        }

        public void Dispose()
        {
            if (!_process.HasExited)
            {
                try { Command("exit"); } catch (IOException) { }
                if (!_process.WaitForExit(5000)) _process.Kill();
            }
            _process.Dispose();
        }
    }
}
