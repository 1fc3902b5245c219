// Tests of the BraraLin command line: each command group through BraraLin.Model.ConnectionManager's
// ExecuteCommand, joined as BraraLin's Main joins it, against the stand-in service; then its argument rules.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using ConnectionManager = BraraLin.Model.ConnectionManager;
using DraroTix.Model;
using Xunit;

namespace Tests
{
    public sealed class BraraLinService : IDisposable
    {
        public readonly ServiceStandInHelper Service;
        readonly string _accounts = Path.GetTempFileName();

        public BraraLinService()
        {
            File.WriteAllText(_accounts, @"{""accounts"":{""selected"":0,""list"":[{""account"":""acme"",""username"":""alice""},
                {""account"":""acme"",""username"":""bob"",""alwaysOn"":true}]},
                ""version"":{""major"":7,""minor"":3,""git"":""a1b2c3d"",""date"":""2024-05-01"",""time"":""12:00""},
                ""logLevels"":{""file"":""INF""},""info"":{""ManagedNetworksConfig"":{""networks"":[""office""]}},
                ""stats"":{""sNme"":""Amsterdam"",""utilization"":[{""name"":""tun"",""utilization"":7}]}}");
            Service = new ServiceStandInHelper("--accounts \"" + _accounts + "\" --pincode 4321");
            CytelioRegistry.Create();
            AccountsManager.Create();
        }

        public void Dispose()
        {
            Service.Dispose();
            File.Delete(_accounts);
        }
    }

    // Each test leaves the service as it found it: alice selected, not connected.
    [Collection("VpnService")]
    public class BraraLinTests : IClassFixture<BraraLinService>
    {
        readonly ServiceStandInHelper _service;

        public BraraLinTests(BraraLinService fixture)
        {
            _service = fixture.Service;
        }

        // One command line as BraraLin's Main runs it: its exit code, what it printed and what it traced. The handler
        // that "home perf" adds stays for the process and prints on later state updates, so outputs are searched.
        static (int Code, string Output, string Trace) Run(string commandLine)
        {
            var args = commandLine.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // BraraLin runs one command a process: the switch values that an earlier command left are cleared.
            foreach (var field in new[] { "User", "Account", "Password", "Pop" })
                typeof(ConnectionManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ConnectionManager.Instance, string.Empty);
            var output = new StringWriter();
            var trace = new StringWriter();
            var listener = new TextWriterTraceListener(trace);
            var console = Console.Out;
            Console.SetOut(output);
            Trace.Listeners.Add(listener);
            try
            {
                var run = Task.Run(() => ConnectionManager.Instance.ExecuteCommand(args));
                Assert.True(run.Wait(30000), "no end: " + commandLine);
                listener.Flush();
                return (run.Result, output.ToString(), trace.ToString());
            }
            finally
            {
                Trace.Listeners.Remove(listener);
                Console.SetOut(console);
            }
        }

        // The last message of a command that reached the service.
        string Told(string command) => _service.Last(command);

        void SetState(string state)
        {
            _service.Command("state " + state);
            Thread.Sleep(300);
        }

        [Theory]
        [InlineData("", 64, "ERROR: Use help parameter to get command line parameters list")]
        [InlineData("log", 64, "ERROR: Wrong parameters provided: log")]
        [InlineData("foo bar", 64, "ERROR: Wrong parameters provided: foo")]
        [InlineData("help", 0, "BraraLin command line interface")]
        public void NoArgumentsWrongCommandAndHelp(string commandLine, int code, string printed)
        {
            var r = Run(commandLine);
            Assert.Equal(code, r.Code);
            Assert.Contains(printed, r.Output);
        }

        [Fact]
        public void VersionPrintsTheServiceVersionAndTheInstalledOne()
        {
            var r = Run("version pbs /git");
            Assert.Equal(0, r.Code);
            Assert.Contains("7.3 git revision a1b2c3d committed 2024-05-01 12:00", r.Output);
            Assert.Contains("7.3" + Environment.NewLine, Run("version pbs").Output);
            Assert.Equal(InstalledVersion.ToString() + Environment.NewLine, Run("version setup").Output);
        }

        [Fact]
        public void UserNewSetpopSelectListDelete()
        {
            Assert.Equal(0, Run("user new /name carol /account acme /password s3cret").Code);
            Assert.Contains("\"username\": \"carol\", \"password\": \"s3cret\"", Told("MigrateCredentials"));
            Assert.Equal(0, Run("user setpop /name carol /account acme /pop pop-fra").Code);
            Assert.Equal(0, Run("user select /name alice /account acme").Code);
            Assert.Contains(string.Join(Environment.NewLine, "Account:acme,\tUser:alice,\tPoP:Automatic", "Account:acme,\tUser:bob,\tPoP:Automatic",
                                        "Account:acme,\tUser:carol,\tPoP:pop-fra"), Run("user list").Output);
            Assert.Equal(0, Run("user delete /name carol /account acme").Code);
            Assert.Contains("False", Run("user exists /name carol /account acme").Output);
        }

        [Theory]
        [InlineData(null, "user new /name carol /account acme", 65, "Not provided all parameters")]
        [InlineData(null, "user select /name nobody /account acme", 65, "No user available")]
        [InlineData(null, "user delete /name nobody /account acme", 65, "No user available")]
        [InlineData(null, "user select /name xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx /account yyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyyy", 65, "User/Account length exceed 113 chars")]
        [InlineData("Running", "user delete /name alice /account acme", 64, "Don't allow user management while not Disconnected")]
        [InlineData(null, "user file x", 70, "no longer supported")]
        public void UserRefusals(string state, string commandLine, int code, string printed)
        {
            if (state != null) SetState(state);
            try
            {
                var r = Run(commandLine);
                Assert.Equal(code, r.Code);
                Assert.Contains(printed, r.Output);
            }
            finally
            {
                if (state != null) SetState("WaitingForCredentials");
            }
        }

        [Fact]
        public void SettingsSplitTunnelFile()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "Include\n10.1.0.0,255.255.0.0\n");
            try
            {
                Assert.Equal(0, Run("settings split_tunnel_file " + file).Code);
                Assert.Contains("\"enabled\": true, \"filepath\": \"" + file + "\"", Told("SplitTunnelUpload"));
                File.Delete(file);
                Assert.Equal(68, Run("settings split_tunnel_file " + file).Code);
            }
            finally
            {
                File.Delete(file);
            }
        }

        // The selected account's flag reaches the service, and nothing else: the state stays WAITING_FOR_CREDENTIALS (2).
        [Fact]
        public void SettingsConnectOnStart()
        {
            try
            {
                Assert.Equal(0, Run("settings connect_on_start enable").Code);
                Assert.Contains("\"username\": \"alice\", \"userConnectStartup\": true", Told("UpdateCredentialsGuiConnectOnBoot"));
                Assert.Equal(2, Run("home state").Code);
            }
            finally
            {
                Run("settings connect_on_start disable");
            }
        }

        // Commands whose job is one message to the service.
        [Theory]
        [InlineData("settings split_tunnel_mode enable", "LocalSplitTunnelEnable", "\"enableLocalSt\": { \"enabled\": true }")]
        [InlineData("home dpa on", "PrivateAccessButtonStateUpdate", "\"disablePaButtonState\": { \"disabled\": true }")]
        [InlineData("home allowlan on", "UserLanBlockingBypassStateUpdate", "\"userLbBypassState\": { \"bypassActive\": true }")]
        [InlineData("ua serialize", "SerializeForUpgrade", "\"cmd\": \"SerializeForUpgrade\"")]
        [InlineData("upgrade check", "UserCheckForUpgrade", "\"cmd\": \"UserCheckForUpgrade\"")]
        public void CommandReachesTheService(string commandLine, string command, string body)
        {
            Assert.Equal(0, Run(commandLine).Code);
            Assert.Contains(body, Told(command));
        }

        [Fact]
        public void HomeConnectStateDisconnect()
        {
            try
            {
                Assert.Equal(0, Run("home connect").Code);
                Thread.Sleep(1500);
                var r = Run("home state");
                Assert.Equal(14, r.Code);
                Assert.Contains("Status      : CONNECTED 14", r.Output);
                Assert.Contains("PoP Name         : Amsterdam", r.Output);
                Assert.Contains("\"ServiceState\": \"Running\"", Run("home state /json").Output);
                Assert.Contains("\"state\": \"AppStateRunning\"", Run("home state /jsonraw").Output);
                Assert.Equal(0, Run("home disconnect").Code);
                Assert.Contains("\"cmd\": \"VPNStop\"", Told("Vpnstop"));
            }
            finally
            {
                SetState("WaitingForCredentials");
            }
        }

        [Theory]
        [InlineData("Running", "home connect", 66, "Wrong initial state Running")]
        [InlineData("TunnelNoDevice", "home connect", 74, "Adapter is currently disabled")]
        [InlineData("WaitingForCredentials", "home disconnect", 66, "Wrong initial state WaitingForCredentials")]
        [InlineData("Running", "home cancel", 66, "Wrong initial state Running")]
        [InlineData("CytelioConnecting", "home cancel", 0, "")]
        [InlineData("Bypass", "home state", 9, "Status      : BYPASS 9")]
        [InlineData("ServiceNotResponding", "home state", 13, "SERVICE_NOT_RESPONDING 13")]
        [InlineData("Running", "home perf", 0, "Utilization tun 7%")]
        [InlineData("WaitingForCredentials", "home uistate", 64, "Is UI App (PrinoRix.exe) running ?")]
        [InlineData("WaitingForCredentials", "home dpa", 64, "must be (one of) on or off")]
        [InlineData("WaitingForCredentials", "home bypass start", 66, "bypass is only available in Always-On mode")]
        [InlineData("WaitingForCredentials", "home bypass stop now", 64, "does not accept arguments")]
        public void HomeExitCodes(string state, string commandLine, int code, string printed)
        {
            SetState(state);
            try
            {
                var r = Run(commandLine);
                Assert.Equal(code, r.Code);
                Assert.Contains(printed, r.Output);
            }
            finally
            {
                SetState("WaitingForCredentials");
            }
        }

        [Fact]
        public void HomeBypassStartAndStop()
        {
            Assert.Equal(0, Run("user select /name bob /account acme").Code);
            try
            {
                Assert.Equal(71, Run("home bypass start --pincode 1").Code);
                var r = Run("home bypass start --pincode 4321 --reason travel");
                Assert.Equal(0, r.Code);
                Assert.Contains("BypassResult: BypassEnabled", r.Output);
                Assert.Contains("BypassResult: BypassStopDone", Run("home bypass stop").Output);
            }
            finally
            {
                SetState("WaitingForCredentials");
                Run("user select /name alice /account acme");
            }
        }

        [Fact]
        public void LogSetGetReset()
        {
            Assert.Equal(0, Run("log set /file DBG /ssl ERR").Code);
            var r = Run("log get");
            Assert.Equal(0, r.Code);
            Assert.Contains("file=DBG\nssl=ERR", r.Output);
            var reset = Run("log reset").Output;
            Assert.Contains("file=INF", reset);
            Assert.DoesNotContain("ssl=", reset);
        }

        [Fact]
        public void InfoPrintsTheServiceJson()
        {
            var r = Run("info managed_networks_config");
            Assert.Equal(0, r.Code);
            var json = "{ \"networks\": [ \"office\" ] }";
            Assert.Contains("ManagedNetworksConfig: (length " + json.Length + ")" + Environment.NewLine + json, r.Output);
            Assert.Equal(64, Run("info foo").Code);
        }

        [Fact]
        public void RecordStartStatusStop()
        {
            var r = Run("record start -m 5 --silent");
            Assert.Equal(0, r.Code);
            Assert.Contains("CSS Record requested for 5 minutes (silent mode)", r.Output);
            Assert.Contains("CSS Record started successfully", r.Output);
            Assert.Contains("CSS Record is active: remaining=", Run("record status").Output);
            Assert.Contains("CSS Record stopped successfully", Run("record stop").Output);
            Assert.Equal(66, Run("record stop").Code);
        }

        [Fact]
        public void AntiTamperEnableAndStatus()
        {
            var r = Run("antitamper enable monitor");
            Assert.Equal(0, r.Code);
            Assert.Contains("Succeeded.", r.Output);
            Assert.Contains("\"protectionLevel\": \"Monitor\"", Told("AntiTamperRequest"));
            Assert.Contains("ProtectionLevel : Monitor", Run("antitamper status").Output);
        }

        [Theory]
        [InlineData("/namexyz alice /accountxyz acme", "True")]
        [InlineData("/n alice /a acme", "False")]
        public void UserSwitchesArePrefixes(string switches, string printed)
        {
            Assert.Contains(printed + Environment.NewLine, Run("user exists " + switches).Output);
        }

        [Theory]
        [InlineData("antitamper disable 98765 5x", "98765", "antitamper disable ******** 5x")]
        [InlineData("home bypass start --pincode 98765", "98765", "home bypass start --pincode ********")]
        [InlineData("user foo /na alice /pass s3cret", "s3cret", "user foo /na alice /pass ********")]
        public void SecretsAreMaskedInTheTrace(string commandLine, string secret, string masked)
        {
            var trace = Run(commandLine).Trace;
            Assert.Contains("BraraLin " + masked, trace);
            Assert.DoesNotContain(secret, trace);
        }

        // A wrong pincode: the request reaches the service, which refuses it.
        [Theory]
        [InlineData("", "\"bypassSource\": \"Manual\"", "\"requestTimeout\": 900")]
        [InlineData("2h", "\"bypassSource\": \"Manual\"", "\"requestTimeout\": 7200")]
        [InlineData("30M", "\"bypassSource\": \"Manual\"", "\"requestTimeout\": 1800")]
        [InlineData("100s action", "\"bypassSource\": \"Action\"", "\"requestTimeout\": 100")]
        [InlineData("45 Uninstall", "\"bypassSource\": \"Uninstall\"", "\"requestTimeout\": 45")]
        [InlineData("uninstall", "\"bypassSource\": \"Uninstall\"", "\"requestTimeout\": 900")]
        public void AntiTamperDisableTimeoutAndSource(string rest, string source, string timeout)
        {
            var r = Run("antitamper disable 1111 " + rest);
            Assert.Equal(10003, r.Code);
            Assert.Contains("AT command failed: Invalid Code", r.Output);
            var told = Told("AntiTamperRequest");
            Assert.Contains(source, told);
            Assert.Contains(timeout, told);
        }

        [Theory]
        [InlineData("antitamper enable foo", "Invalid protection level for enabling antitamper. Valid options are Off, Silent, Monitor, Protect.")]
        [InlineData("antitamper disable", "Invalid or missing pincode for disabling antitamper.")]
        [InlineData("antitamper disable 1111 xh", "Invalid timeout format for disabling antitamper.")]
        [InlineData("antitamper disable 1111 1h foo", "Invalid bypass source for disabling antitamper.")]
        public void AntiTamperUsageErrors(string commandLine, string printed)
        {
            var r = Run(commandLine);
            Assert.Equal(64, r.Code);
            Assert.Contains(printed, r.Output);
        }
    }
}
