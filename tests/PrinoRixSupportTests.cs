// Tests of PrinoRix's Support, Feedback, About and update, Protection, Stats and service-driven jobs: each job
// through the handler that its click (or the service's push) runs, on the window run as Program.Main runs it, against
// the stand-in service; then the rules these jobs rest on. The window runs in an application domain of its own
// (PrinoRixDomainRun), because these jobs need settings that the program reads once at its start (EPP mode, the
// feedback prompt, the installed version) and because the service's exit or loss ends the program. The helpers (Ui,
// Until, Field, Click, Answer, ...) are PrinoRixTests' own (PrinoRixJobsTests.cs); they run in that domain.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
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
using Resources = DraroTix.Properties.Resources;

namespace Tests
{
    // PrinoRix's window in an application domain of its own, against a stand-in service of its own, with registry
    // values ("HKEY_LOCAL_MACHINE\\...", name, value) set for the run and removed after it. Run hands a function to
    // the program's domain, where it runs on the caller's thread: it must capture nothing (its arguments travel).
    public sealed class PrinoRixDomainRun : IDisposable
    {
        public readonly ServiceStandInHelper Service;
        readonly Driver _app;
        readonly ServiceLink _link;
        readonly string _accounts = Path.GetTempFileName();
        readonly (string Key, string Name, object Value)[] _registry;

        public PrinoRixDomainRun(string accountsJson, params (string Key, string Name, object Value)[] registry)
        {
            _registry = registry;
            foreach (var r in registry) SetRegistry(r.Key, r.Name, r.Value);
            File.WriteAllText(_accounts, accountsJson);
            Service = new ServiceStandInHelper("--accounts \"" + _accounts + "\"");
            _link = new ServiceLink(Service);
            var dir = Path.GetDirectoryName(new Uri(typeof(PrinoRixDomainRun).Assembly.CodeBase).LocalPath);
            var domain = AppDomain.CreateDomain("PrinoRix", null, new AppDomainSetup { ApplicationBase = dir, ConfigurationFile = Path.Combine(dir, "PrinoRix.exe.config") });
            _app = (Driver)domain.CreateInstanceAndUnwrap(typeof(Driver).Assembly.FullName, typeof(Driver).FullName);
            _app.Start();
        }

        public void Run(Action<ServiceLink, object[]> body, params object[] args) => _app.Run(body, _link, args);

        // Whether the program's run has ended (its window closed), within ms.
        public bool Ended(int ms) => _app.Ended(ms);

        public static void SetRegistry(string key, string name, object value)
        {
            var root = key.StartsWith("HKEY_CURRENT_USER") ? Registry.CurrentUser : Registry.LocalMachine;
            using (var k = root.CreateSubKey(key.Substring(key.IndexOf('\\') + 1)))
                if (value == null) k.DeleteValue(name, false); else k.SetValue(name, value);
        }

        // The program ends by the tray's Exit, as PrinoRixWindowRun's does, before its service: nothing of its run goes on.
        public void Dispose()
        {
            bool ended = _app.Stop();
            Service.Dispose();
            File.Delete(_accounts);
            foreach (var r in _registry) SetRegistry(r.Key, r.Name, null);
            if (!ended)
                throw new TimeoutException("The tray's Exit did not end the window");
        }

        // The program's side: Program.Main's order on a thread of its own that runs the window; what the program traces
        // and the events it publishes (Watch) are kept for the tests.
        public sealed class Driver : MarshalByRefObject
        {
            Thread _ui;
            public static readonly ConcurrentQueue<string> Seen = new ConcurrentQueue<string>(), Traced = new ConcurrentQueue<string>();

            public override object InitializeLifetimeService() => null;

            public void Start()
            {
                Trace.Listeners.Add(new Lines());
                var shown = new ManualResetEventSlim();
                _ui = new Thread(() =>
                {
                    ThreadHelper.Instance.Init();
                    CytelioRegistry.Create();
                    Program.mConnectCommandParameters = new ConnectCommandParameters();
                    if (ConnectionManager.Create())
                    {
                        AccountsManager.Create();
                        var form = new PrinoRixMainForm();
                        form.Shown += (s, e) => shown.Set();
                        Application.Run(form);
                    }
                    shown.Set();
                }) { IsBackground = true };
                _ui.SetApartmentState(ApartmentState.STA);
                _ui.Start();
                shown.Wait(60000);
                // Past the splash screen.
                SpinWait.SpinUntil(() => (bool)PrinoRixMainForm.Instance.Invoke((Func<bool>)(() =>
                    PrinoRixMainForm.Instance.Controls.Contains(PrinoRixMainForm.Instance._mainPart[MainParts.Screen_Connect]))), 20000);
            }

            public bool Ended(int ms) => _ui.Join(ms);

            // The domain stays loaded (unloading it under Mono hangs); its log file is closed, for the next run's.
            public bool Stop()
            {
                bool ended = PrinoRixWindowRun.Exit(_ui);
                foreach (var log in Trace.Listeners.OfType<CytelioRollingTextWriterTraceListener>().ToList())
                    log.Close();
                return ended;
            }

            public void Run(Action<ServiceLink, object[]> body, ServiceLink service, object[] args)
            {
                try { body(service, args); }
                catch (Exception e) { throw new Exception(e.ToString()); }
            }

            public static void Watch(GuiEvents e) => EventManager.Instance.Subscribe(e, (m, d) => Seen.Enqueue(e + ": " + m));

            sealed class Lines : TraceListener
            {
                public override void Write(string message) => Traced.Enqueue(message);
                public override void WriteLine(string message) => Traced.Enqueue(message);
            }
        }

        // The stand-in service as the program's domain sees it.
        public sealed class ServiceLink : MarshalByRefObject
        {
            readonly ServiceStandInHelper _service;
            public ServiceLink(ServiceStandInHelper service) { _service = service; }
            public override object InitializeLifetimeService() => null;

            public void Command(string line) => _service.Command(line);
            public int Mark() => _service.Output.Length;
            // Whether the service was told the command since the mark ("VPN Vpnstart", "EPP UploadLogs").
            public bool Told(int mark, string command) => _service.Output.Skip(mark).Contains(command);

            public string Last(string command) => _service.Last(command);
        }
    }

    public partial class PrinoRixTests
    {
        const string Machine = @"HKEY_LOCAL_MACHINE\" + CytelioRegistry.DraroTixVPNSubKeyName;
        const string Uninstall = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\PrinoRix";

        static void Until(string what, Func<bool> done, int ms = 10000) => Assert.True(SpinWait.SpinUntil(done, ms), "no " + what);

        // The newest shown dialog of its kind.
        static T Open<T>() where T : Form
        {
            T form = null;
            Until(typeof(T).Name, () => (form = Ui(() => Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible))) != null);
            return form;
        }

        static string Button(SupportItem item) => Field<CTA_SecondaryButton>(item, "button").LabelText;
        static string Note(SupportItem item) => Field<Label>(item, "additionalLabel").Text;
        static SupportItem Item(string name) => Field<SupportItem>(Screen(MainParts.Screen_Support), name);
        static string Traced => string.Join("\n", PrinoRixDomainRun.Driver.Traced);
        static string[] Seen => PrinoRixDomainRun.Driver.Seen.ToArray();

        static void Close(Form f) => Ui(() => f.DialogResult = DialogResult.Cancel);

        // The dialog's title once it reads as expected, or as it reads when the wait is over.
        static string TitleOf(Form f, string expected, int ms = 10000)
        {
            string title = null;
            SpinWait.SpinUntil(() => (title = Ui(() => Field<Label>(f, "labelTitle").Text)) == expected, ms);
            return title;
        }

        // The screens and dialogs a test leaves behind when it fails half way.
        static void Tidy()
        {
            Ui(() => Application.OpenForms.Cast<Form>().Where(f => f is ShadowMessageForm || f is DeviceCodeSignInForm).ToList().ForEach(f => f.Close()));
            if (Pipe.AppState != AppState.WaitingForCredentials)
                Disconnect();
            Publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
        }

        [Collection("VpnService")]
        public class Support : IClassFixture<Support.Run>
        {
            public sealed class Run : IDisposable
            {
                public readonly PrinoRixDomainRun R = new PrinoRixDomainRun(@"{
                    ""accounts"":{""selected"":0,""list"":[{""account"":""acme"",""username"":""alice"",""supportType"":3,""supportMsg"":""Call the desk""}]},
                    ""stats"":{""sNme"":""Frankfurt"",""sAdr"":""198.51.100.7"",""inIp"":""10.8.0.2"",""lcIP"":""192.168.1.20""},
                    ""feedback"":{""isUserFeedbackEnabled"":true,""isFeedbackNotificationEnabled"":true,""feedbackNotificationProbabilityPercent"":100,
                                  ""delayNotificationAfterEventSec"":1,""hideNotificationOnTimeoutSec"":60},
                    ""update"":""9.1.0""}",
                    (Machine, "AllowUserCheckForUpgrade", 1), (Machine, "DeviceCodeQrEnabled", 1),
                    (Uninstall, "DisplayName", "PrinoRix"), (Uninstall, "DisplayVersion", "7.3.1.100"),
                    (Uninstall, "InstallDate", DateTime.Today.ToString("yyyyMMdd")), (Uninstall, "InstallLocation", "/opt/prinorix"));
                public void Dispose() => R.Dispose();
            }

            readonly PrinoRixDomainRun _r;
            public Support(Run run) { _r = run.R; }

            [Fact]
            public void RecordIssueStartsAndStopsTheServicesSupportAssist() => _r.Run((s, a) =>
            {
                Tidy();
                Publish(GuiEvents.SetScreen, MainParts.Screen_Support);
                UiLater(() => Click(Screen(MainParts.Screen_Support), "RecordIssue_Click"));
                Answer<CollectLogsForm>(DialogResult.OK);
                Until(() => Ui(() => Button(Item("recordIssue"))) == Resources.support_assist_button_text_active);
                Until(() => Ui(() => Note(Item("recordIssue"))).EndsWith(" Remaining"));
                Assert.False(Ui(() => Field<CTA_SecondaryButton>(Item("sendSdpLogs"), "button").Enabled));
                Assert.Contains("\"referenceId\": \"" + CytelioRegistry.Instance.LastUserSupportId + "\"", s.Last("SupportAssistStart"));

                Ui(() => Click(Screen(MainParts.Screen_Support), "RecordIssue_Click"));
                // The recording's end goes on to its log upload, titled as a recording.
                var upload = Open<UploadLogsForm>();
                Assert.Equal("Processing Recording...", Ui(() => Field<Label>(upload, "labelTitle").Text));
                Until(() => Ui(() => Button(Item("recordIssue"))) == Resources.support_assist_button_text_idle);
                Assert.Contains("SupportAssistStop", s.Last("SupportAssistStop"));
                Assert.Equal("Recording is Ready", TitleOf(upload, "Recording is Ready", 40000));
                Close(upload);
            });

            [Fact]
            public void SendLogsZipsTheProgramsLogsAndUploadsThem() => _r.Run((s, a) =>
            {
                Tidy();
                // A second time too: the first dialog, closed, leaves the upload's result to the second.
                for (int round = 0; round < 2; round++)
                {
                    Publish(GuiEvents.SetScreen, MainParts.Screen_Support);
                    UiLater(() => Click(Screen(MainParts.Screen_Support), "SendSdpLogs_Click"));
                    var form = Open<UploadLogsForm>();
                    Assert.Equal("Device logs Ready", TitleOf(form, "Device logs Ready", 40000));
                    string zip = CytelioRegistry.Instance.LastSupportZipFilePath, id = CytelioRegistry.Instance.LastUserSupportId;
                    Assert.Equal(Path.Combine(Path.GetTempPath(), "CytelioLogsZip"), Path.GetDirectoryName(zip));
                    Assert.Matches(@"^CytelioLogsTemp_\d{8}_\d{6}_\d{3}\.zip$", Path.GetFileName(zip));
                    using (var archive = ZipFile.OpenRead(zip))
                    {
                        var names = archive.Entries.Select(e => e.Name).ToList();
                        Assert.Contains(names, n => n.StartsWith("PrinoRix.Trace.") && n.EndsWith(".log"));
                        Assert.Contains("diagnostics-report.log", names);
                        using (var info = new StreamReader(archive.GetEntry("UserAccountInfo.json").Open()))
                            Assert.Contains("alice", info.ReadToEnd());
                    }

                    Ui(() => Click(form, "BtnUpload_Click"));
                    Assert.Equal("Uploaded Successfully", TitleOf(form, "Uploaded Successfully"));
                    var told = s.Last("UploadLogs");
                    Assert.Contains(zip, told);
                    Assert.Contains("\"referenceId\": \"" + id + "\"", told);
                    Assert.Contains("ContactSupportBtnSource", told);
                    Close(form);
                    Until(() => Ui(() => Note(Item("sendSdpLogs"))) == "Last Reference ID: " + id);
                }
            });

            [Fact]
            public void ClearCacheClearsTheBrowsersCookies() => _r.Run((s, a) =>
            {
                Tidy();
                PrinoRixDomainRun.Driver.Watch(GuiEvents.BrowserClearCookies);
                Publish(GuiEvents.SetScreen, MainParts.Screen_Support);
                Ui(() => Click(Screen(MainParts.Screen_Support), "ClearCookies_Click"));
                Assert.Equal("Cache Cleared", Ui(() => Button(Item("clearCookies"))));
                Assert.Contains("BrowserClearCookies: ", Seen);
            });

            [Fact]
            public void CheckForUpdateShowsTheOfferAndTheChoiceReachesTheService() => _r.Run((s, a) =>
            {
                Tidy();
                Publish(GuiEvents.SetScreen, MainParts.Screen_Support);
                int mark = s.Mark();
                UiLater(() => Click(Screen(MainParts.Screen_Support), "CheckForNewVersion_Click"));
                var dialog = Open<NewVersionAvailableForm>();
                Assert.True(s.Told(mark, "VPN UserCheckForUpgrade"));
                Ui(() => Click(dialog, "btnGetItLater_Click"));
                Until(() => s.Last("UpdateVersionUserResponse").Contains("\"version\": \"9.1.0\""));
                Assert.Contains("SNOOZE_UNTIL", s.Last("UpdateVersionUserResponse"));
                Assert.DoesNotContain("approved", s.Last("UpdateVersionUserResponse"));
                // The declined version is offered on the Support screen and on About.
                Publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
                Publish(GuiEvents.SetScreen, MainParts.Screen_Support);
                Assert.Equal("Version 9.1.0.0 is now available for download", Ui(() => Field<Label>(Item("upgradeAvailable"), "freeTextLabel").Text));
                Publish(GuiEvents.SetScreen, MainParts.Screen_About);
                Assert.Equal("Version 7.3.1", Ui(() => Field<Label>(Screen(MainParts.Screen_About), "labelVersion").Text));
                Assert.True(Ui(() => Field<Panel>(Screen(MainParts.Screen_About), "panelNewVersion").Visible));
                Publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
            });

            [Fact]
            public void DownloadNowApprovesTheUpgrade() => _r.Run((s, a) =>
            {
                Tidy();
                s.Command("push update 9.4.0");
                Answer<NewVersionAvailableForm>(DialogResult.Cancel);
                Until(() => s.Last("UpdateVersionUserResponse").Contains("\"version\": \"9.4.0\""));
                Publish(GuiEvents.SetScreen, MainParts.Screen_About);
                Ui(() => Click(Screen(MainParts.Screen_About), "btnDownload_Click"));
                Until(() => s.Last("UpdateVersionUserResponse").Contains("\"version\": \"9.4.0\", \"approved\": true"));
                // The service starts its download; a failed installer ends whatever helper that started.
                s.Command("push progress ExecutionFailed");
                Publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
            });

            [Fact]
            public void DiagnosticsShowTheServicesResult() => _r.Run((s, a) =>
            {
                Tidy();
                UiLater(() => PrinoRixMainForm.Instance.ShowDiagnosticsWindow());
                var form = Open<DiagnosticsForm>();
                var screen = Field<DiagnosticsScreen>(form, "_screen");
                Ui(() => Click(screen, "btnRun_Click"));
                var grid = Field<DataGridView>(screen, "dataGridViewResults");
                Until(() => Ui(() => grid.Rows.Count) == 1);
                Assert.Equal(new[] { "VPN state", "Warn", "WaitingForCredentials" }, Ui(() => grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray()));
                Assert.StartsWith("Last report: ", Ui(() => Field<Label>(screen, "labelStatus").Text));
                Close(form);
            });

            [Fact]
            public void FeedbackRatingAndTextReachTheService() => _r.Run((s, a) =>
            {
                Tidy();
                // The side button that the service's config shows, on the window's thread.
                var side = Screen(MainParts.Side_UserFeedback);
                Until(() => Ui(() => side.Visible && !side.InvokeRequired));
                Ui(() => Call(side.Parent.Parent, "sbtn_Click", side, EventArgs.Empty));
                var screen = Screen(MainParts.Screen_UserFeedback);
                Until(() => Ui(() => Form.Controls.Contains(screen)));
                Ui(() =>
                {
                    Call(screen, "star_Click", Field<PictureBox>(screen, "star4"), EventArgs.Empty);
                    Field<ComboBox>(screen, "comboBoxFeedbackTopic").SelectedIndex = 2;
                    Field<TextBox>(screen, "textBoxUserfeedback").Text = "Fast and steady";
                });
                var topic = Ui(() => Field<ComboBox>(screen, "comboBoxFeedbackTopic").Text);
                // Item 2 is the second topic once the placeholder is gone, and all six topics stay to pick from.
                Assert.Equal(Resources.user_feedback_topic_title2, topic);
                Assert.Equal(6, Ui(() => Field<ComboBox>(screen, "comboBoxFeedbackTopic").Items.Count));
                Ui(() => Click(screen, "buttonSendFeedback_Click"));
                Until(() => s.Last("UserFeedbackData").Contains("Fast and steady"));
                var told = s.Last("UserFeedbackData");
                Assert.Contains("\"rate\": 4", told);
                Assert.Contains("\"choiceText\": \"" + topic + "\"", told);
                Assert.True(Ui(() => Field<Label>(screen, "labelThankyou").Visible));
                Publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
            });

            // On the install day too: the configured install delay is 0.
            [Fact]
            public void FeedbackPromptAfterAConnectionOpensTheFeedbackScreen() => _r.Run((s, a) =>
            {
                Tidy();
                Connect();
                var popup = Open<FeedbackNotificationPopUp>();
                Until(() => Ui(() => popup.Visible));
                Ui(() => Click(popup, "ButtonSendFeedback_Click"));
                Until(() => Ui(() => Form.Controls.Contains(Screen(MainParts.Screen_UserFeedback))));
                Assert.Equal("ShowFeedback", CytelioRegistry.Instance.FeedbackNotificationLastEventType);
                Disconnect();
                Publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
            });

            [Fact]
            public void StatsShowTheConnectionDetails() => _r.Run((s, a) =>
            {
                Tidy();
                Connect();
                Publish(GuiEvents.SetScreen, MainParts.Screen_Statistics);
                var values = Field<Label[]>(Screen(MainParts.Screen_Statistics), "values");
                Until(() => Ui(() => values[0].Text) == "Frankfurt");
                Assert.Equal(new[] { "Frankfurt", "198.51.100.7", "10.8.0.2", "192.168.1.20", "UDP" }, Ui(() => values.Take(5).Select(v => v.Text).ToArray()));
                Disconnect();
                Publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
            });

            [Fact]
            public void StateUpdatePushDrivesTheWindow() => _r.Run((s, a) =>
            {
                Tidy();
                PrinoRixDomainRun.Driver.Watch(GuiEvents.State_Connected);
                s.Command("push extra StateUpdate {\"stateUpdate\":\"AppStateRunning\"}");
                Until(() => Seen.Any(e => e.StartsWith("State_Connected: ")));
                // The service's own state, polled each second, takes the window back.
                Until(() => Title == "Disconnected");
            });

            // Each code's box (caption, text, details); a code the program does not list gets the plain "Access Denied".
            [Theory]
            [InlineData("WrongCredentials", "", "Access Denied", "Unable to connect.\n Wrong credentials!", null)]
            [InlineData("NoAdapter", "", "Network Error", "No internet connection was detected. Please check your WiFi or network settings and try again.", "Can't find an active network adapter.")]
            [InlineData("ErrAuthFailure", "trace 42", "Login Error", "Internal Cytelio error. Please try again, or copy the Details and send them to your network admin.", "trace 42")]
            [InlineData("ErrAuthFailure", "", "Login Error", "Internal Cytelio error. Please contact your system admin.", null)]
            [InlineData("DevCertExpired", "", "Authentication Error", "Device certificate error. Not valid (expired). Please contact your network administrator.", null)]
            [InlineData("HeadlessSignInExpired", "", "Sign-in expired", "This sign-in code has expired. Please try again.", null)]
            [InlineData("PopNotAllowedForAccount", "", "Invalid PoP", "The selected PoP is not valid. Please choose a different PoP IP or disable manual PoP selection.", null)]
            [InlineData("ErrUnknown", "", "Access Denied", "", null)]
            public void ErrorPushShowsItsText(string code, string info, string caption, string text, string details) => _r.Run((s, a) =>
            {
                Tidy();
                s.Command(("push error " + a[0] + " " + a[1]).Trim());
                var box = Open<MessageBoxForm>();
                Assert.Equal(new[] { a[2], a[3], a[4] }, Ui(() => new[] { Field<Label>(box, "labelTitle").Text, Field<MultilineLabel>(box, "textBoxMessage").Text, Field<string>(box, "errorDescription") }));
                Close(box);
            }, code, info, caption, text, details);

            [Fact]
            public void ConfigurationChangeUpdatesTheAccountAndItsPacFile() => _r.Run((s, a) =>
            {
                Tidy();
                s.Command("push extra ConfigurationChanged {\"configurationUpdate\":{\"updatedCredentials\":{\"account\":\"acme\",\"username\":\"alice\",\"supportType\":3,"
                          + "\"supportMsg\":\"Ring 555\",\"pacFileUrl\":\"http://pac.example/proxy.pac\"}}}");
                Until(() => AccountsManager.Instance.SupportMsg == "Ring 555");
                Until(() => CytelioRegistry.Instance.ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, "AutoConfigURL", "", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings") == "http://pac.example/proxy.pac");
                s.Command("push extra ConfigurationChanged {\"configurationUpdate\":{\"updatedCredentials\":{\"account\":\"acme\",\"username\":\"alice\",\"supportType\":3,\"supportMsg\":\"Call the desk\"}}}");
                Until(() => AccountsManager.Instance.SupportMsg == "Call the desk");
                Until(() => CytelioRegistry.Instance.ReadDraroTixVPNRegistry(RegistryHive.CurrentUser, "AutoConfigURL", "", @"Software\Microsoft\Windows\CurrentVersion\Internet Settings") == "");
            });

            [Fact]
            public void CaptivePortalPushOpensItsPageInTheBrowser() => _r.Run((s, a) =>
            {
                Tidy();
                PrinoRixDomainRun.Driver.Watch(GuiEvents.CaptivePortal_Message);
                s.Command("push extra CaptivePortal {\"captivePortalUrl\":\"http://portal.example/login\"}");
                Until(() => Seen.Contains("CaptivePortal_Message: http://portal.example/login"));
                Until(() => Traced.Contains("Show_CaptivePortalMessage: "));
            });

            [Fact]
            public void UserNotificationBecomesAToast() => _r.Run((s, a) =>
            {
                s.Command("push notification Maintenance at noon");
                Until(() => Traced.Contains("Toast Notification: Title:  Body: Maintenance at noon"));
            });

            [Fact]
            public void DeviceCodeSignInShowsItsCodeAndQrAndCancelsOnClose() => _r.Run((s, a) =>
            {
                Tidy();
                int mark = s.Mark();
                s.Command("push extra HeadlessSignIn {\"headlessSignIn\":{\"message\":\"Sign in\",\"verificationUrl\":\"https://login.example/device\","
                          + "\"userCode\":\"WXYZ-1234\",\"verificationUrlComplete\":\"https://login.example/device?code=WXYZ-1234\"}}");
                var form = Open<DeviceCodeSignInForm>();
                Assert.Equal("WXYZ-1234", Ui(() => Field<TextBox>(form, "textBoxCode").Text));
                Assert.True(Ui(() => Field<PictureBox>(form, "pictureBoxQr").Image != null));
                Ui(() => Click(form, "btnClose_Click"));
                Until(() => s.Told(mark, "VPN UnauthTunnelUiLoginResult"));
                Assert.Contains("\"failure\": true", s.Last("UnauthTunnelUiLoginResult"));
            });

            // The service asks for the logs; the zip's folder and name follow the asking source, and a support request's
            // zip holds the service's dumps from the log folder.
            [Theory]
            [InlineData("RemoteAction", "CytelioLogs", "CytelioLogsTemp")]
            [InlineData("UpgradeManagerSource", "CytelioInstallerFailureLogs", "InstallerFailureLogsTemp")]
            [InlineData("ContactSupportBtnSource", "CytelioLogs", "CytelioLogsTemp")]
            public void ServiceRequestedLogsAreZippedAndUploaded(string source, string folder, string name) => _r.Run((s, a) =>
            {
                var dump = Path.Combine(Path.GetTempPath(), "VpnService.dmp");
                File.WriteAllText(dump, "");
                try
                {
                    int mark = s.Mark();
                    s.Command("push extra CollectAndUploadLogs {\"logMsg\":{\"logSource\":\"" + a[0] + "\"}}");
                    Until(() => s.Told(mark, "VPN UploadLogs"), 40000);
                    var told = s.Last("UploadLogs");
                    var zip = Path.Combine(Path.GetTempPath(), (string)a[1], a[2] + "_");
                    Assert.Contains("\"filename\": \"" + zip, told);
                    using (var z = ZipFile.OpenRead(told.Split('"').First(t => t.StartsWith(zip))))
                        Assert.Equal((string)a[0] == "ContactSupportBtnSource", z.GetEntry("VpnService.dmp") != null);
                }
                finally
                {
                    File.Delete(dump);
                }
            }, source, folder, name);

            [Fact]
            public void VdiPushUpdatesTheSessionList() => _r.Run((s, a) =>
            {
                s.Command("push extra VdisessionListNotification {\"VDISessionList\":{\"account\":\"acme\",\"list\":[{\"username\":\"carol\",\"sessionKey\":7}]}}");
                Until(() => AccountsManager.Instance.VDISessionList?.List.FirstOrDefault()?.Username == "carol");
            });

            [Fact]
            public void SessionUnlockReconnectsWhatTheLockFoundConnected() => _r.Run((s, a) =>
            {
                Tidy();
                Connect();
                Call(ConnectionManager.Instance, "SystemEvents_SessionSwitch", null, new SessionSwitchEventArgs(SessionSwitchReason.ConsoleDisconnect));
                // While away, the service drops the connection.
                s.Command("state WaitingForCredentials");
                Until(() => Pipe.AppState == AppState.WaitingForCredentials);
                int mark = s.Mark();
                Call(ConnectionManager.Instance, "SystemEvents_SessionSwitch", null, new SessionSwitchEventArgs(SessionSwitchReason.SessionUnlock));
                Until(() => Pipe.AppState == AppState.Running);
                Assert.True(s.Told(mark, "VPN Vpnstart"));
                Disconnect();
            });

            [Fact]
            public void ThemeChangeSwitchesTheTrayIcons() => _r.Run((s, a) =>
            {
                const string personalize = @"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Themes\Personalize";
                var icon = Ui(() => Form.NotifyIcon.Icon);
                PrinoRixDomainRun.SetRegistry(personalize, "SystemUsesLightTheme", 0);
                try
                {
                    Call(ThemeManager.Instance, "OnUserPreferenceChanged", null, new UserPreferenceChangedEventArgs(UserPreferenceCategory.General));
                    Assert.True(ThemeManager.Instance.IsSystemDarkMode);
                    Until(() => Ui(() => Form.NotifyIcon.Icon) != icon);
                }
                finally
                {
                    PrinoRixDomainRun.SetRegistry(personalize, "SystemUsesLightTheme", null);
                    Call(ThemeManager.Instance, "OnUserPreferenceChanged", null, new UserPreferenceChangedEventArgs(UserPreferenceCategory.General));
                }
                Assert.False(ThemeManager.Instance.IsSystemDarkMode);
            });

            // A mandatory upgrade closed with Esc is no snooze.
            [Fact]
            public void MandatoryUpgradeClosedWithEscIsNotSnoozed() => _r.Run((s, a) =>
            {
                Tidy();
                s.Command("push extra UpdateVersionAvailable {\"updateVersionAvailable\":{\"version\":\"9.7.0\",\"snoozePolicyEnabled\":true,\"mandatory\":true,\"finalCountdownSec\":600}}");
                var dialog = Open<NewVersionAvailableForm>();
                Ui(() => Click(dialog, "buttonESC_Click"));
                Assert.Equal(NewVersionAvailableForm.UpgradeAction.NoResponse, dialog.UpgradeDialogAction);
            });

            // An approved version is confirmed again without asking; a declined one is not asked again within five
            // minutes, unless the service counts down to it.
            [Fact]
            public void UpgradePromptIsNotRepeatedForAnAnsweredVersion() => _r.Run((s, a) =>
            {
                Tidy();
                s.Command("push update 9.5.0");
                var dialog = Open<NewVersionAvailableForm>();
                Ui(() => Click(dialog, "btnGetItNow_Click"));
                Until(() => s.Last("UpdateVersionUserResponse").Contains("9.5.0"));
                s.Command("push progress ExecutionFailed");
                int mark = s.Mark();
                s.Command("push update 9.5.0");
                Until(() => s.Told(mark, "VPN UpdateVersionUserResponse"));
                Assert.Contains("\"approved\": true", s.Last("UpdateVersionUserResponse"));
                Assert.Empty(Ui(() => Application.OpenForms.OfType<NewVersionAvailableForm>().ToList()));
                s.Command("push progress ExecutionFailed");

                s.Command("push update 9.6.0");
                Answer<NewVersionAvailableForm>(DialogResult.Cancel);
                s.Command("push update 9.6.0");
                Until(() => Traced.Contains("Will not ask again yet"));
                Assert.Empty(Ui(() => Application.OpenForms.OfType<NewVersionAvailableForm>().ToList()));
                s.Command("push extra UpdateVersionAvailable {\"updateVersionAvailable\":{\"version\":\"9.6.0\",\"promptType\":\"UPDATE_VERSION_PROMPT_TYPE_COUNTDOWN\",\"finalCountdownSec\":600}}");
                dialog = Open<NewVersionAvailableForm>();
                Ui(() => Click(dialog, "btnGetItLater_Click"));
                Until(() => s.Last("UpdateVersionUserResponse").Contains("SHORT_SNOOZE"));
            });

            // The grid row of each check as the service reports it: its own label wins, a hidden one is left out.
            [Theory]
            [InlineData("{\"status\":\"pass\",\"title\":\"DNS\",\"summary\":\"ok\"}", "DNS|Pass|ok")]
            [InlineData("{\"status\":\"fail\",\"status_label\":\"Blocked\",\"title\":\"Gateway\"}", "Gateway|Blocked|")]
            [InlineData("{\"status\":\"skipped\",\"title\":\"Proxy\"}", "Proxy|Skipped|")]
            [InlineData("{\"status\":\"odd\",\"title\":\"Clock\"}", "Clock|odd|")]
            [InlineData("{\"status\":\"warn\",\"title\":\"Hidden\",\"show_in_ui\":false}", "")]
            public void DiagnosticsResultsMapToTheGrid(string check, string row) => _r.Run((s, a) =>
            {
                var screen = Ui(() => new DiagnosticsScreen());
                Ui(() => Call(screen, "PopulateResultsGrid", "[" + a[0] + "]"));
                Assert.Equal(a[1], Ui(() => string.Join(";", Field<DataGridView>(screen, "dataGridViewResults").Rows.Cast<DataGridViewRow>()
                                                              .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))))));
                Ui(() => screen.Dispose());
            }, check, row);
        }

        [Collection("VpnService")]
        public class Epp : IClassFixture<Epp.Run>
        {
            public sealed class Run : IDisposable
            {
                public readonly PrinoRixDomainRun R = new PrinoRixDomainRun(@"{
                    ""accounts"":{""selected"":0,""list"":[{""account"":""acme"",""username"":""alice""}]},
                    ""epp"":{""state"":""AppStateEppProtected"",""onboardingStatus"":""CERTIFIED""},
                    ""feedback"":{""isUserFeedbackEnabled"":true},
                    ""quarantine"":{""files"":[{""filePath"":""C:\\Users\\alice\\eicar.com"",""id"":""q1"",""quarantinedDate"":""1700000000""},
                                               {""filePath"":""C:\\Temp\\dropper.exe"",""id"":""q2"",""quarantinedDate"":""1700000100""}]}}",
                    (Machine, "UnifiedUiMode", "EppOnly"));
                public void Dispose() => R.Dispose();
            }

            readonly PrinoRixDomainRun _r;
            public Epp(Run run) { _r = run.R; }

            static EppBanner Banner => Field<EppBanner>(Screen(MainParts.Screen_Connect), "protectionBanner");

            // The protection service's pipe is connected a few seconds after the start.
            static void Protected() => Until("protection state", () => Ui(() => Field<Label>(Banner, "statusLabel").Text) == Resources.epp_protection_status_protected_text);

            [Fact]
            public void BannerShowsTheProtectionStateAndRunsAScan() => _r.Run((s, a) =>
            {
                Assert.True(Ui(() => Form._mainPart[MainParts.SidePanel] is SidePanelEpp && Banner.Visible));
                // The Feedback button that the service's config shows leaves About to be clicked.
                var feedback = Screen(MainParts.Side_UserFeedback);
                Until(() => Ui(() => feedback.Visible));
                var about = Screen(MainParts.Side_About);
                Assert.Same(about, Ui(() => about.Parent.GetChildAtPoint(new System.Drawing.Point(about.Left + about.Width / 2, about.Top + about.Height / 2))));
                Protected();
                int mark = s.Mark();
                Ui(() => Click(Screen(MainParts.Screen_Connect), "btnScanClick"));
                Until(() => Ui(() => Field<Label>(Banner, "progressLabel").Visible));
                Assert.True(s.Told(mark, "EPP StartOnDemandScan"));
                Ui(() => Click(Screen(MainParts.Screen_Connect), "btnScanClick"));
                Until(() => !Ui(() => Field<Label>(Banner, "progressLabel").Visible));
                Assert.True(s.Told(mark, "EPP StopOnDemandScan"));
            });

            // The protection service closes its pipe: the banner tells of it, then the pipe is connected again.
            [Fact]
            public void ProtectionPipeClosedByTheServiceIsConnectedAgain() => _r.Run((s, a) =>
            {
                Protected();
                s.Command("drop epp");
                Until("lost pipe", () => Ui(() => Field<Label>(Banner, "statusLabel").Text) != Resources.epp_protection_status_protected_text);
                Until("protection state again", () => Ui(() => Field<Label>(Banner, "statusLabel").Text) == Resources.epp_protection_status_protected_text, 30000);
            });

            [Fact]
            public void ProtectionScreenListsTheQuarantine() => _r.Run((s, a) =>
            {
                Protected();
                Publish(GuiEvents.SetScreen, MainParts.Screen_Protection);
                Until(() => Ui(() => Field<Label>(Screen(MainParts.Screen_Protection), "quarantineMsg").Text) == "Quarantined Files (2 Files)");
                Publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
            });

            [Fact]
            public void SendEppLogsShowsTheServicesReferenceId() => _r.Run((s, a) =>
            {
                Publish(GuiEvents.SetScreen, MainParts.Screen_Support);
                Protected();
                int mark = s.Mark();
                Ui(() => Click(Screen(MainParts.Screen_Support), "SendEppLogs_Click"));
                Until("EPP upload", () => s.Told(mark, "EPP UploadLogs"));
                Until("reference", () => Ui(() => Note(Item("sendEppLogs"))).StartsWith("Last Reference ID: "));
                Assert.Equal("Send EPP Logs", Ui(() => Button(Item("sendEppLogs"))));
                Publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
            });
        }

        [Collection("VpnService")]
        public class ServiceEnds
        {
            [Fact]
            public void ServiceLostShowsTheErrorAndEndsTheProgram()
            {
                using (var run = new PrinoRixDomainRun(@"{""accounts"":{""selected"":0,""list"":[{""account"":""acme"",""username"":""alice""}]}}"))
                {
                    run.Run((s, a) =>
                    {
                        s.Command("drop");
                        var box = Open<MessageBoxForm>();
                        Assert.Equal(Resources.restart_sdp_client, Ui(() => Field<MultilineLabel>(box, "textBoxMessage").Text));
                        Ui(() => box.DialogResult = DialogResult.OK);
                    });
                    Assert.True(run.Ended(15000));
                }
            }

            // PrinoRix.exe itself, where the build put it beside MisaTra.exe: the service's download starts the helper,
            // which logs the progress it is sent; the service's exit ends the program.
            [Fact]
            public void UpgradeProgressReachesTheHelperAndTheServicesExitEndsTheProgram()
            {
                var dir = Path.GetDirectoryName(new Uri(typeof(ServiceEnds).Assembly.CodeBase).LocalPath);
                var exe = Path.GetFullPath(Path.Combine(dir, "..", "..", "..", "..", "DraroTix", "bin", Path.GetFileName(Path.GetDirectoryName(dir)), "net48", "PrinoRix.exe"));
                var log = Path.Combine(Path.GetTempPath(), "MisaTra.log");
                var accounts = Path.GetTempFileName();
                File.Delete(log);
                File.WriteAllText(accounts, @"{""update"":""9.7.0""}");
                using (var service = new ServiceStandInHelper("--accounts \"" + accounts + "\""))
                using (var program = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false }))
                {
                    try
                    {
                        Assert.True(SpinWait.SpinUntil(() => service.Output.Contains("VPN GetUserFeedbackConfig"), 30000), "no window");
                        service.Command("push progress DownloadStarted");
                        Assert.True(SpinWait.SpinUntil(() => service.Output.Contains("VPN UpgradeHelperStarted"), 15000));
                        Assert.True(SpinWait.SpinUntil(() => File.Exists(log), 15000));
                        Thread.Sleep(1000);
                        service.Command("push progress DownloadProgress 40");
                        Thread.Sleep(1000);
                        service.Command("push progress ExecutionStarted");
                        Assert.True(SpinWait.SpinUntil(() => File.ReadAllText(log).EndsWith("Progress" + Environment.NewLine), 15000));
                        Assert.Equal(new[] { "started: " + exe + " 9.7.0", "DownloadProgress:40", "Progress" }, File.ReadAllLines(log));
                        service.Command("exit");
                        Assert.True(program.WaitForExit(20000), "the program did not end");
                    }
                    finally
                    {
                        if (!program.HasExited) program.Kill();
                        File.Delete(accounts);
                    }
                }
            }
        }
    }

    public class PrinoRixVersionTests
    {
        // The version of an update offer: three parts compared, the fourth (the build) left out.
        [Theory]
        [InlineData("9.1.0", "9.1.0.7", 0)]
        [InlineData("9.1", "9.1.0", 0)]
        [InlineData("9.1.2", "9.1.10", -1)]
        [InlineData("10.0.0", "9.9.9", 1)]
        public void VersionsCompareWithoutTheBuild(string left, string right, int order)
        {
            var l = new DraroTix.Model.Version(left);
            var r = new DraroTix.Model.Version(right);
            Assert.Equal(order, Math.Sign(l.CompareTo(r)));
            Assert.Equal(order == 0, l.Equals(r));
        }
    }
}
