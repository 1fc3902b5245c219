// Tests of PrinoRix's start: ConnectionManager created and the main window run as Program.Main does,
// against the stand-in service. The process holds one ConnectionManager and the stand-in's exit ends it, so the
// tests of the jobs on its screens (PrinoRixJobsTests.cs) are the rest of the same class, on the same run.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DraroTix;
using DraroTix.Controls;
using DraroTix.MessageBoxes;
using DraroTix.Model;
using Proto.SdpClientEnums;
using Xunit;

namespace Tests
{
    public sealed class PrinoRixWindowRun : IDisposable
    {
        public readonly ServiceStandInHelper Service;
        public AppState StartState;
        readonly string _accounts = Path.GetTempFileName();
        readonly Thread _ui;

        public PrinoRixWindowRun()
        {
            File.WriteAllText(_accounts, @"{""accounts"":{""selected"":0,""list"":[
                {""account"":""acme"",""username"":""alice"",""enableEditManualPopSelection"":true},
                {""account"":""globex"",""username"":""bob"",""alwaysOn"":true,""haveBypass"":true}]},
                ""stats"":{""sNme"":""Frankfurt"",""showUserPrivateAccessButton"":true,""policyMessage"":""Ask your admin""},
                ""antiTamperLevel"":""Protect"",""loginUrl"":""https://sso.ias.example/auth?redirect_uri=x&state=1""}");
            Service = new ServiceStandInHelper("--accounts \"" + _accounts + "\" --pincode 123456");
            var shown = new ManualResetEventSlim();
            // Program.Main's order, on a thread of its own that runs the window until Dispose closes it.
            _ui = new Thread(() =>
            {
                ThreadHelper.Instance.Init();
                CytelioRegistry.Create();
                if (ConnectionManager.Create())
                {
                    // What CheckConnectCommand leaves for a start with no connect command.
                    Program.mConnectCommandParameters = new ConnectCommandParameters();
                    StartState = ConnectionManager.Instance.ServiceCommunication.AppState;
                    AccountsManager.Create();
                    var form = new PrinoRixMainForm();
                    form.Shown += (s, e) => shown.Set();
                    Application.Run(form);
                    ConnectionManager.Cleanup(false);
                }
                shown.Set();
            });
            _ui.SetApartmentState(ApartmentState.STA);
            _ui.Start();
            shown.Wait(60000);
        }

        public void Dispose()
        {
            bool ended = Exit(_ui);
            Service.Dispose();
            File.Delete(_accounts);
            if (!ended)
                throw new TimeoutException("The tray's Exit did not end the window");
        }

        // The tray's Exit ends the window run on the thread ui, and with it Program.Main's run, while the service still answers.
        internal static bool Exit(Thread ui)
        {
            var exit = typeof(TrayManager).GetMethod("TrayManager_MenuExit_Click", BindingFlags.NonPublic | BindingFlags.Instance);
            var form = PrinoRixMainForm.Instance;
            if (form != null && ui.IsAlive)
            {
                form.BeginInvoke(new Action(() => exit.Invoke(TrayManager.Instance, new object[] { null, EventArgs.Empty })));
                // Not yet seen as disconnected, it asks first: YES.
                if (!ui.Join(3000) && !form.IsDisposed)
                    form.BeginInvoke(new Action(() => Application.OpenForms.OfType<CancelRetryForm>().ToList().ForEach(f => f.DialogResult = DialogResult.OK)));
            }
            return ui.Join(20000);
        }
    }

    // Each test starts on the Connect screen, disconnected, alice selected, and leaves the service's accounts as it found them.
    [Collection("VpnService")]
    public partial class PrinoRixTests : IClassFixture<PrinoRixWindowRun>
    {
        readonly PrinoRixWindowRun _run;
        readonly ServiceStandInHelper _service;

        public PrinoRixTests(PrinoRixWindowRun run)
        {
            _run = run;
            _service = run.Service;
            // What a test that failed half way left behind: its dialogs, its connection, its account, its screen.
            Ui(() => Application.OpenForms.Cast<Form>().Where(f => f is ShadowMessageForm || f.GetType().Name == "DialogForm").ToList()
                                          .ForEach(f => f.DialogResult = DialogResult.Cancel));
            if (Pipe.AppState != AppState.WaitingForCredentials)
                Disconnect();
            if (AccountsManager.Instance.Username != "alice")
                Select("alice");
            Publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
        }

        [Fact]
        public void StartGetsTheServiceStateAndItsAccounts()
        {
            Assert.Equal(AppState.WaitingForCredentials, _run.StartState);
            Assert.True(AccountsManager.Instance.ReceivedCredentialsFromService);
            Assert.Equal(new[] { "alice@acme", "bob@globex" },
                         AccountsManager.Instance.UICredentialList.List.Select(a => a.Username + "@" + a.Account));
            // Past the splash screen, the Connect screen shows the selected account.
            Until(() => Ui(() => Form.Controls.Contains(Form._mainPart[MainParts.Screen_Connect])));
            Assert.Equal("alice", Ui(() => Field<UserInfoBanner>(Form._mainPart[MainParts.Screen_Connect], "userInfoBanner").UserName));
        }
    }
}
