using DraroTix.Model;
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DraroTix.Screens
{
    public partial class SplashScreen : Screen
    {
        /// <summary>
        /// Guards against switching screens twice when the timer tick and the credential event both
        /// arrive.
        /// </summary>
        private bool _switchScreenDone = false;
        /// <summary>
        /// Set once the minimum display time is over. From then on the credential event may trigger
        /// the switch.
        /// </summary>
        private bool _splashTimerExpired = false;

        public SplashScreen()
        {
            InitializeComponent();
            if (AccountsManager.Instance.ReceivedCredentialsFromService == false)
            {
                // For Windows Up fast, wait for the credentials event in case there is no credentials dialog
                // If our client is already up before o365, there is no need to wait as well
                EventManager.Instance.Subscribe(GuiEvents.CredentialUpdate, onCredentialUpdate);
            }
        }

        /// <summary>
        /// The timer is started only when the screen becomes visible, so the one-second minimum
        /// counts from display, not from construction.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (IsVisible)
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, this.Name + "." + MethodBase.GetCurrentMethod().Name);
                // Show for a while and then switch
                timer1.Interval = 1000;
                timer1.Tick += Timer1_Tick;
                timer1.Start();
            }
        }
        private void Timer1_Tick(object sender, EventArgs e)
        {
            // Minimal time is over, next condition is waiting for O365 credentials if they are not ready yet
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, this.Name + "." + MethodBase.GetCurrentMethod().Name);
            timer1.Stop();
            timer1.Tick -= Timer1_Tick;
            _splashTimerExpired = true;

            // If credentials are still missing, the switch waits for onCredentialUpdate. If no
            // subscription was made in the constructor because credentials had already arrived,
            // this branch always fires.
            if (AccountsManager.Instance.ReceivedCredentialsFromService)
            {
                switchToConnect();
            }
        }

        private void onCredentialUpdate(object o)
        {
            if (InvokeRequired)
            {
                // Event callbacks may arrive on another thread, so the call is marshalled to the
                // UI thread before any state is touched.
                Invoke(new MethodInvoker(() => { onCredentialUpdate(o); }));
                return;
            }
            // Unsubscribes after the first update, so later credential changes do not reach this
            // screen.
            EventManager.Instance.UnSubscribe(GuiEvents.CredentialUpdate, onCredentialUpdate);

            if (_splashTimerExpired && !_switchScreenDone)
            {
                switchToConnect();
            }
        }
        /// <summary>
        /// The connect screen is published first; tray minimizing follows based on the selected
        /// user, auto launch and VDI mode. The same hide event may be published more than once.
        /// </summary>
        private void switchToConnect()
        {
            _switchScreenDone = true;
            EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_ConnectConditional);
            
            if (AccountsManager.Instance.HaveSelectedUser)
            {
                // Hide only if start minimzed is set and if we are connecting immediately or minimized anyway
                if (Environment.GetCommandLineArgs().Where(c => c == "/ConnectOnStartup").FirstOrDefault() != null || (AccountsManager.Instance.AnyConnectOnBoot && (AccountsManager.Instance.StartMinimized || CytelioRegistry.Instance.GUIStartMinimized)))
                {
                    EventManager.Instance.publish(GuiEvents.MinimizeToTray, TrayManager.BalloonTip.Hide);
                }
            }
            else if (ConnectionManager.Instance.AutoLaunch)
            {
                if (AccountsManager.Instance.StartMinimized || CytelioRegistry.Instance.GUIStartMinimized)
                {
                    EventManager.Instance.publish(GuiEvents.MinimizeToTray, TrayManager.BalloonTip.Hide);
                }
            }

            if (AccountsManager.Instance.isVdiMode())
            {
                if (AccountsManager.Instance.StartMinimized || CytelioRegistry.Instance.GUIStartMinimized)
                {
                    EventManager.Instance.publish(GuiEvents.MinimizeToTray, TrayManager.BalloonTip.Hide);
                }
            }

            // Update checks start only after the splash has handed over to the connect screen.
            UpdateManager.Create();
        }
    }
}
