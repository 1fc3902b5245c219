// Tests of RenriTor: its jobs through BraraLin.Model.ConnectionManager.ExecuteCommand(args, true), joined as
// RenriTor's Main joins it, against the stand-in service; then the rules of the anti-tamper mode. The anti-tamper
// argument parsing and the refused pincode are tested through BraraLin in BraraLinTests.
using System;
using System.IO;
using System.Threading.Tasks;
using ConnectionManager = BraraLin.Model.ConnectionManager;
using DraroTix.Model;
using Xunit;

namespace Tests
{
    public sealed class RenriTorService : IDisposable
    {
        public readonly ServiceStandInHelper Service = new ServiceStandInHelper("--pincode 2468");

        public void Dispose() => Service.Dispose();
    }

    [Collection("VpnService")]
    public class RenriTorTests : IClassFixture<RenriTorService>
    {
        // One command line as RenriTor's Main runs it: its exit code and what it printed.
        internal static (int Code, string Output) Run(string commandLine)
        {
            CytelioRegistry.Create();
            AccountsManager.Create();
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                var run = Task.Run(() => ConnectionManager.Instance.ExecuteCommand(commandLine.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries), true));
                Assert.True(run.Wait(60000), "no end: " + commandLine);
                return (run.Result, output.ToString());
            }
            finally
            {
                Console.SetOut(console);
            }
        }

        [Fact]
        public void HelpShowsOnlyTheAntiTamperCommands()
        {
            var r = Run("help");
            Assert.Equal(0, r.Code);
            Assert.Contains("antitamper disable <pincode> [<timeout>] [<bypassSource>]", r.Output);
            Assert.DoesNotContain("home state", r.Output);
        }

        [Fact]
        public void EnableStatusDisableStatus()
        {
            var r = Run("antitamper enable");
            Assert.Equal(0, r.Code);
            Assert.Contains("Succeeded.", r.Output);
            Assert.Contains("IsActive        : True" + Environment.NewLine + "  ProtectionLevel : Protect", Run("antitamper status").Output);
            r = Run("antitamper disable 2468 10m upgrade");
            Assert.Equal(0, r.Code);
            Assert.Contains("Succeeded.", r.Output);
            r = Run("antitamper status");
            Assert.Equal(0, r.Code);
            Assert.Contains("IsActive        : False", r.Output);
            Assert.Contains("OverrideReason  : TempBypassUpgradeCode", r.Output);
        }

        // The service takes level Off as its configuration: enabling cannot succeed.
        [Fact]
        public void EnableOffEndsWithItsOwnCode()
        {
            var r = Run("antitamper enable off");
            Assert.Equal(10006, r.Code);
            Assert.Contains("ERROR: Anti-tamper enable failed: Off in configuration.", r.Output);
        }

        // In anti-tamper mode every other command is refused, even one that BraraLin runs.
        [Theory]
        [InlineData("", "ERROR: Use help parameter to get command line parameters list")]
        [InlineData("home state", "ERROR: Wrong parameters provided: home")]
        [InlineData("log get", "ERROR: Wrong parameters provided: log")]
        [InlineData("antitamper", "ERROR: Invalid parameters provided for the antitamper command.")]
        [InlineData("antitamper stop", "ERROR: Invalid parameters provided for the antitamper command.")]
        public void OtherCommandsAreUsageErrors(string commandLine, string printed)
        {
            var r = Run(commandLine);
            Assert.Equal(64, r.Code);
            Assert.Contains(printed, r.Output);
        }
    }

    // Without the service (no fixture of this collection runs one here).
    [Collection("VpnService")]
    public class RenriTorWithoutServiceTests
    {
        [Theory]
        [InlineData("antitamper status")]
        [InlineData("antitamper enable")]
        public void ServiceNotResponding(string commandLine)
        {
            var r = RenriTorTests.Run(commandLine);
            Assert.Equal(73, r.Code);
            Assert.Contains("ERROR: Service not responding", r.Output);
        }
    }
}
