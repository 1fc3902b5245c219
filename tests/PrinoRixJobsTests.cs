// Tests of the jobs of PrinoRix's Connect, Users and Settings screens and of its tray menu: each through
// the handler its click runs, on the window that PrinoRixWindowRun (PrinoRixStartTests.cs) runs as Program.Main runs it,
// against the stand-in service; then the rules these jobs rest on.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using DraroTix;
using DraroTix.Controls;
using DraroTix.Controls.Buttons;
using DraroTix.MessageBoxes;
using DraroTix.Model;
using DraroTix.Screens;
using Microsoft.Win32;
using Proto.SdpClientEnums;
using Xunit;

namespace Tests
{
    public partial class PrinoRixTests
    {
        static PrinoRixMainForm Form => PrinoRixMainForm.Instance;
        static IServiceCommunication Pipe => ConnectionManager.Instance.ServiceCommunication;
        static Control Screen(MainParts part) => Form._mainPart[part];

        static void Ui(Action action) => Ui<object>(() => { action(); return null; });
        // As Control.Invoke, but a call that the window's thread does not end (a modal box it opened waits) fails the test.
        static T Ui<T>(Func<T> func)
        {
            T result = default(T);
            Exception error = null;
            var call = Form.BeginInvoke(new Action(() => { try { result = func(); } catch (Exception e) { error = e; } }));
            Assert.True(call.AsyncWaitHandle.WaitOne(60000), "the window's thread did not answer");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }
        // For a handler that opens a modal dialog: the test answers it (Answer) while the handler waits.
        static void UiLater(Action action) => Form.BeginInvoke(action);
        static void Until(Func<bool> done, int ms = 10000)
        {
            for (var end = DateTime.Now.AddMilliseconds(ms); !done(); Thread.Sleep(20))
                Assert.True(DateTime.Now < end, "timed out");
        }

        // Runs the body with the type's static trace switch at the level given; the body reads what was traced so far.
        static void WithTrace(Type type, string traceSwitchField, TraceLevel level, Action<Func<string>> body)
        {
            var traceSwitch = (TraceSwitch)type.GetField(traceSwitchField, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var old = traceSwitch.Level;
            traceSwitch.Level = level;
            var trace = new StringWriter();
            var listener = new TextWriterTraceListener(trace);
            Trace.Listeners.Add(listener);
            try
            {
                body(() => { listener.Flush(); return trace.ToString(); });
            }
            finally
            {
                Trace.Listeners.Remove(listener);
                traceSwitch.Level = old;
            }
        }

        static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        static T Field<T>(object target, string name)
        {
            var type = target.GetType();
            while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null)
                type = type.BaseType;
            return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }
        static void Click(object target, string handler) => Call(target, handler, null, EventArgs.Empty);

        // The dialog that the window shows over itself, answered.
        static T Answer<T>(DialogResult result) where T : Form
        {
            T dialog = null;
            for (var end = DateTime.Now.AddSeconds(20); (dialog = Ui(() => Application.OpenForms.OfType<T>().FirstOrDefault())) == null && DateTime.Now < end;)
                Thread.Sleep(20);
            Assert.True(dialog != null, "no " + typeof(T).Name + " among " + Ui(() => string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name))));
            Ui(() => dialog.DialogResult = result);
            return dialog;
        }

        static void Publish(GuiEvents e, object message = null, object data = null) => Ui(() => EventManager.Instance.publish(e, message, data));
        static string Title => Ui(() => Field<Label>(Screen(MainParts.Screen_Connect), "labelTitle").Text);

        static void Connect()
        {
            Publish(GuiEvents.Request_Connect, null, "test");
            Until(() => Pipe.AppState == AppState.Running);
        }

        static void Disconnect()
        {
            Publish(GuiEvents.Request_Disconnect, null, "test");
            Until(() => Pipe.AppState == AppState.WaitingForCredentials);
        }

        static CredentialsForUI Account(string username) => AccountsManager.Instance.UICredentialList.List.First(a => a.Username == username);

        static void Select(string username)
        {
            Publish(GuiEvents.Request_SelectUser, Account(username));
            Until(() => AccountsManager.Instance.Username == username);
        }

        // What the service was told since the mark: its line per command ("VPN Vpnstart", ...).
        int Mark() => _service.Output.Length;
        bool Told(int mark, string command) => _service.Output.Skip(mark).Contains("VPN " + command);

        // The big button's click (in its circle), once its one-second guard against double clicks is over; a click
        // that opens a dialog is left running.
        static void BigButton(bool opensDialog = false)
        {
            var panel = Screen(MainParts.Screen_Connect);
            Until(() => !Ui(() => Field<bool>(panel, "_ConnectDisconnectDelay")));
            if (opensDialog)
                UiLater(() => Call(panel, "BtnClick"));
            else
                Ui(() => Call(panel, "BtnClick"));
        }

        // The external browser's part: a request to the sign-in callback address, once its listener is up.
        static string BrowserCallback(string user, string account)
        {
            var status = Uri.EscapeDataString("{\"authenticated\":true,\"user\":\"" + user + "\",\"account\":\"" + account + "\",\"token\":\"t\"}");
            string page = null;
            Until(() =>
            {
                try { page = new WebClient().DownloadString($"http://localhost:{CytelioHttpListener.Instance.LocalPort}/result?status={status}"); }
                catch (WebException) { }
                return page != null;
            });
            return page;
        }

        [Fact]
        public void BigButtonConnectsTheSelectedAccount()
        {
            int mark = Mark();
            BigButton();
            Until(() => Title == "Connected");
            Assert.True(Told(mark, "SetCredentials") && Told(mark, "Vpnstart"));
            Assert.Equal("Frankfurt", Pipe.AppStateExtra.SNme);
            Assert.Equal("alice", Ui(() => Field<UserInfoBanner>(Screen(MainParts.Screen_Connect), "userInfoBanner").UserName));
            Disconnect();
        }

        [Fact]
        public void BigButtonWhenConnectedDisconnects()
        {
            Connect();
            Until(() => Title == "Connected");
            int mark = Mark();
            BigButton();
            Until(() => Title == "Disconnected" && Pipe.AppState == AppState.WaitingForCredentials);
            Assert.True(Told(mark, "Vpnstop"));
        }

        // The machine's choice of the external browser for sign-in (HKLM, CytelioRegistry.IasUseExternalBrowser).
        static void ExternalBrowser(bool on)
        {
            if (on)
                CytelioRegistry.Instance.WriteDraroTixVPNRegistry(RegistryHive.LocalMachine, CytelioRegistry.szIasExternalBrowser, "1");
            else
                CytelioRegistry.Instance.DeleteDraroTixVPNRegistryValue(RegistryHive.LocalMachine, CytelioRegistry.szIasExternalBrowser);
        }

        [Fact]
        public void AddAccountSignsInThroughTheExternalBrowsersCallback()
        {
            ExternalBrowser(true);
            try
            {
                Publish(GuiEvents.Request_ConnectAddUser);
                Assert.Contains("You are now logged in", BrowserCallback("carol", "initech"));
                Until(() => Pipe.AppState == AppState.Running && AccountsManager.Instance.Username == "carol");
                Until(() => Title == "Connected");
            }
            finally
            {
                ExternalBrowser(false);
                Disconnect();
                ConnectionManager.Instance.SendCredentials(ClientToService.Types.Commands.RemoveCredentials, Account("carol"));
                Until(() => AccountsManager.Instance.UICredentialList.List.Count == 2);
                Select("alice");
            }
        }

        // In the custom-scheme mode the sign-in page is given the scheme's redirect address, encoded once.
        [Fact]
        public void AddAccountInTheCustomSchemeModeSendsItsRedirect()
        {
            ExternalBrowser(true);
            CytelioRegistry.Instance.WriteDraroTixVPNRegistry(RegistryHive.LocalMachine, CytelioRegistry.szIasExternalBrowserMode, 1UL);
            try
            {
                WithTrace(typeof(ConnectionManager), "m_TraceSwitchConnectionManager", TraceLevel.Info, trace =>
                {
                    Publish(GuiEvents.Request_ConnectAddUser);
                    Until(() => trace().IndexOf("redirect_uri=" + WebUtility.UrlEncode(CytelioApiConst.RedirUriScheme + "://result"), StringComparison.OrdinalIgnoreCase) >= 0);
                });
            }
            finally
            {
                CytelioRegistry.Instance.DeleteDraroTixVPNRegistryValue(RegistryHive.LocalMachine, CytelioRegistry.szIasExternalBrowserMode);
                ExternalBrowser(false);
                Publish(GuiEvents.SignIn_UTCancel);
                Until(() => Pipe.AppState == AppState.WaitingForCredentials);
            }
        }

        [Fact]
        public void ExpiringSessionAsksToAuthenticateAndSignsInAgain()
        {
            ExternalBrowser(true);
            try
            {
                Connect();
                _service.Command("push session 120");
                var banner = Field<SessionExpiresBanner>(Screen(MainParts.Screen_Connect), "sessionExpiresBanner");
                Until(() => Ui(() => banner.IsVisible()));
                int mark = Mark();
                Ui(() => Click(Screen(MainParts.Screen_Connect), "btnAuthenticateClick"));
                Assert.Contains("You are now logged in", BrowserCallback("alice", "acme"));
                Until(() => Told(mark, "UnauthTunnelReauthenticate") && Told(mark, "UnauthTunnelUiLoginResult"));
                Assert.Equal(AppState.Running, Pipe.AppState);
            }
            finally
            {
                ExternalBrowser(false);
                Disconnect();
            }
        }

        [Fact]
        public void PrivateAccessToggleTellsTheServiceAndFollowsItsReply()
        {
            Connect();
            var banner = Field<ToggleBanner>(Screen(MainParts.Screen_Connect), "privateAccessBanner");
            Until(() => Ui(() => banner.Visible && banner.ToggleButtonChecked));
            Ui(() => Call(Screen(MainParts.Screen_Connect), "PrivateAccessBanner_ToggleButtonStateChanged", false));
            Until(() => Pipe.AppStateExtra.UserPrivateAccessButtonDisabledState && !Ui(() => banner.ToggleButtonChecked));
            Ui(() => Call(Screen(MainParts.Screen_Connect), "PrivateAccessBanner_ToggleButtonStateChanged", true));
            Until(() => !Pipe.AppStateExtra.UserPrivateAccessButtonDisabledState);
            // Internet-only access with the button: the private access banner with the expired icon.
            var extra = Pipe.AppStateExtra.Clone();
            extra.AccessLevel = SdpAccessLevel.InternetOnly;
            Publish(GuiEvents.Statistic_Update, AppState.Running, extra);
            Assert.True(Ui(() => banner.Visible && banner.UseExpiredIcon));
            Disconnect();
        }

        // The bypass code typed into the form that asks for it, and its Disconnect button.
        static void EnterCode(string code)
        {
            EnterBypassForm form = null;
            Until(() => (form = Ui(() => Application.OpenForms.OfType<EnterBypassForm>().FirstOrDefault())) != null);
            Ui(() =>
            {
                Field<PlaceholderTextBox>(form, "userInputTextbox").Text = code;
                Click(form, "btnENTER_Click");
            });
        }

        static ToolStripMenuItem TrayItem(string name) => Field<ToolStripMenuItem>(TrayManager.Instance, name);

        [Fact]
        public void TemporaryBypassRefusesAWrongCodeThenRunsAndEnds()
        {
            Select("bob");
            try
            {
                Connect();
                Until(() => Title == "Connected" && Ui(() => TrayItem("mTemporaryBypass").Available));
                // Always-on locks the big button: a click asks for the bypass code.
                BigButton(true);
                EnterCode("111111");
                Answer<CancelRetryForm>(DialogResult.Cancel);   // "wrong code", Cancel or Retry
                UiLater(() => Click(TrayManager.Instance, "StartTemporaryBypass_Click"));
                EnterCode("123456");
                Until(() => Pipe.AppState == AppState.Bypass && Title == "Temporarily Disconnected");
                Until(() => Ui(() => TrayItem("mStopBypass").Available && TrayItem("mStopBypass").Enabled));
                // Ended from the big button, then again from the tray's item.
                BigButton();
                Until(() => Pipe.AppState == AppState.Running);
                BigButton(true);
                EnterCode("123456");
                Until(() => Pipe.AppState == AppState.Bypass);
                // The tray leaves its bypass state as it asks for the stop.
                Assert.Equal("Disconnected", Ui(() =>
                {
                    Click(TrayManager.Instance, "StopTemporaryBypass_Click");
                    return Field<object>(TrayManager.Instance, "_ConnectState").ToString();
                }));
                Until(() => Pipe.AppState == AppState.Running && Title == "Connected");
            }
            finally
            {
                Disconnect();
                Select("alice");
            }
        }

        [Fact]
        public void TrayMenuFollowsTheStateAndRunsItsJobs()
        {
            var tray = TrayManager.Instance;
            Until(() => Ui(() => TrayItem("mMenuConnect").Enabled && !TrayItem("mMenuDisconnect").Enabled));
            Publish(GuiEvents.MinimizeToTray, TrayManager.BalloonTip.Hide);
            Until(() => !Ui(() => Form.Visible));
            Ui(() => Click(tray, "TrayManager_MenuOpen_Click"));
            Until(() => Ui(() => Form.Visible));
            Ui(() => Click(tray, "TrayManager_mMenuConnect_Click"));
            Until(() => Pipe.AppState == AppState.Running && Ui(() => TrayItem("mMenuDisconnect").Enabled && !TrayItem("mMenuConnect").Enabled
                                                                   && TrayItem("mMenuPrivateAccessStatus").Available));
            _service.Command("push session 120");
            Until(() => Ui(() => TrayItem("mMenuAuthenticate").Available && TrayItem("mMenuAuthenticate").Enabled));
            int mark = Mark();
            Ui(() => Click(tray, "TrayManager_mMenuAuthenticate_Click"));
            Until(() => Told(mark, "UnauthTunnelReauthenticate"));
            Publish(GuiEvents.SignIn_UTCancel);
            Ui(() => Click(tray, "TrayManager_mMenuDisconnect_Click"));
            Until(() => Pipe.AppState == AppState.WaitingForCredentials && Ui(() => TrayItem("mMenuConnect").Enabled));
            Publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
        }

        // The service's state as the Connect screen shows it.
        [Theory]
        [InlineData("CytelioConnecting", "Connecting")]
        [InlineData("WaitAdapter", "Connecting")]
        [InlineData("Running", "Connected")]
        [InlineData("TunnellessOfficeMode", "Office Network")]
        public void ServiceStatesShowOnTheConnectScreen(string state, string title)
        {
            _service.Command("state " + state);
            try
            {
                Until(() => Title == title);
            }
            finally
            {
                _service.Command("state WaitingForCredentials");
                Until(() => Title == "Disconnected");
            }
        }

        [Fact]
        public void RedBannerDetailsShowThePolicyMessage()
        {
            Connect();
            Until(() => Ui(() => Field<S2cVPNStateExtra>(Screen(MainParts.Screen_Connect), "mStateExtra")) != null);
            UiLater(() => Click(Screen(MainParts.Screen_Connect), "OnRedBannerDetails"));
            var box = Answer<MessageDetailedBoxForm>(DialogResult.OK);
            Assert.Equal("Ask your admin", Ui(() => Field<Control>(box, "errorDescriptionTxt").Text));
            Disconnect();
        }

        [Fact]
        public void CaptivePortalStateShowsItsBanner()
        {
            var banner = Field<Control>(Screen(MainParts.Screen_Connect), "captivePortalBanner");
            _service.Command("state ConnectingCaptivePortal");
            Until(() => Ui(() => banner.Visible) && Title == "Connecting");
            _service.Command("state WaitingForCredentials");
            Until(() => Title == "Disconnected" && !Ui(() => banner.Visible));
        }

        // A weak Wi-Fi signal, averaged over the service's reports, shows its warning while connected; the site
        // blacklist error shows the red banner until the state moves on.
        [Fact]
        public void PoorWifiAndBlacklistBannersFollowTheService()
        {
            var panel = Screen(MainParts.Screen_Connect);
            var wifi = Field<Control>(panel, "wifiWarningBanner");
            Connect();
            try
            {
                _service.Command("network {\"interfaceType\":\"Wifi\",\"wifiSignalStrength\":-85}");
                Until(() => Ui(() => wifi.Visible));
                _service.Command("network {\"interfaceType\":\"Wifi\",\"wifiSignalStrength\":-50}");
                Until(() => !Ui(() => wifi.Visible), 15000);
            }
            finally
            {
                _service.Command("network {}");
                Disconnect();
            }
            var error = Field<ErrorBanner>(panel, "errorBanner");
            _service.Command("push error SiteInBlacklist");
            Until(() => Ui(() => error.Visible && Field<Label>(error, "errorLabel").Text == DraroTix.Properties.Resources.site_blacklist_reconnect));
            _service.Command("state ConnectingCaptivePortal");
            _service.Command("state WaitingForCredentials");
            Until(() => !Ui(() => error.Visible));
        }

        // The Users screen's rows, as it builds them when shown.
        static List<User> UsersRows()
        {
            Publish(GuiEvents.SetScreen, MainParts.Screen_Users);
            return Ui(() => Field<UsersScrollablePanel>(Screen(MainParts.Screen_Users), "usersScrollablePanel1").Users.OfType<User>().ToList());
        }

        [Fact]
        public void ClickingARowSelectsItsAccount()
        {
            try
            {
                var bob = UsersRows().First(u => u.Credentials.Username == "bob");
                Ui(() => Click(bob, "RbtnActiveUser_Click"));
                Until(() => AccountsManager.Instance.Username == "bob" && AccountsManager.Instance.UICredentialList.Selected == 1);
            }
            finally
            {
                Select("alice");
                Publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
            }
        }

        [Fact]
        public void DeleteRemovesTheAccountOnlyOnceConfirmed()
        {
            ConnectionManager.Instance.SendCredentials(ClientToService.Types.Commands.SetCredentials, new CredentialsForUI { Account = "umbrella", Username = "dave" });
            Until(() => AccountsManager.Instance.UICredentialList.List.Count == 3);
            try
            {
                var dave = UsersRows().First(u => u.Credentials.Username == "dave");
                UiLater(() => Click(dave, "PbtnDelete_Click"));
                Answer<CancelRetryForm>(DialogResult.Cancel);
                UiLater(() => Click(dave, "PbtnDelete_Click"));
                Answer<CancelRetryForm>(DialogResult.OK);
                Until(() => AccountsManager.Instance.UICredentialList.List.Count == 2);
                Assert.DoesNotContain(AccountsManager.Instance.UICredentialList.List, a => a.Username == "dave");
            }
            finally
            {
                Select("alice");
                Publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
            }
        }

        [Fact]
        public void AddGoesToTheConnectScreenAndStartsTheSignIn()
        {
            UsersRows();
            int mark = Mark();
            Ui(() => Click(Screen(MainParts.Screen_Users), "pbtnAddUser_Click"));
            Until(() => Told(mark, "VpnaddUserStart"));
            // The sign-in page opens in the window's browser, and is left: the service goes back to waiting.
            Until(() => Ui(() => Form.Controls.Contains(Screen(MainParts.Screen_Browser))));
            Publish(GuiEvents.SignIn_UTCancel);
            Until(() => Pipe.AppState == AppState.WaitingForCredentials);
            Publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
        }

        // A load error of the sign-in page goes to the trace with the URL's query values masked.
        [Fact]
        public void SignInPageLoadErrorIsTracedWithItsUrlMasked()
        {
            UsersRows();
            Ui(() => Click(Screen(MainParts.Screen_Users), "pbtnAddUser_Click"));
            Until(() => Ui(() => Form.Controls.Contains(Screen(MainParts.Screen_Browser))));
            var screen = Screen(MainParts.Screen_Browser);
            try
            {
                WithTrace(typeof(EmbBrowserScreen), "_traceSwitchConnectionManager", TraceLevel.Error, trace =>
                {
                    Ui(() => Call(screen, "Browser_LoadError", Field<CefSharp.WinForms.ChromiumWebBrowser>(screen, "_browser"),
                                  new CefSharp.LoadErrorEventArgs("https://sso.ias.example/auth?code=s3cret", "ERR_CONNECTION_RESET", CefSharp.CefErrorCode.None)));
                    Assert.Contains("auth?code=***", trace());
                    Assert.DoesNotContain("s3cret", trace());
                });
            }
            finally
            {
                Publish(GuiEvents.SignIn_UTCancel);
                Until(() => Pipe.AppState == AppState.WaitingForCredentials);
                Publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
            }
        }

        // A sign-in cancelled while its first page still loads leaves the window on the Connect screen.
        [Fact]
        public void SignInCancelledWhileItsPageLoadsStaysOnTheConnectScreen()
        {
            Publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
            Ui(() =>
            {
                EventManager.Instance.publish(GuiEvents.BrowserNavigate, "https://sso.ias.example/auth?state=1");
                EventManager.Instance.publish(GuiEvents.BrowserCancelNavigation, false);
            });
            Thread.Sleep(500);
            Assert.False(Ui(() => Form.Controls.Contains(Screen(MainParts.Screen_Browser))));
            Assert.True(Ui(() => Form.Controls.Contains(Screen(MainParts.Screen_Connect))));
            Until(() => Pipe.AppState == AppState.WaitingForCredentials);
        }

        [Fact]
        public void ManualPopSaveAndReconnectOnlyWhenValid()
        {
            Connect();
            try
            {
                var alice = UsersRows().First(u => u.Credentials.Username == "alice");
                var box = Field<BTextBox>(alice, "btxtBPoPaddress");
                int mark = Mark();
                Ui(() => box.Text = "10.0.0.300");
                Ui(() => Click(Screen(MainParts.Screen_Users), "pbtnSaveManualPop_Click"));
                Assert.True(Ui(() => Field<Label>(alice, "invalidIpLabel").Visible));
                Ui(() => box.Text = "10.0.0.30");
                Ui(() => Click(Screen(MainParts.Screen_Users), "pbtnSaveManualPop_Click"));
                Until(() => Account("alice").ManualPop == "10.0.0.30" && Told(mark, "UpdateCredentialsAndReconnect"));
                Assert.False(Told(mark, "UpdateCredentialsManualPop"));
                Until(() => Ui(() => Form.Controls.Contains(Screen(MainParts.Screen_Connect))) && Pipe.AppState == AppState.Running);
            }
            finally
            {
                Disconnect();
                ConnectionManager.Instance.SendCredentials(ClientToService.Types.Commands.UpdateCredentialsManualPop,
                                                           new CredentialsForUI(Account("alice")) { ManualPop = "" });
                Until(() => Account("alice").ManualPop == "");
                Publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
            }
        }

        [Fact]
        public void VdiSessionListReplyFillsTheList()
        {
            // The service holds the sessions it pushed: the window's list, emptied, is filled again by the request's reply.
            _service.Command("push extra VdisessionListNotification {\"VDISessionList\":{\"list\":[{\"username\":\"carol\",\"sessionKey\":7}]}}");
            Until(() => AccountsManager.Instance.VDISessionList.List.Count == 1);
            AccountsManager.Instance.VDISessionList = new VDISessionList();
            int mark = Mark();
            Pipe.SendRequestVdisessionList();
            Until(() => Told(mark, "VdisessionList") && AccountsManager.Instance.VDISessionList.Account == "acme"
                        && AccountsManager.Instance.VDISessionList.List.Any(s => s.Username == "carol"));
            // The next list comes on the pipe's thread: the Users screen's rows are replaced on the window's.
            var panel = Field<UsersScrollablePanel>(Screen(MainParts.Screen_Users), "usersScrollablePanel1");
            VdiUser row = null;
            Until(() => (row = Ui(() => panel.EditablePanel.Controls.OfType<VdiUser>().SingleOrDefault())) != null);
            int window = Ui(() => Thread.CurrentThread.ManagedThreadId), disposedOn = 0;
            row.Disposed += (o, e) => disposedOn = Thread.CurrentThread.ManagedThreadId;
            _service.Command("push extra VdisessionListNotification {\"VDISessionList\":{\"list\":[{\"username\":\"dave\",\"sessionKey\":8}]}}");
            Until(() => Ui(() => panel.EditablePanel.Controls.OfType<VdiUser>().Select(u => u.VdiSession.Username).SequenceEqual(new[] { "dave" })));
            Assert.Equal(window, disposedOn);
        }

        // A click on one of the screen's check buttons: it toggles, then runs the screen's handler.
        static void Press(Control screen, string button) => Ui(() => Call(Field<CheckButton>(screen, button), "OnClick", EventArgs.Empty));

        static SettingsScreen Settings()
        {
            Publish(GuiEvents.SetScreen, MainParts.Screen_Settings);
            return (SettingsScreen)Screen(MainParts.Screen_Settings);
        }

        [Fact]
        public void ConnectAtStartupIsKeptByTheServiceStartMinimizedLocally()
        {
            var settings = Settings();
            bool minimized = CytelioRegistry.Instance.GUIStartMinimized;
            try
            {
                Press(settings, "buttonConnectAtBoot");
                Until(() => Account("alice").UserConnectStartup);
                Press(settings, "buttonStartMinimized");
                Assert.True(CytelioRegistry.Instance.GUIStartMinimized);
                // Connect at startup turned off turns start minimized off too.
                Press(settings, "buttonConnectAtBoot");
                Until(() => !Account("alice").UserConnectStartup);
                Assert.False(CytelioRegistry.Instance.GUIStartMinimized);
            }
            finally
            {
                CytelioRegistry.Instance.GUIStartMinimized = minimized;
            }
        }

        // The message box that the window shows over itself (Show_ErrorMessage, Show_SuccessMessage): its text, once closed.
        static string MessageText()
        {
            var box = Answer<MessageBoxForm>(DialogResult.OK);
            return Ui(() => Field<Control>(box, "textBoxMessage").Text);
        }

        // The file dialog's part: the file name typed, then Open.
        static void ChooseFile(string path)
        {
            Form dialog = null;
            Until(() => (dialog = Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible))) != null);
            var fileDialog = Field<System.Windows.Forms.FileDialog>(dialog, "owner");
            Ui(() =>
            {
                Field<ComboBox>(fileDialog, "fileNameComboBox").Text = path;
                Field<Button>(fileDialog, "openSaveButton").PerformClick();
            });
        }

        [Fact]
        public void SplitTunnelFileIsCheckedThenUploaded()
        {
            var settings = Settings();
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "prinorix-st-" + Guid.NewGuid().ToString("N"))).FullName;
            File.WriteAllText(Path.Combine(dir, "good.ccst"), "; office\nInclude\n10.1.0.0/16\n192.168.5.0, 255.255.255.0\n");
            File.WriteAllText(Path.Combine(dir, "bad.ccst"), "Include\n10.1.0.1/16\n");
            try
            {
                int mark = Mark();
                UiLater(() => Click(settings, "btnUPLOAD_Click"));
                ChooseFile(Path.Combine(dir, "good.ccst"));
                Assert.Equal("Successfully uploaded split tunnel configuration file", MessageText());
                Until(() => Told(mark, "SplitTunnelUpload"));
                Assert.Equal("good.ccst", Ui(() => Field<Label>(settings, "uploadedFileNameLabel").Text));
                Assert.True(Ui(() => Field<CheckButton>(settings, "checkButtonSplitTunnelEnabled").Enabled));

                UiLater(() => Click(settings, "btnUPLOAD_Click"));
                ChooseFile(Path.Combine(dir, "bad.ccst"));
                Assert.Equal("IP address '10.1.0.1' did not match Netmask '255.255.0.0'", MessageText());
                Assert.Equal("", Ui(() => Field<Label>(settings, "uploadedFileNameLabel").Text));
                Assert.False(Ui(() => Field<CheckButton>(settings, "checkButtonSplitTunnelEnabled").Enabled));
            }
            finally
            {
                Directory.Delete(dir, true);
                Publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
            }
        }

        [Fact]
        public void EnableSplitTunnelFollowsTheServicesState()
        {
            CytelioRegistry.Instance.WriteDraroTixVPNRegistry(RegistryHive.CurrentUser, "ST_ConfName", "good.ccst", CytelioRegistry.DraroTixVPNSubKeyName);
            try
            {
                var settings = Settings();
                Publish(GuiEvents.SetGUI_SplitTunnel);
                var toggle = Field<CheckButton>(settings, "checkButtonSplitTunnelEnabled");
                Assert.True(Ui(() => toggle.Enabled));
                bool before = ConnectionManager.Instance.LocalSplitTunnelEnabled;
                Press(settings, "checkButtonSplitTunnelEnabled");
                Until(() => ConnectionManager.Instance.LocalSplitTunnelEnabled == !before && Ui(() => toggle.Checked) == !before);
                Press(settings, "checkButtonSplitTunnelEnabled");
                Until(() => ConnectionManager.Instance.LocalSplitTunnelEnabled == before);
            }
            finally
            {
                CytelioRegistry.Instance.DeleteDraroTixVPNRegistryValue(RegistryHive.CurrentUser, "ST_ConfName", CytelioRegistry.DraroTixVPNSubKeyName);
                Publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
            }
        }

        [Fact]
        public void OfficeModeIsStoredAndToldToTheService()
        {
            var settings = Settings();
            bool office = CytelioRegistry.Instance.OfficeMode;
            int mark = Mark();
            Press(settings, "buttonLabelOfficeMode");
            Assert.Equal(!office, CytelioRegistry.Instance.OfficeMode);
            Until(() => Told(mark, "DisableOfficeConnectivityDetection"));
            Press(settings, "buttonLabelOfficeMode");
            Assert.Equal(office, CytelioRegistry.Instance.OfficeMode);
            Publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
        }

        [Fact]
        public void ExternalBrowserChoiceIsToldToTheService()
        {
            var settings = Settings();
            var button = Field<CheckButton>(settings, "buttonExternalBrowser");
            bool before = Ui(() => button.Checked);
            int mark = Mark();
            Press(settings, "buttonExternalBrowser");
            Until(() => Told(mark, "SelectUseExternalBrowser"));
            Assert.Equal(!before, Ui(() => button.Checked));
            Press(settings, "buttonExternalBrowser");
            Publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
        }

        [Fact]
        public void CollectEventLogsIsStored()
        {
            // The row is there where the machine's policy does not collect them already.
            CytelioRegistry.Instance.WriteDraroTixVPNRegistry(RegistryHive.LocalMachine, "CollectEventLogEnabled", 0UL);
            try
            {
                var settings = Settings();
                var button = Field<CheckButton>(settings, "buttonCollectEventLog");
                Assert.True(Ui(() => button.Visible));
                Press(settings, "buttonCollectEventLog");
                Assert.Equal(Ui(() => button.Checked), CytelioRegistry.Instance.ForceCollectEventLogsEnabled);
                Press(settings, "buttonCollectEventLog");
                Assert.Equal(Ui(() => button.Checked), CytelioRegistry.Instance.ForceCollectEventLogsEnabled);
            }
            finally
            {
                CytelioRegistry.Instance.DeleteDraroTixVPNRegistryValue(RegistryHive.LocalMachine, "CollectEventLogEnabled");
            }
        }

        [Fact]
        public void AntiTamperBypassCodeIsRefusedWhenWrongAndAcceptedWhenRight()
        {
            var settings = Settings();
            var box = Field<TextBox>(settings, "textboxAtPin");
            var info = Field<Label>(settings, "labelAntiTamperAdditionalInfo");
            bool shown = CytelioRegistry.Instance.ShowAtBypass;
            var ctrlShiftO = typeof(SettingsScreen).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance);
            Ui(() => ctrlShiftO.Invoke(settings, new object[] { new Message(), Keys.O | Keys.Shift | Keys.Control }));
            try
            {
                Assert.Equal(!shown, CytelioRegistry.Instance.ShowAtBypass);
                if (shown)
                    Ui(() => ctrlShiftO.Invoke(settings, new object[] { new Message(), Keys.O | Keys.Shift | Keys.Control }));
                Assert.True(Ui(() => box.Visible));
                Ui(() => box.Text = "12a4");
                Assert.Equal("124", Ui(() => box.Text));
                Ui(() => Click(settings, "ButtonAtPin_Click"));
                Until(() => Ui(() => info.Visible && info.Text == "Invalid Code"));
                Ui(() => box.Text = "123456");
                Ui(() => Click(settings, "ButtonAtPin_Click"));
                Until(() => Ui(() => info.Text == "Code Accepted"));
            }
            finally
            {
                CytelioRegistry.Instance.ShowAtBypass = shown;
                Publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
            }
        }

        // The code check of the form that asks for the bypass code: digits only, more than zero.
        [Theory]
        [InlineData("123456", "123456", true)]
        [InlineData("a12b", "12", true)]
        [InlineData("0", "0", false)]
        [InlineData("abc", "", false)]
        public void BypassCodeFormTakesOnlyAPositiveNumber(string typed, string kept, bool canSubmit)
        {
            Ui(() =>
            {
                using (var form = new EnterBypassForm { BypassType = BypassType.RequiresAdminCode })
                {
                    var box = Field<PlaceholderTextBox>(form, "userInputTextbox");
                    box.Text = typed;
                    Assert.Equal(kept, box.Text);
                    Assert.Equal(canSubmit, Field<Control>(form, "btnENTER").Enabled);
                }
            });
        }
    }

    // The rules the jobs rest on, apart from the service.
    public class PrinoRixRulesTests
    {
        [Theory]
        [InlineData(AppState.WaitingForCredentials, true, true)]
        [InlineData(AppState.Bypass, true, false)]
        [InlineData(AppState.Running, false, false)]
        public void ConnectAndAddAccountStartOnlyFromIdleStates(AppState state, bool start, bool autoStart)
        {
            Assert.Equal(start, state.IsVPNStartAllowed());
            Assert.Equal(autoStart, state.IsVPNAutoStartAllowed());
        }

        [Theory]
        [InlineData(AntiTamperRequestError.InvalidCode, "Invalid Code")]
        [InlineData(AntiTamperRequestError.RateLimit, "Too Many Attempts")]
        [InlineData(AntiTamperRequestError.ControllerIsNull, "Anti-Tamper Not Initialized")]
        [InlineData(AntiTamperRequestError.UnknownError, "Unknown Error")]
        public void AntiTamperRefusalsHaveTheirText(AntiTamperRequestError error, string text)
        {
            Assert.Equal(text, error.ToDisplayString());
        }

        [Theory]
        [InlineData("", true)]
        [InlineData("10.0.0.30", true)]
        [InlineData("#fra", true)]
        [InlineData("/pop-1", true)]
        [InlineData("10.0.0.300", false)]
        [InlineData("10.0.0", false)]
        [InlineData("frankfurt", false)]
        public void ManualPopIsAnAddressOrAMarkedName(string pop, bool valid)
        {
            var check = typeof(User).GetMethod("ManualPopIpIsValid", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.Equal(valid, (bool)check.Invoke(null, new object[] { pop }));
        }

        [Theory]
        [InlineData("; comment\nInclude\n10.1.0.0/16\n192.168.5.0, 255.255.255.0\n", "include;10.1.0.0,255.255.0.0;192.168.5.0,255.255.255.0", "")]
        [InlineData("exclude\n", "exclude", "")]
        [InlineData("route\n10.1.0.0/16\n", null, "Configuration file syntax error: first line should contain key words Include or Exclude")]
        [InlineData("include\n10.1.0.1/16\n", null, "IP address '10.1.0.1' did not match Netmask '255.255.0.0'")]
        [InlineData("include\n10.1.0.0,255.0.255.0\n", null, "IP address '10.1.0.0' did not match Netmask '255.0.255.0'")]
        [InlineData("include\n10.1.0.0/33\n", null, "Wrong format: 10.1.0.0/33")]
        [InlineData("include\n10.1.0.0\n", null, "Wrong format: 10.1.0.0")]
        [InlineData("include\n10.1.0,255.255.0.0\n", null, "Wrong IP format: 10.1.0,255.255.0.0")]
        public void SplitTunnelFileIsCheckedLineByLine(string content, string list, string error)
        {
            string found = "";
            Assert.Equal(list, SplitTunnelConfigurationFile.CheckFile(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(content)), ref found));
            Assert.Equal(error, found);
        }
    }
}
