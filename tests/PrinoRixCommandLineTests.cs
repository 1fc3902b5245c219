// Tests of PrinoRix's command line: Program's handlers read the process's own command line, so each command
// runs in the built PrinoRix.exe from its start, against the stand-in service; then ConnectCommandParameters' rules.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests
{
    [Collection("VpnService")]
    public class PrinoRixCommandLineTests
    {
        static readonly string Dir = Path.GetDirectoryName(new Uri(typeof(PrinoRixCommandLineTests).Assembly.CodeBase).LocalPath);
        static readonly string Exe = Path.GetFullPath(Path.Combine(Dir, "..", "..", "..", "..", "DraroTix", "bin",
                                                                   Path.GetFileName(Path.GetDirectoryName(Dir)), "net48", "PrinoRix.exe"));
        const string Alice = @"{""account"":""acme"",""username"":""alice""}";
        const string AliceOnBoot = @"{""account"":""acme"",""username"":""alice"",""userConnectStartup"":true}";

        // PrinoRix.exe run with a command line; what it writes to its console is gathered.
        sealed class Run : IDisposable
        {
            readonly Process _process;
            readonly StringBuilder _output = new StringBuilder();

            public Run(string commandLine)
            {
                bool windows = Environment.OSVersion.Platform == PlatformID.Win32NT;
                _process = new Process
                {
                    StartInfo = new ProcessStartInfo(windows ? Exe : "mono", (windows ? "" : "\"" + Exe + "\" ") + commandLine)
                    {
                        UseShellExecute = false,
                        RedirectStandardOutput = true,
                    }
                };
                _process.OutputDataReceived += (s, e) => { lock (_output) _output.AppendLine(e.Data); };
                _process.Start();
                _process.BeginOutputReadLine();
            }

            public int Id => _process.Id;
            public string Output { get { lock (_output) return _output.ToString(); } }

            public int Exit()
            {
                Assert.True(_process.WaitForExit(30000), "PrinoRix did not end: " + Output);
                _process.WaitForExit();
                return _process.ExitCode;
            }

            // The main window, started: the trace says so.
            public void Started() => Until(() => Traced(this, "SESSION STARTED"));
            // The main window, past its splash screen.
            public void PastSplash() => Until(() => Traced(this, "SetScreen(Screen_Connect)"));

            public void Dispose()
            {
                if (!_process.HasExited) _process.Kill();
                _process.WaitForExit(10000);
                _process.Dispose();
            }
        }

        static void Until(Func<bool> done) => Assert.True(SpinWait.SpinUntil(done, 20000));

        // PrinoRix's trace: the newest PrinoRix.Trace.*.log in the temporary folder, which every PrinoRix writes to.
        static string[] TraceLines()
        {
            var file = new DirectoryInfo(Path.GetTempPath()).GetFiles("PrinoRix.Trace.*.log").OrderBy(f => f.LastWriteTimeUtc).Last();
            using (var stream = new FileStream(file.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                return new StreamReader(stream).ReadToEnd().Split('\n');
        }

        static bool Traced(Run run, string text) => TraceLines().Any(l => l.Contains("[" + run.Id + ":") && l.Contains(text));

        static void WithService(string accounts, Action<ServiceStandInHelper> test)
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, @"{""accounts"":{""selected"":0,""list"":[" + accounts + "]}}");
            try
            {
                using (var service = new ServiceStandInHelper("--accounts \"" + file + "\""))
                    test(service);
            }
            finally { File.Delete(file); }
        }

        // What the service's "show" prints of a command's last message, or of its accounts ("{ \"list\"").
        static string Shown(ServiceStandInHelper service, string start)
        {
            int seen = service.Output.Length;
            service.Command("show");
            Until(() => service.Output.Skip(seen).Any(l => l.StartsWith(start)));
            return service.Output.Skip(seen).Last(l => l.StartsWith(start));
        }

        static string TempFile(string text)
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, text);
            return file;
        }

        [Fact]
        public void HelpPrintsTheUsage() => WithService(Alice, service =>
        {
            using (var run = new Run("help"))
            {
                Assert.Equal(0, run.Exit());
                Assert.Contains("PrinoRix command line interface", run.Output);
                Assert.Contains("communicate: Send commands to an ALREADY RUNNING PrinoRix application and service", run.Output);
            }
        });

        // Long switch names, a user name with commas, the optional switches, or a configuration file: the window starts.
        [Theory]
        [InlineData("/acc acme /user quill,tarn /pw 9%8@7$6ABCD /addr 203.0.113.10 /keepalive 5", "")]
        [InlineData("/fileconfig {file}", "PrinoRix\nacme\nalice\nsecret\n")]
        public void ConnectStartsTheProgram(string parameters, string file) => WithService(Alice, service =>
        {
            var config = TempFile(file);
            using (var run = new Run("connect " + parameters.Replace("{file}", config)))
                run.Started();
            File.Delete(config);
        });

        [Theory]
        [InlineData("/ac acme /us alice", "", "/pw")]
        [InlineData("/ac acme /us alice /pw", "", "/pw")]
        [InlineData("/a acme /u alice /p secret", "", "/ac[count] /us[er] /pw")]
        [InlineData("/fi {file}", "PrinoRix\nacme\nalice\n", "/pw")]
        public void ConnectPrintsWhatIsMissing(string parameters, string file, string missing) => WithService(Alice, service =>
        {
            var config = TempFile(file);
            using (var run = new Run("connect " + parameters.Replace("{file}", config)))
            {
                Assert.Equal(0, run.Exit());
                var lines = run.Output.Split('\n').Select(l => l.Trim());
                Assert.Contains("Error: Wrong 'connect' command parameters:", lines);
                Assert.Equal(missing, string.Join(" ", lines.Where(l => l.EndsWith("not provided")).Select(l => l.Split(' ')[0])));
                Assert.False(Traced(run, "SESSION STARTED"));
            }
            File.Delete(config);
        });

        // The account given is selected at the service (one of its list, or one it adds), then started.
        [Theory]
        [InlineData("globex", "bob", 1)]
        [InlineData("initech", "carol", 2)]
        public void ConnectSelectsTheAccountAndStarts(string account, string user, int selected) =>
            WithService(Alice + @",{""account"":""globex"",""username"":""bob""}", service =>
        {
            using (var run = new Run("connect /ac " + account + " /us " + user + " /pw x"))
                Until(() => Shown(service, "{ \"state\"").Contains("AppStateRunning"));
            Assert.Contains("\"selected\": " + selected, Shown(service, "{ \"selected\""));
            Assert.Contains("VPN Vpnstart", service.Output);
        });

        // "/st on|off" sets the selected account's connect on startup at the service; another value leaves it.
        [Fact]
        public void ConnectStartupSwitchSetsConnectOnStartup() => WithService(Alice, service =>
        {
            foreach (var (value, set) in new[] { ("on", true), ("maybe", true), ("off", false) })
            {
                int sent = service.Output.Count(l => l == "VPN UpdateCredentialsGuiConnectOnBoot");
                using (var run = new Run("connect /ac acme /us alice /st " + value))
                    Assert.Equal(0, run.Exit());
                Until(() => service.Output.Count(l => l == "VPN UpdateCredentialsGuiConnectOnBoot") == sent + (value == "maybe" ? 0 : 1));
                Assert.Equal(set, Shown(service, "{ \"list\"").Contains("\"userConnectStartup\": true"));
            }
        });

        [Fact]
        public void CommunicateStatePrintsAndReturnsTheState() => WithService(Alice, service =>
        {
            service.Command("state Running");
            Until(() => Shown(service, "{ \"state\"").Contains("AppStateRunning"));
            using (var run = new Run("communicate /state"))
            {
                Assert.Equal(7, run.Exit());
                Assert.Contains("Running 7", run.Output);
            }
        });

        // A window message cannot reach another Mono process: the flag is taken, or its error printed.
        [Theory]
        [InlineData("/stop", false)]
        [InlineData("/ias cytelio://ias?code=1", false)]
        [InlineData("/ias", true)]
        [InlineData("/bogus", true)]
        [InlineData("", true)]
        public void CommunicateTakesItsFlag(string flag, bool error) => WithService(Alice, service =>
        {
            using (var run = new Run("communicate " + flag))
            {
                Assert.Equal(0, run.Exit());
                Assert.Equal(error, run.Output.Contains("Error communication command: action flag not provided"));
            }
        });

        [Theory]
        [InlineData("/startup_on", Alice, true)]
        [InlineData("/startup_off", AliceOnBoot, false)]
        public void CommunicateStartupSetsConnectOnStartup(string flag, string account, bool set) => WithService(account, service =>
        {
            using (var run = new Run("communicate " + flag))
                Assert.Equal(0, run.Exit());
            Until(() => service.Output.Contains("VPN UpdateCredentialsGuiConnectOnBoot"));
            Assert.Equal(set, Shown(service, "{ \"list\"").Contains("\"userConnectStartup\": true"));
        });

        // The dialog is answered with its GOT IT button.
        [Fact]
        public void UploadAsksAndSendsTheFile() => WithService(Alice, service =>
        {
            var file = TempFile("Include\n10.0.0.0/8\n");
            using (var run = new Run("upload " + file))
            {
                Xdotool("mousemove --window " + Xdotool("search --sync --onlyvisible --name \"GOT IT\"") + " 10 10 click 1");
                Assert.Equal(0, run.Exit());
            }
            Assert.Contains("\"uploadStFile\": { \"enabled\": true, \"filepath\": \"" + file + "\" }", Shown(service, "SplitTunnelUpload: "));
            File.Delete(file);
        });

        // With no main window the file's error goes to the trace only.
        [Fact]
        public void UploadOfAWrongFileSendsNothing() => WithService(Alice, service =>
        {
            var file = TempFile("Include\n10.0.0.1/8\n");
            using (var run = new Run("upload " + file))
            {
                Assert.Equal(0, run.Exit());
                Assert.True(Traced(run, "Load Split Tunnel Configuration File Error:IP address '10.0.0.1' did not match Netmask '255.0.0.0'"));
            }
            Assert.DoesNotContain("VPN SplitTunnelUpload", service.Output);
            File.Delete(file);
        });

        [Fact]
        public void CollectDevPostureSaysHelloAndSendsTheRequest() => WithService(Alice, service =>
        {
            using (var run = new Run("collect-dev-posture"))
                Assert.Equal(0, run.Exit());
            Until(() => Enumerable.Reverse(service.Output).Take(2).SequenceEqual(new[] { "VPN CollectDevicePosture", "VPN UiRegister" }));
        });

        // The trace lines of these commands carry no process id: they are looked for after the run's header line.
        [Theory]
        [InlineData("clnpswd a b c", "Remove \"a\" \"b\" \"c\"")]
        [InlineData("clnpswd", "Absent argument(s)")]
        [InlineData("cncredentials {file}", "Adding users from *.cncredentials file is no longer supported")]
        public void LegacyCommandsWriteTheirTraceLine(string command, string line) => WithService(Alice, service =>
        {
            var file = TempFile("");
            using (var run = new Run(command.Replace("{file}", file)))
            {
                Assert.Equal(0, run.Exit());
                var trace = TraceLines();
                int start = Array.FindLastIndex(trace, l => l.Contains(", PID: " + run.Id + " "));
                Assert.Contains(trace.Skip(start), l => l.TrimEnd() == line);
            }
            File.Delete(file);
        });

        [Fact]
        public void ConsoleShowsTheLog() => WithService(Alice, service =>
        {
            using (var run = new Run("/console"))
                Until(() => run.Output.Contains("SESSION STARTED"));
        });

        [Theory]
        [InlineData(Alice, false)]
        [InlineData(AliceOnBoot, true)]
        public void ConnectOnStartupStartsOnlyWhenAskedTo(string account, bool starts) => WithService(account, service =>
        {
            using (var run = new Run("/ConnectOnStartup"))
            {
                if (starts)
                {
                    run.Started();
                    Assert.Contains("VPN Vpnstart", service.Output);
                }
                else
                {
                    Assert.Equal(0, run.Exit());
                    Assert.True(Traced(run, "Run with /ConnectOnStartup switch but no right conditions defined"));
                }
            }
        });

        // xdotool on the display: "search" a visible window by name (Mono gives each control an X window with its text).
        static string Xdotool(string args)
        {
            var p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true });
            Assert.True(p.WaitForExit(20000), "xdotool " + args);
            return p.StandardOutput.ReadToEnd().Split('\n')[0];
        }

        // The service answers Running to the always-on start while the window loads: the window opens, connected.
        [Fact]
        public void AlwaysOnStartOpensTheWindowConnected() => WithService(@"{""account"":""acme"",""username"":""alice"",""alwaysOn"":true}", service =>
        {
            using (var run = new Run(""))
                Until(() => Xdotool("search --onlyvisible --name ^Connected$") != "");
        });

        // Connected, the tray's Exit (a tray host, trayer, shows the icon) and YES: VPNStop reaches the service, the process ends.
        [Fact]
        public void TrayExitWhileConnectedEndsTheProcess() => WithService(Alice, service =>
        {
            var tray = Process.Start("trayer", "--edge top --widthtype request");
            try
            {
                service.Command("state Running");
                using (var run = new Run(""))
                {
                    Until(() => Xdotool("search --onlyvisible --name ^Connected$") != "");
                    // The menu's last item is Exit; the dialog's second button, YES, is 140x44 at 267,106.
                    Xdotool("mousemove --window " + Xdotool("search --sync --name ^panel$") + " 12 12 click 3 sleep 1 key Up Return");
                    Xdotool("mousemove --window " + Xdotool("search --sync --onlyvisible --name ^ApproveDeleteUser$") + " 337 128 click 1");
                    run.Exit();
                    Assert.Contains("VPN Vpnstop", service.Output);
                }
            }
            finally { tray.Kill(); }
        });

        // The service asks for the logs without saying what for: they are zipped and uploaded, and the program goes on.
        [Fact]
        public void LogsAskedForWithoutTheirMessageAreUploaded() => WithService(Alice, service =>
        {
            using (var run = new Run(""))
            {
                run.PastSplash();
                service.Command("push extra CollectAndUploadLogs {}");
                Until(() => service.Output.Contains("VPN UploadLogs"));
            }
        });

        // Here (no Windows 10, no Azure AD join) the token request ends at the join check; Main waits for it when the
        // window closes, which the service's exit makes it do.
        [Fact]
        public void AcquireCytelioTokenRunsToItsResult() => WithService(Alice, service =>
        {
            using (var run = new Run("/AcquireCytelioToken"))
            {
                run.PastSplash();
                service.Command("exit");
                Assert.Equal(0, run.Exit());
                Assert.True(Traced(run, "AcquireCytelioToken: Join type isn't device joined. Exit without acquiring"));
                Assert.True(Traced(run, "taskAcquireCytelioToken complete normally"));
            }
        });
    }
}
