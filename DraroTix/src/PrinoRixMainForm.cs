/*
 * Hosts the application's single borderless main window: it builds every screen once, swaps them
 * into view in response to events, and keeps the tray and window icons in step with connection
 * state. Most behaviour is driven from EventManager: the constructor subscribes handlers that
 * marshal onto the UI thread, then change screens, icons or topmost state, or open modal dialogs.
 * Dialogs go through ShowShadowDialogBox, which places a semi-transparent overlay over the form
 * and lets callers keep a handle so the dialog can be closed from elsewhere. WndProc turns
 * registered window messages from other processes into the same events. The Load handler allows
 * those messages through the message filter, then shows the browser screen and restarts service
 * communication.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DraroTix.Controls;
using DraroTix.MessageBoxes;
using DraroTix.Model;
using DraroTix.Screens;
using TraceLevel = System.Diagnostics.TraceLevel;
using Version = DraroTix.Model.Version;

namespace DraroTix
{
    /// <summary>
    /// Only one instance is expected: the constructor stores itself in Instance, and the static
    /// ShowMessageBox and the dialog code read that reference.
    /// </summary>
    public class PrinoRixMainForm : Form
    {
        /// <summary>
        /// Null until the constructor runs, so ShowMessageBox checks it before showing anything.
        /// </summary>
        public static PrinoRixMainForm Instance { get; private set; } = null;
        /// <summary>
        /// Lock taken by SetScreen while it clears the form's Controls.
        /// </summary>
        public static object SyncScreen { get; private set; } = new object();

        /// <summary>
        /// Last screen passed to SetScreen; used to tell whether the embedded browser is showing.
        /// </summary>
        private MainParts _selectedScreen;
        /// <summary>
        /// Set by SetScreen only when ContactSupport is requested while the browser screen is
        /// showing, and cleared on every other switch; read through
        /// GetEmbBrowserToContactSupportSwFlag.
        /// </summary>
        private bool _embBrowserToContactSupportSwFlag = false;

        /// <summary>
        /// Size set by the constructor after InitializeComponent; it replaces the designer's
        /// 450x600 and is the same rectangle used for the rounded window region in the Load
        /// handler.
        /// </summary>
        private const int ClientWidth = 450;
        private const int ClientHeight = 650;
        /// <summary>
        /// Corner ellipse width and height passed to CreateRoundRectRgn when the rounded region is
        /// built.
        /// </summary>
        private const int CornerRadius = 11;

        /// <summary>
        /// Every screen and the side panel, keyed by MainParts. Each is built once in the
        /// constructor and reused by SetScreen, which adds and removes them from Controls.
        /// </summary>
        public Dictionary<MainParts, Control> _mainPart = new Dictionary<MainParts, Control>();

        /// <summary>
        /// Trace switches passed to Log.WriteLineEx to filter this form's log output by level.
        /// </summary>
        public static TraceSwitch TraceControls = new TraceSwitch("Controls", "Controls");
        public static TraceSwitch TraceSwitchForms = new TraceSwitch("PrinoRixMainForm", "Main");

        /// <summary>
        /// Drop shadow drawn around the borderless window; created in the Load handler, outside
        /// design mode only.
        /// </summary>
        Dropshadow shadow;
        /// <summary>
        /// Overlay of the dialog opened by Show_ErrorMessage, held while it is open so CloseWindow
        /// can close it from another thread.
        /// </summary>
        private SemiTransparentForm _closableWindow;
        /// <summary>
        /// Overlay of the always-on service error box; while set, further service errors are only
        /// logged, and UpdateState closes it.
        /// </summary>
        private SemiTransparentForm _serviceErrorWindow;

        // Show the in-app user notification popup alongside the Windows taskbar toast (single coherent notification)
        private const bool ShowInAppUserNotificationPopup = false;
        
        // Device-code sign-in form for headless auth
        private DeviceCodeSignInForm deviceCodeSignInForm;

        /// <summary>
        /// Designer container that owns the tray icon, tooltip and timer created in
        /// InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// The order here matters: InitializeComponent creates notifyIcon1 before the icon is
        /// assigned, and Instance is set before any screen is built or any event handler is
        /// registered.
        /// </summary>
        public PrinoRixMainForm()
        {
            InitializeComponent();
            // Fixes the form font at 10 pixels so its size does not follow the DPI setting; the
            // next log line records the DPI next to it.
            Font = new Font("Microsoft Sans Serif", 10, System.Drawing.FontStyle.Regular, GraphicsUnit.Pixel);
            Log.WriteLineEx(TraceSwitchForms, TraceLevel.Info, $"PrinoRixMainForm: Title: {((AssemblyTitleAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyTitleAttribute), false))?.Title}, " +
                                                               $"AlwaysOnMode {AccountsManager.Instance.AlwaysOnMode}, ConnectOnBoot {AccountsManager.Instance.AdminConnectOnBoot}, StartMinimized {AccountsManager.Instance.StartMinimized}");

            // A Graphics object is created only to read the current DPI for the log, and is
            // disposed right away.
            using (Graphics graphics = CreateGraphics())
            {
                Log.WriteLineEx(TraceSwitchForms, TraceLevel.Info,
                                $"PrinoRixMainForm: OS: Windows {Utils.GetOSVersion()}, DpiX: {graphics.DpiX}, Font: {Font}");
            }

            // The feedback popup exists only when feedback is enabled in the registry; otherwise
            // notificationPopupForm stays null.
            if (CytelioRegistry.Instance.FeedbackEnabledMS)
            {
                notificationPopupForm = new FeedbackNotificationPopUp();
                notificationPopupForm.Hide();
            }
            
            // The window and tray icons start in the disconnected state until a state event
            // arrives.
            var icoDisconnected = ThemeManager.Instance.GetIcon(TrayIconType.Disconnected);
            NotifyIcon.Icon = icoDisconnected;

            Instance = this;
            this.Icon = icoDisconnected;

            FormBorderStyle = FormBorderStyle.None;
            // With no border, the window size equals this client size, which
            // GetCenteredDialogLocation and the overlay sizing rely on.
            SetClientSizeCore(ClientWidth, ClientHeight);

            // Splash and Browser fill the whole client area; every other screen docks right, next
            // to the side panel that docks left.
            _mainPart.Add(MainParts.Screen_Splash, new SplashScreen() { Dock = DockStyle.Fill });
            _mainPart.Add(MainParts.Screen_Connect, new ConnectPanel() { Dock = DockStyle.Right });
            _mainPart.Add(MainParts.Screen_Protection, new ProtectionScreen() { Dock = DockStyle.Right });
            _mainPart.Add(MainParts.Screen_Support, new SupportScreen() { Dock = DockStyle.Right });
            _mainPart.Add(MainParts.Screen_Statistics, new Statistics() { Dock = DockStyle.Right });
            _mainPart.Add(MainParts.Screen_Users, new UsersScreen() { Dock = DockStyle.Right });
            _mainPart.Add(MainParts.Screen_Settings, new SettingsScreen() { Dock = DockStyle.Right });
            _mainPart.Add(MainParts.Screen_ContactSupport, new ContactSupportScreen() { Dock = DockStyle.Right });
            _mainPart.Add(MainParts.Screen_About, new About(InstalledVersion.ToString()) { Dock = DockStyle.Right });
            // The side panel type chosen here must match the cast in SetScreen, which tests the
            // same UsingEppIPC flag.
            if (CytelioRegistry.Instance.UsingEppIPC())
            {
                _mainPart.Add(MainParts.SidePanel, new SidePanelEpp() { Dock = DockStyle.Left });
            }
            else
            {
                _mainPart.Add(MainParts.SidePanel, new SidePanel() { Dock = DockStyle.Left });
            }

            _mainPart.Add(MainParts.Screen_Browser, new EmbBrowserScreen() { Dock = DockStyle.Fill });
            _mainPart.Add(MainParts.Screen_UserFeedback, new UserFeedbackScreen() { Dock = DockStyle.Right });
            _mainPart.Add(MainParts.Screen_Test, new TestPanel() { Dock = DockStyle.Right });

            // Pre-create all controls off-screen so events published during form
            // construction (e.g. UIMessagesSetting) don't hit InvokeRequired on dynamically added controls.
            foreach (var p in _mainPart)
                p.Value.CreateControl();

            // Handlers are registered only after all screens exist, since SetScreen looks screens
            // up in _mainPart.
            EventManager.Instance.Subscribe(GuiEvents.SetScreen, SetScreen);
            EventManager.Instance.Subscribe(GuiEvents.State_Connecting, SetIconConnecting);
            EventManager.Instance.Subscribe(GuiEvents.State_Connected, SetIconConnected);
            EventManager.Instance.Subscribe(GuiEvents.SessionWillExpireDelayed, SetIconConnectedExpired);
            EventManager.Instance.Subscribe(GuiEvents.State_Bypass, SetIconBypass);
            EventManager.Instance.Subscribe(GuiEvents.State_PreLogin, SetIconPreLogin);
            EventManager.Instance.Subscribe(GuiEvents.State_PreLoginAuthenticatingUser, SetIconPreLogin);
            EventManager.Instance.Subscribe(GuiEvents.State_AuthenticatedUserReturningToPreLogin, SetIconPreLogin);
            EventManager.Instance.Subscribe(GuiEvents.SystemTheme_Changed, OnThemeChanged);

            EventManager.Instance.Subscribe(GuiEvents.Error_ServiceProblem, ErrorServiceProblem);
            EventManager.Instance.Subscribe(GuiEvents.Error_TunnelDevice, ErrorTunnelDevice);
            EventManager.Instance.Subscribe(GuiEvents.Show_ErrorMessage, Show_ErrorMessage);
            // Success messages reuse the error dialog handler; ShowMessageBox colours the caption
            // green only when it is exactly "Success".
            EventManager.Instance.Subscribe(GuiEvents.Show_SuccessMessage, Show_ErrorMessage);
            EventManager.Instance.Subscribe(GuiEvents.CaptivePortal_Message, Show_CaptivePortalMessage);

            EventManager.Instance.Subscribe(GuiEvents.New_Version_Dialog, New_Version_Dialog);

            EventManager.Instance.Subscribe(GuiEvents.SetTopmostWindow, SetTopmostWindow);
            EventManager.Instance.Subscribe(GuiEvents.ShowFeedbackNotification, ShowFeedbackNotification);
            EventManager.Instance.Subscribe(GuiEvents.UserNotification, ShowUserToastNotification);
            EventManager.Instance.Subscribe(GuiEvents.HeadlessSignIn, ShowHeadlessSignIn);

            EventManager.Instance.Subscribe(GuiEvents.Statistic_Update, UpdateState);
        }

        /// <summary>
        /// Runs on the UI thread; a payload of any other type than S2cUserNotification is only
        /// logged.
        /// </summary>
        private void ShowUserToastNotification(object notificationObject)
        {
            WinFormsUtils.InvokeIfRequired(this, () =>
            {
                if (notificationObject is S2cUserNotification toast)
                {
                    // The Windows taskbar toast is the only notification shown.
                    ToastNotificationManager.ShowTextNotificationNoArgs(toast.Title, toast.Body, suppressPopup: false);
                }
                else
                {
                    // Reached when the event payload is null or of another type.
                    Log.WriteLineEx(TraceSwitchForms, TraceLevel.Error, $" {MethodBase.GetCurrentMethod().Name}: Failed to parse user notification event object and show it to user");
                }
            });
        }
        
        /// <summary>
        /// Show an in-app popup that works even without Windows toast notifications.
        /// </summary>
        private void ShowInAppUserNotification(string title, string body)
        {
            // Reuses the popup until it is disposed, then builds a new one. Any failure is logged
            // and not rethrown.
            try
            {
                if (userNotificationPopupForm == null || userNotificationPopupForm.IsDisposed)
                {
                    userNotificationPopupForm = new UserNotificationPopUp();
                }
                userNotificationPopupForm.ShowNotification(title, body);
            }
            catch (Exception e)
            {
                Log.WriteLineEx(TraceSwitchForms, TraceLevel.Error, $" {MethodBase.GetCurrentMethod().Name}: Failed to show in-app user notification popup: {e.Message}");
            }
        }

        /// <summary>
        /// Show a device-code sign-in popup window for headless auth
        /// </summary>
        private void ShowHeadlessSignIn(object notificationObject)
        {
            // Marshals to the UI thread. Only one device-code form is kept: an open one is closed
            // and disposed before its replacement is built.
            WinFormsUtils.InvokeIfRequired(this, () =>
            {
                // A null or wrongly typed payload is logged and ignored.
                if (!(notificationObject is S2cHeadlessSignInNotification notification))
                {
                    Log.WriteLineEx(TraceSwitchForms, TraceLevel.Error,
                        $" {MethodBase.GetCurrentMethod().Name}: Failed to parse headless sign-in notification");
                    return;
                }

                try
                {
                    if (deviceCodeSignInForm != null && !deviceCodeSignInForm.IsDisposed)
                    {
                        // CloseForReplacement is used instead of Close so the old form can tell it
                        // is being replaced rather than closed by the user.
                        deviceCodeSignInForm.CloseForReplacement();
                        deviceCodeSignInForm.Dispose();
                    }

                    deviceCodeSignInForm = new DeviceCodeSignInForm(
                        notification.VerificationUrl,
                        notification.UserCode,
                        notification.VerificationUrlComplete,
                        CytelioRegistry.Instance.DeviceCodeQrEnabled);

                    // Show, BringToFront and Activate together put the new form on top and give it
                    // focus.
                    deviceCodeSignInForm.Show();
                    deviceCodeSignInForm.BringToFront();
                    deviceCodeSignInForm.Activate();
                }
                catch (Exception e)
                {
                    Log.WriteLineEx(TraceSwitchForms, TraceLevel.Error,
                        $" {MethodBase.GetCurrentMethod().Name}: Failed to show device-code sign-in screen: {e.Message}");
                }
            });
        }

        /// <summary>
        /// Shows the feedback popup only for a boxed true; false, null or any other value hides it.
        /// </summary>
        private void ShowFeedbackNotification(object enabled)
        {
            WinFormsUtils.InvokeIfRequired(this, () =>
            {
                if (enabled as bool? == true)
                {
                    notificationPopupForm.ShowAsNotification();
                }
                else
                {
                    notificationPopupForm.HideNotification();
                }
            });
        }

        /// <summary>
        /// Calls itself again on the UI thread when needed. A payload that is not a bool counts as
        /// false, and TopMost is written and logged only when the value changes.
        /// </summary>
        private void SetTopmostWindow(object data)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => { SetTopmostWindow(data); }));
                return;
            }

            bool topmost = data as bool? ?? false;
            if (TopMost != topmost)
            {
                Log.WriteLineEx(TraceSwitchForms, TraceLevel.Info, string.Format("Topmost mainform window: {0}", topmost));
                TopMost = topmost;
            }
        }

        public bool GetEmbBrowserToContactSupportSwFlag()
        {
            return _embBrowserToContactSupportSwFlag;
        }

        /// <summary>
        /// Works whether the window is shown or hidden: a hidden window is shown for the dialog and
        /// sent back to the tray afterwards. Accepts either a NewVersionDialogRequest or a bare
        /// Version.
        /// </summary>
        private void New_Version_Dialog(object data)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => { New_Version_Dialog(data); }));
                return;
            }

            // Captured before TemporaryShow, so the window can be sent back to the tray once the
            // dialog closes.
            var wasNotVisible = !Visible;

            if (!Visible)
            {
                EventManager.Instance.publish(GuiEvents.TemporaryShow);
            }

            var versionRequest = data as NewVersionDialogRequest;
            // For a request, the version comes from the request; otherwise the payload itself is
            // cast to Version, and any other type gives null.
            var version        = versionRequest?.Version ?? (data as Version);

            var newVersionForm = new NewVersionAvailableForm();
            newVersionForm.Configure(versionRequest);
            // Centered on the main window after Configure, since Configure may change the dialog's
            // size.
            newVersionForm.Location = GetCenteredDialogLocation(newVersionForm);

            // Blocks until the dialog closes; the result is the dialog's own DialogResult, not the
            // overlay's.
            var dr = ShowShadowDialogBox(newVersionForm);

            if (wasNotVisible)
            {
                EventManager.Instance.publish(GuiEvents.MinimizeToTray, TrayManager.BalloonTip.Hide);
            }

            // Dev/debug upgrade reminder dialog: no upgrade action, just worth a note.
            if (versionRequest?.DebugOnly == true)
            {
                Log.WriteLineEx(TraceSwitchForms, TraceLevel.Info, $"Debug upgrade dialog closed: {newVersionForm.DialogResult}");
                return;
            }

            // OK starts the download. Any other result republishes the version and the dialog so a
            // later reminder can be scheduled.
            if (dr == DialogResult.OK)
            {
                EventManager.Instance.publish(GuiEvents.New_Version_Download, this);
            }
            else
            {
                EventManager.Instance.publish(GuiEvents.New_Version, version);
                EventManager.Instance.publish(GuiEvents.New_Version_Snooze, newVersionForm);
            }
        }

        /// <summary>
        /// Expects arg1 to be a MessageBoxData. TopMost is turned off while the dialog is up and
        /// restored afterwards, and a hidden window is shown temporarily, as in New_Version_Dialog.
        /// </summary>
        private void Show_ErrorMessage(object arg1, object arg2)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => { Show_ErrorMessage(arg1, arg2); }));
                return;
            }

            bool oldTopmost = Instance.TopMost;
            // Clearing TopMost keeps the main window from covering other windows while the modal
            // dialog is up; the old value is put back at the end.
            SetTopmostWindow(false);

            var wasNotVisible = !Visible;
            if (!Visible)
            {
                EventManager.Instance.publish(GuiEvents.TemporaryShow);
            }

            var data = (arg1 as MessageBoxData);
            Log.WriteLineEx(TraceSwitchForms, TraceLevel.Info, "Show_ErrorMessage status: " + data.caption + " - " + data.text);

            // Placed at a fixed offset of 40,128 from the main window's corner, the same offset
            // ShowMessageBox uses. An empty OldLocation tells F_Move that the first move has not
            // been seen yet.
            var dialog = new MessageBoxForm()
            {
                Location = new Point(Instance.Location.X + 40, Instance.Location.Y + 128),
                Data = data,
                OldLocation = Point.Empty
            };
            // The delegate stores the overlay in _closableWindow while the dialog is open.
            // ShowShadowDialogBox calls it again with null after it closes.
            ShowShadowDialogBox(dialog, x => _closableWindow = x);

            SetTopmostWindow(oldTopmost);

            if (wasNotVisible)
            {
                EventManager.Instance.publish(GuiEvents.MinimizeToTray, TrayManager.BalloonTip.Hide);
            }
        }
        
        /// <summary>
        /// Returns the point at which a top-level dialog is centered on the main window.
        /// </summary>
        private Point GetCenteredDialogLocation(Form dialog)
        {
            // Centres the dialog in the client area, then clamps it so its top-left corner stays
            // inside the window. Example: window at (500,300), client 450x650, dialog 300x200
            // gives x=500+75=575 and y=300+225=525; the clamps allow x from 500 to 650 and y from
            // 300 to 750, so the point stays (575,525).
            Rectangle clientRect = ClientRectangle;
            // Math.Max(0, ...) keeps a dialog larger than the client area from moving left of or
            // above the client origin.
            int x = Location.X + clientRect.Left + Math.Max(0, (clientRect.Width - dialog.Width) / 2);
            int y = Location.Y + clientRect.Top + Math.Max(0, (clientRect.Height - dialog.Height) / 2);

            // If the dialog is wider than the window, Min gives a value below Location.X and Max
            // pulls it back to the left edge.
            x = Math.Max(Location.X, Math.Min(x, Location.X + Width - dialog.Width));
            y = Math.Max(Location.Y, Math.Min(y, Location.Y + Height - dialog.Height));

            return new Point(x, y);
        }

        /// <summary>
        /// Can be called from any thread; it re-enters itself on the UI thread. The dialog is
        /// disposed once the modal call returns.
        /// </summary>
        public void ShowDiagnosticsWindow()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (ShowDiagnosticsWindow));
                return;
            }
            
            using (var dialog = new DiagnosticsForm())
            {
                dialog.Location = GetCenteredDialogLocation(dialog);
                ShowShadowDialogBox(dialog);
            }
        }

        /// <summary>
        /// Switches the visible screen. control must be a boxed MainParts, and data is stored in
        /// the target screen's Tag for that screen to read. Runs on the UI thread, re-invoking
        /// itself when needed.
        /// </summary>
        private void SetScreen(object control, object data)
        {

           

            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => { SetScreen(control, data); }));
                return;
            }

            // ConnectConditional is a soft request: it is dropped while the browser screen is
            // showing, and otherwise becomes a normal switch to Connect.
            if ((MainParts) control == MainParts.Screen_ConnectConditional)
            {
                if (_selectedScreen == MainParts.Screen_Browser)
                {
                    Log.WriteLineEx(TraceSwitchForms, TraceLevel.Info, $"SetScreen({(MainParts)control}) - ignoring as Browser is displayed");
                    return;
                }
                control = MainParts.Screen_Connect;
            }

            // The browser is currently displayed and the command to SetScreen(ContactSupport)
            // If so, the console should open in a separate process
            if (_selectedScreen == MainParts.Screen_Browser && (MainParts)control == MainParts.Screen_ContactSupport)
            {
                _embBrowserToContactSupportSwFlag = true;
            }
            else
            {
                _embBrowserToContactSupportSwFlag = false;
            }


            // Controls are removed from the last index down, so removals do not shift the indexes
            // still to be visited.
            lock (SyncScreen)
            {
                for (var i = Controls.Count - 1; i >= 0; i--)
                {
                    if (!(Controls[i] is SidePanel) || !(Controls[i] is SidePanelEpp))

                    {
                        Controls.RemoveAt(i);
                    }
                }
            }

            Log.WriteLineEx(TraceSwitchForms, TraceLevel.Info, $"SetScreen({(MainParts) control}) with data: {data}");
            // Recorded before the switch, so the next call compares against this screen.
            _selectedScreen = (MainParts) control;

            _mainPart[(MainParts) control].Tag = data;

            // The side panel is told the selection even when it will not be shown, so its state is
            // current on the next switch.
            if(CytelioRegistry.Instance.UsingEppIPC())
            {
                (_mainPart[MainParts.SidePanel] as SidePanelEpp).SetSelectedScreen((MainParts) control);
            }
            else
            {
                (_mainPart[MainParts.SidePanel] as SidePanel).SetSelectedScreen((MainParts) control);
            }

            // Splash and Browser fill the whole client area, so the side panel is not added for
            // them.
            if ((MainParts) control != MainParts.Screen_Splash && (MainParts) control != MainParts.Screen_Browser)
            {
                Controls.Add(_mainPart[MainParts.SidePanel]);
            }

            _mainPart[MainParts.SidePanel].Visible = ((MainParts) control != MainParts.Screen_Browser);
            // The target screen is added last and given focus.
            Controls.Add(_mainPart[(MainParts) control]);
            _mainPart[(MainParts) control].Focus();
        }


        /// <summary>
        /// Expects a non-empty URL string and opens it in an external browser. A null, empty or
        /// non-string payload is logged as a warning and ignored.
        /// </summary>
        private void Show_CaptivePortalMessage(object obj)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => { Show_CaptivePortalMessage(obj); }));
                return;
            }
            else
            {
                if (obj == null || (string.IsNullOrEmpty(obj as string)))
                {
                    Log.WriteLineEx(TraceSwitchForms, TraceLevel.Warning, $"{MethodBase.GetCurrentMethod().Name}: but no URL was provided");
                    return;
                }
                var url = obj as string;

                // The method name passed to the launcher falls back to an empty string if
                // reflection returns null.
                ExternalBrowserLauncher launcher = new ExternalBrowserLauncher(TraceSwitchForms, MethodBase.GetCurrentMethod().Name??"");
                launcher.Launch(url, false);
            }
        }

        /// <summary>
        /// While connecting, TrayManager chooses which disconnected-style icon to show. Like the
        /// other icon handlers, it sets the tray icon and the window icon together.
        /// </summary>
        private void SetIconConnecting(object sender, object data)
        {
            WinFormsUtils.InvokeIfRequired(this, () =>
            {
                var trayIconType = TrayManager.Instance.GetDisconnectedIconType();
                NotifyIcon.Icon = Icon = ThemeManager.Instance.GetIcon(trayIconType);
            });
        }

        private void SetIconConnected(object sender, object data)
        {
            WinFormsUtils.InvokeIfRequired(this, () => { NotifyIcon.Icon = Icon = ThemeManager.Instance.GetIcon(TrayIconType.Connected); });
        }

        /// <summary>
        /// Only a TimeSpan payload changes the icon: time remaining above zero shows the warning
        /// icon, and zero or negative restores the plain connected icon. Any other payload leaves
        /// the icon unchanged.
        /// </summary>
        private void SetIconConnectedExpired(object data)
        {
            WinFormsUtils.InvokeIfRequired(this, () =>
            {
                if (data != null && data is TimeSpan timeLeft)
                {
                    if (timeLeft.TotalSeconds > 0)
                    {
                        NotifyIcon.Icon = Icon = ThemeManager.Instance.GetIcon(TrayIconType.ConnectedWarning);
                    }
                    else
                    {
                        NotifyIcon.Icon = Icon = ThemeManager.Instance.GetIcon(TrayIconType.Connected);
                    }
                }
            });
        }

        private void SetIconBypass(object sender, object data)
        {
            WinFormsUtils.InvokeIfRequired(this, () => { NotifyIcon.Icon = Icon = ThemeManager.Instance.GetIcon(TrayIconType.Bypass); });
        }

        /// <summary>
        /// Used for all three pre-login state events registered in the constructor.
        /// </summary>
        private void SetIconPreLogin(object sender, object data)
        {
            WinFormsUtils.InvokeIfRequired(this, () => { NotifyIcon.Icon = Icon = ThemeManager.Instance.GetIcon(TrayIconType.Disconnected); });
        }

        /// <summary>
        /// After a system theme change, reloads whichever icon ThemeManager considers current, so
        /// both icons match the new theme.
        /// </summary>
        private void OnThemeChanged(object data)
        {
            WinFormsUtils.InvokeIfRequired(this, () => { NotifyIcon.Icon = Icon = ThemeManager.Instance.GetCurrentThemedIcon(); });
        }

        /// <summary>
        /// Message IDs from NativeMethods.RegisterWindowMessage, computed once when the class is
        /// first used. WndProc compares incoming messages against them, and the Load handler lets
        /// each one through the window's message filter.
        /// </summary>
        public static readonly int WM_SHOWFIRSTINSTANCE = NativeMethods.RegisterWindowMessage("WM_SHOWFIRSTINSTANCE|{0}", string.Format("Cytelio VPN Client"));
        public static readonly int WM_STOPFIRSTINSTANCE = NativeMethods.RegisterWindowMessage("WM_STOPFIRSTINSTANCE|{0}", string.Format("Cytelio VPN Client"));
        public static readonly int WM_DISCONNECTFIRSTINSTANCE = NativeMethods.RegisterWindowMessage("WM_DISCONNECTFIRSTINSTANCE|{0}", string.Format("Cytelio VPN Client"));
        public static readonly int WM_CONNECTFIRSTINSTANCE = NativeMethods.RegisterWindowMessage("WM_CONNECTFIRSTINSTANCE|{0}", string.Format("Cytelio VPN Client"));
        public static readonly int WM_CONNECTONATBOOT = NativeMethods.RegisterWindowMessage("WM_CONNECTONATBOOT|{0}", string.Format("Cytelio VPN Client"));
        public static readonly int WM_SPLIT_TUNNEL_CONFIG = NativeMethods.RegisterWindowMessage("WM_SPLIT_TUNNEL_CONFIG|{0}", string.Format("Cytelio VPN Client"));
        public static readonly int WM_END_OF_LIFE = NativeMethods.RegisterWindowMessage("WM_END_OF_LIFE|{0}", string.Format("Cytelio VPN Client"));
        public static readonly int WM_READLASTUPDATECHECK = NativeMethods.RegisterWindowMessage("WM_READLASTUPDATECHECK|{0}", string.Format("Cytelio VPN Client"));
        public static readonly int WM_USER_UPDATE = NativeMethods.RegisterWindowMessage("WM_USER_UPDATE|{0}", string.Format("Cytelio VPN Client"));
        public static readonly int WM_IAS = NativeMethods.RegisterWindowMessage("WM_IAS|{0}", string.Format("Cytelio VPN Client"));
        public static readonly int WM_JSON = NativeMethods.RegisterWindowMessage("WM_JSON|{0}", string.Format("Cytelio VPN Client"));

        /// <summary>
        /// All three must hold: auto-launch on, external-browser sign-in off and not in VDI mode.
        /// Only then does Load make the window topmost.
        /// </summary>
        private static bool CheckTopmostWindowConditions()
        {
            return ConnectionManager.Instance.AutoLaunch &&
                   !CytelioRegistry.Instance.IasUseExternalBrowser &&
                   !AccountsManager.Instance.isVdiMode();
        }

        /// <summary>
        /// Runs once the handle exists, which the message filter calls below need. Ends by showing
        /// the browser screen and restarting service communication.
        /// </summary>
        private void PrinoRixMainForm_Load(object sender, EventArgs e)
        {
            Log.WriteLineEx(TraceSwitchForms, TraceLevel.Info, MethodBase.GetCurrentMethod()?.Name ?? "");
            if (!DesignMode)
            {
                shadow = new Dropshadow(this)
                {
                    ShadowBlur = 10,
                    ShadowSpread = 0,
                    ShadowColor = Color.LightGray,
                };
                // Toggles the region: with none set, the window is clipped to a 450x650 rounded
                // rectangle; an existing region is removed instead.
                if (Region == null)
                {
                    Region = Region.FromHrgn(NativeMethods.CreateRoundRectRgn(0, 0, ClientWidth, ClientHeight, CornerRadius, CornerRadius));
                }
                else
                {
                    Region = null;
                }

                shadow.RefreshShadow(true);
            }

            // The filter struct's size field must hold the marshalled struct size before each
            // ChangeWindowMessageFilterEx call. Allow lets each registered message reach this
            // window through User Interface Privilege Isolation from lower-integrity processes.
            NativeMethods.CHANGEFILTERSTRUCT cf = new NativeMethods.CHANGEFILTERSTRUCT();
            cf.size = (uint) Marshal.SizeOf(cf);
            cf.info = NativeMethods.MessageFilterInfo.None;
            bool showAllowed = NativeMethods.ChangeWindowMessageFilterEx(Handle, (uint) WM_SHOWFIRSTINSTANCE, NativeMethods.ChangeWindowMessageFilterExAction.Allow, ref cf);
            bool stopAllowed = NativeMethods.ChangeWindowMessageFilterEx(Handle, (uint) WM_STOPFIRSTINSTANCE, NativeMethods.ChangeWindowMessageFilterExAction.Allow, ref cf);
            bool disconnectAllowed = NativeMethods.ChangeWindowMessageFilterEx(Handle, (uint) WM_DISCONNECTFIRSTINSTANCE, NativeMethods.ChangeWindowMessageFilterExAction.Allow, ref cf);
            bool connectAllowed = NativeMethods.ChangeWindowMessageFilterEx(Handle, (uint) WM_CONNECTFIRSTINSTANCE, NativeMethods.ChangeWindowMessageFilterExAction.Allow, ref cf);
            bool connectAtBootAllowed = NativeMethods.ChangeWindowMessageFilterEx(Handle, (uint) WM_CONNECTONATBOOT, NativeMethods.ChangeWindowMessageFilterExAction.Allow, ref cf);
            bool splitTunnelAllowed = NativeMethods.ChangeWindowMessageFilterEx(Handle, (uint) WM_SPLIT_TUNNEL_CONFIG, NativeMethods.ChangeWindowMessageFilterExAction.Allow, ref cf);
            bool endOfLifeAllowed = NativeMethods.ChangeWindowMessageFilterEx(Handle, (uint) WM_END_OF_LIFE, NativeMethods.ChangeWindowMessageFilterExAction.Allow, ref cf);
            bool readLastUpdateCheckAllowed = NativeMethods.ChangeWindowMessageFilterEx(Handle, (uint) WM_READLASTUPDATECHECK, NativeMethods.ChangeWindowMessageFilterExAction.Allow, ref cf);
            bool iasAllowed = NativeMethods.ChangeWindowMessageFilterEx(Handle, (uint) WM_IAS, NativeMethods.ChangeWindowMessageFilterExAction.Allow, ref cf);
            bool jsonAllowed = NativeMethods.ChangeWindowMessageFilterEx(Handle, (uint) WM_JSON, NativeMethods.ChangeWindowMessageFilterExAction.Allow, ref cf);
            
            // Each call's success is only logged; a failed call does not stop loading.
            Log.WriteLineEx(TraceSwitchForms, TraceLevel.Info, $"ChangeWindowMessageFilterEx:set WM_STOPFIRSTINSTANCE-{stopAllowed}, set WM_SHOWFIRSTINSTANCE-{showAllowed}, set WM_DISCONNECTFIRSTINSTANCE-{disconnectAllowed}, set WM_CONNECTFIRSTINSTANCE-{connectAllowed}, set WM_CONNECTONATBOOT-{connectAtBootAllowed}, set WM_SPLIT_TUNNEL_CONFIG-{splitTunnelAllowed}, set WM_END_OF_LIFE-{endOfLifeAllowed}, WM_READLASTUPDATECHECK-{readLastUpdateCheckAllowed}, WM_IAS-{iasAllowed}, WM_JSON-{jsonAllowed}");

            // Reading the property is enough to create the TrayManager singleton before any event
            // that uses it is published.
            _ = TrayManager.Instance;
            if (CheckTopmostWindowConditions())
            {
                EventManager.Instance.publish(GuiEvents.SetTopmostWindow, true);
            }
            // The first screen shown is the embedded browser.
            EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_Browser);

            //Request Account List:
            ConnectionManager.Instance.RestartCommunication();
            
             if (CytelioRegistry.Instance.FeedbackEnabledMS)
            {
                // The null-conditional skips the request when no service communication object
                // exists.
                ConnectionManager.Instance.ServiceCommunication?.SendUserFeedbackConfigRequest();
            }
        }
        
        public DialogResult ShowShadowDialogBox(ShadowMessageForm f)
        {
            return ShowShadowDialogBox(f, null);
        }

        /// <summary>
        /// Shows f modally on top of an overlay that covers the main window exactly. The delegate,
        /// if given, receives the overlay before the blocking call and null after it, so callers
        /// can keep a closable handle only while the dialog is open.
        /// </summary>
        public DialogResult ShowShadowDialogBox(ShadowMessageForm f, SetClosableWindowDelegate setClosableWindowDelegate)
        {
            Log.WriteLineEx(TraceSwitchForms, TraceLevel.Verbose, "ShowShadowDialogBox");

            f.Owner = this;
            // While the dialog is open, moving it drags the main window along (see F_Move). The
            // handler is removed after the dialog closes.
            f.Move += F_Move;

            var overlay = new SemiTransparentForm();
            overlay.ChildForm = f;
            overlay.Owner = this;
            overlay.Size = Size;
            overlay.Location = Location;

            if (setClosableWindowDelegate != null)
            {
                setClosableWindowDelegate.Invoke(overlay);
            }

            // Blocks here until the overlay closes.
            var result = overlay.ShowDialog();

            Log.WriteLineEx(TraceSwitchForms, TraceLevel.Verbose, $"ShowDialog result: {result}");

            if (setClosableWindowDelegate != null)
            {
                setClosableWindowDelegate.Invoke(null);
            }

            f.Move -= F_Move;

            Log.WriteLineEx(TraceSwitchForms, TraceLevel.Verbose, "ShowShadowDialogBox Closed");

            // Returns the child form's result, since the overlay's own result is only logged.
            return f.DialogResult;
        }

        /// <summary>
        /// Closes the dialog opened by Show_ErrorMessage, if any, from any thread. The child is
        /// closed first, then its overlay.
        /// </summary>
        public void CloseWindow()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => { CloseWindow(); }));
                return;
            }

            _closableWindow?.ChildForm?.Close();
            _closableWindow?.Close();
        }

        /// <summary>
        /// Moves the main window by the same amount the dialog moved. Example: OldLocation
        /// (100,200) and new dialog location (110,195) shift the main window by +10,-5. An empty
        /// OldLocation is first set to the current location, so that first move shifts nothing.
        /// </summary>
        private void F_Move(object sender, EventArgs e)
        {
            ShadowMessageForm f = sender as ShadowMessageForm;
            if (f.OldLocation == Point.Empty)
            {
                f.OldLocation = f.Location;
            }

            Location = new Point((Location.X + (f.Location.X - f.OldLocation.X)), (Location.Y + (f.Location.Y - f.OldLocation.Y)));
            // Updated after each move so the next move adds only its own change.
            f.OldLocation = f.Location;
        }

        /// <summary>
        /// Runs on each statistics update: a service error box that is still open is closed,
        /// because the service is answering again.
        /// </summary>
        private void UpdateState(object sender, object data)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => { UpdateState(sender, data); }));
                return;
            }

            if (_serviceErrorWindow != null)
            {
                _serviceErrorWindow.ChildForm?.Close();
                _serviceErrorWindow.Close();
                _serviceErrorWindow = null;
            }
        }

        /// <summary>
        /// data may be a bool asking for the asynchronous BeginInvoke path when called off the UI
        /// thread. In always-on mode only one error box is shown at a time; otherwise the user is
        /// told to restart, then the application exits and the form closes.
        /// </summary>
        private void ErrorServiceProblem(object sender, object data)
        {
            bool publishEvent = false;
            if (data is bool)
            {
                // Any other payload leaves publishEvent false, which selects the blocking Invoke
                // path.
                publishEvent = (bool)data;
            }
            
            if (InvokeRequired)
            {
                MethodInvoker mi = new MethodInvoker(() => { ErrorServiceProblem(sender, data); });
                // Important: use BeginInvoke to avoid deadlock
                if (publishEvent)
                {
                    BeginInvoke(mi);
                }
                else
                {
                    Invoke(mi);
                }
                return;
            }

            
            if (AccountsManager.Instance.AlwaysOnMode)
            {
                // An error box is already open, so this repeat is only logged.
                if (_serviceErrorWindow != null)
                {
                    Log.WriteLineEx(TraceSwitchForms, TraceLevel.Warning, "PrinoRix still cannot connect to the service.");
                    return;
                }
                    
                Log.WriteLineEx(TraceSwitchForms, TraceLevel.Error, "PrinoRix service error. Please restart the Service.");
                // The delegate stores the overlay in _serviceErrorWindow; ShowShadowDialogBox sets
                // it back to null when the box closes, and UpdateState can close it sooner.
                ShowMessageBox(MethodBase.GetCurrentMethod().Name, "PrinoRix service error. Please restart the Service.", "Error", MessageBoxButtons.OK,
                               MessageBoxIcon.Hand, (s) => { _serviceErrorWindow = s; });
                return;
            }

            // This message box blocks until dismissed; Exit_Application is published and the form
            // closed only after that.
            ShowMessageBox(MethodBase.GetCurrentMethod().Name, Properties.Resources.restart_sdp_client, "Error", MessageBoxButtons.OK,
                           MessageBoxIcon.Hand);
            EventManager.Instance.publish(GuiEvents.Exit_Application);
            Close();
        }

        /// <summary>
        /// Shows a blocking error box on the UI thread, asking the user to enable the adapter.
        /// </summary>
        private void ErrorTunnelDevice(object sender, object data)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => { ErrorTunnelDevice(sender, data); }));
                return;
            }

            ShowMessageBox(MethodBase.GetCurrentMethod().Name, "The PrinoRix Adapter is currently disabled. Please enable the adapter in order to use this application.", "Error",
                           MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Receives the overlay while a dialog is open and null once it closes.
        /// </summary>
        public delegate void SetClosableWindowDelegate(SemiTransparentForm stf);

        /// <summary>
        /// Safe to call before the main form exists: with no Instance it logs and returns OK
        /// without showing anything. Otherwise it builds a non-draggable message box at the same
        /// offset Show_ErrorMessage uses. Callers running off the UI thread go through Invoke
        /// first, as the handlers here do.
        /// </summary>
        public static DialogResult ShowMessageBox(string prefix, string text, string caption, MessageBoxButtons buttons = MessageBoxButtons.OK,
                                                  MessageBoxIcon icon = MessageBoxIcon.None, SetClosableWindowDelegate setClosableWindowDelegate = null)
        {
            if (Instance == null)
            {
                Log.WriteLineEx(TraceSwitchForms, TraceLevel.Error, prefix + ": ERROR: trying to call MessageBox.Show:" + caption + ":" + text + " but MainForm.Instance == null");
                return DialogResult.OK;
            }

            Log.WriteLineEx(TraceSwitchForms, TraceLevel.Info, prefix + ":MessageBox.Show:" + caption + ":" + text);

            var mbf = new MessageBoxForm()
            {
                Location = new Point(Instance.Location.X + 40, Instance.Location.Y + 128),
                Data = new MessageBoxData()
                {
                    text = text,
                    caption = caption,
                    captionColor = caption == "Success" ? CytelioColors.Green1 : CytelioColors.Red1,
                    draggable = false
                }
            };

            return Instance.ShowShadowDialogBox(mbf, setClosableWindowDelegate);
        }

        /// <summary>
        /// A user close sends the window to the tray instead, unless CloseNotToTray set
        /// ClosingNotToTray first. Closes for other reasons go through unchanged.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!TrayManager.Instance.ClosingNotToTray && e.CloseReason == CloseReason.UserClosing)
            {
                EventManager.Instance.publish(GuiEvents.MinimizeToTray, TrayManager.BalloonTip.Show);
                e.Cancel = true;
            }

            base.OnFormClosing(e);
        }

        /// <summary>
        /// Sets the tray flag before calling Close, so OnFormClosing lets this close go through.
        /// </summary>
        public void CloseNotToTray()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => { CloseNotToTray(); }));
                return;
            }

            TrayManager.Instance.ClosingNotToTray = true;

            Close();
        }

        private void NotifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            TrayManager.Instance.NotifyIcon_DoubleClick(sender, e);
        }

        /// <summary>
        /// While set, each of the guarded messages in WndProc is dropped once and the flag is
        /// cleared. WM_SHOWFIRSTINSTANCE, WM_USER_UPDATE, WM_IAS and WM_JSON do not check it.
        /// </summary>
        bool bIgnoreFirstStop = false;
        private FeedbackNotificationPopUp notificationPopupForm;
        private UserNotificationPopUp userNotificationPopupForm;

        /// <summary>
        /// Exposes the designer's tray icon so the icon handlers and TrayManager share the same
        /// object.
        /// </summary>
        public NotifyIcon NotifyIcon
        {
            get => notifyIcon1;
            set => notifyIcon1 = value;
        }

        /// <summary>
        /// Turns the registered messages into application events. Every message, handled here or
        /// not, is still passed to base.WndProc afterwards.
        /// </summary>
        protected override void WndProc(ref Message message)
        {
            if (message.Msg == WM_SHOWFIRSTINSTANCE)
            {
                Log.WriteLineEx(TraceSwitchForms, TraceLevel.Info, "WndProc:WM_SHOWFIRSTINSTANCE");
                EventManager.Instance.publish(GuiEvents.BringForward);
                Show();
            }
            else if (message.Msg == WM_STOPFIRSTINSTANCE)
            {
                if (bIgnoreFirstStop)
                    bIgnoreFirstStop = false;
                else
                {
                    Log.WriteLineEx(TraceSwitchForms, TraceLevel.Info, "WndProc:WM_STOPFIRSTINSTANCE");
                    // WParam is compared with one fixed value: a match exits with ExitReasonStop,
                    // and anything else exits with a null reason.
                    EventManager.Instance.publish(GuiEvents.Exit_Application, (int) message.WParam == unchecked((int) 0xBDA1068C) ? ServiceExitReason.ExitReasonStop : (object) null);
                }
            }
            else if (message.Msg == WM_CONNECTFIRSTINSTANCE)
            {
                if (bIgnoreFirstStop)
                    bIgnoreFirstStop = false;
                else
                {
                    Log.WriteLineEx(TraceSwitchForms, TraceLevel.Info, "WndProc:WM_CONNECTFIRSTINSTANCE");

                    // Connect is requested only when a user is already selected; otherwise the
                    // message is dropped.
                    if (AccountsManager.Instance.HaveSelectedUser)
                    {
                        EventManager.Instance.publish(GuiEvents.Request_Connect, this, MethodBase.GetCurrentMethod().Name);
                    }
                }
            }
            else if (message.Msg == WM_DISCONNECTFIRSTINSTANCE)
            {
                if (bIgnoreFirstStop)
                    bIgnoreFirstStop = false;
                else
                {
                    Log.WriteLineEx(TraceSwitchForms, TraceLevel.Info, "WndProc:WM_DISCONNECTFIRSTINSTANCE");

                    // In always-on mode the disconnect request is ignored.
                    if (!AccountsManager.Instance.AlwaysOnMode)
                    {
                        ConnectionManager.Instance.SendVPNStop(exitapp: false);
                    }
                }
            }
            else if (message.Msg == WM_CONNECTONATBOOT)
            {
                if (bIgnoreFirstStop)
                    bIgnoreFirstStop = false;
                else
                {
                    // Registry values are reloaded before the settings screen opens, so it shows
                    // the values another process just wrote.
                    CytelioRegistry.Instance.Update();
                    Log.WriteLineEx(TraceSwitchForms, TraceLevel.Info, "WndProc:WM_CONNECTONATBOOT");

                    EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_Settings);
                }
            }
            else if (message.Msg == WM_SPLIT_TUNNEL_CONFIG)
            {
                if (bIgnoreFirstStop)
                    bIgnoreFirstStop = false;
                else
                {
                    CytelioRegistry.Instance.Update();
                    Log.WriteLineEx(TraceSwitchForms, TraceLevel.Info, "WndProc:WM_SPLIT_TUNNEL_CONFIG");

                    EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_Settings);
                }
            }
            else if (message.Msg == WM_END_OF_LIFE)
            {
                if (bIgnoreFirstStop)
                    bIgnoreFirstStop = false;
                else
                {
                    Log.WriteLineEx(TraceSwitchForms, TraceLevel.Info, "WndProc:WM_END_OF_LIFE");
                    
                    // Sets the end-of-life test flag on the shared connect parameters; nothing is
                    // shown here.
                    Program.mConnectCommandParameters.TestEOL = true;
                }
            }
            else if (message.Msg == WM_READLASTUPDATECHECK)
            {
                if (bIgnoreFirstStop)
                    bIgnoreFirstStop = false;
                else
                {
                    CytelioRegistry.Instance.Update();
                    Log.WriteLineEx(TraceSwitchForms, TraceLevel.Info, "WndProc:WM_READLASTUPDATECHECK");
                }
            }
            else if (message.Msg == WM_USER_UPDATE)
            {
                CytelioRegistry.Instance.Update();
                Log.WriteLineEx(TraceSwitchForms, TraceLevel.Info, "WndProc:WM_USER_UPDATE");

                // After reloading the registry, asks the service for a fresh user list and
                // switches to the connect screen.
                ConnectionManager.Instance.RequestUsersList();
                EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
            }
            else if (message.Msg == WM_IAS)
            {
                // The IAS value is passed through the registry: it is read, forwarded to the
                // external browser handler, then cleared so it is not delivered again.
                var ias = CytelioRegistry.Instance.CytelioIas;
                Log.WriteLineEx(TraceSwitchForms, TraceLevel.Info, "WndProc:WM_IAS - received: " + ias);
                EventManager.Instance.publish(GuiEvents.BrowserExternal, ias);
                CytelioRegistry.Instance.CytelioIas = string.Empty;
            }
            else if (message.Msg == WM_JSON)
            {
                Log.WriteLineEx(TraceSwitchForms, TraceLevel.Info, "WndProc:WM_JSON");
                EventManager.Instance.publish(GuiEvents.JsonRequest);
            }

            base.WndProc(ref message);
        }

        /// <summary>
        /// ThemeManager is a shared singleton, so disposing this form also disposes it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ThemeManager.Instance.Dispose();
                // Under Mono a NotifyIcon does not join the container it is given.
                notifyIcon1?.Dispose();
                // Disposes the tooltip and timer that InitializeComponent placed in the container.
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. The client size set here is replaced by SetClientSizeCore in the
        /// constructor, and the tray icon becomes visible as soon as this method runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Text = Properties.Resources.prinorix;
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.NotifyIcon1_DoubleClick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(450, 600);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PrinoRixMainForm";
            this.Text = Properties.Resources.prinorix;
            this.Load += new System.EventHandler(this.PrinoRixMainForm_Load);
            this.ResumeLayout(false);
        }
    }
}
