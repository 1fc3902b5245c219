/*
 * A screen of test buttons: most handlers build one of the message-box forms, place it at a fixed
 * offset from the main form, pass it to PrinoRixMainForm.Instance.ShowShadowDialogBox and log the
 * dialog result once that call returns. The remaining handlers publish GUI events through
 * EventManager.Instance to switch screens, simulate connection state changes or a new version, or
 * close the main form. The only state kept between clicks is the connect flag behind the
 * Connect/Disconnect button.
 */
using DraroTix.Controls.Buttons;
using DraroTix.MessageBoxes;
using System;
using System.Windows.Forms;

namespace DraroTix.Screens
{
    public partial class TestPanel : Screen
    {
        /// <summary>
        /// Starts false, so the first click on the Connect/Disconnect button publishes
        /// State_Connecting and relabels it "Disconnect"; each later click flips it back.
        /// </summary>
        private bool connect;

        public TestPanel()
        {
            InitializeComponent();
        }

        private void buttonTestResetPassword_Click(object sender, EventArgs e)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, System.Diagnostics.TraceLevel.Verbose, $"buttonTestResetPassword_Click {Location}");
            // The dialog goes 40 px right and 128 px down from the main form's top-left corner;
            // with the main form at (100, 50) it lands at (140, 178). Every dialog handler below
            // repeats this offset.
            ResetPasswordForm f = new ResetPasswordForm()
            {
                Location = new System.Drawing.Point(                    PrinoRixMainForm.Instance.Location.X + 40,
                    PrinoRixMainForm.Instance.Location.Y + 128
                )
            };
            // Logs the value returned by ShowShadowDialogBox, whereas the other handlers log
            // f.DialogResult read afterwards.
            var res = PrinoRixMainForm.Instance.ShowShadowDialogBox(f);
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, System.Diagnostics.TraceLevel.Verbose, $"ResetPassword done {res}");
        }

        private void buttonTestEmail_Click(object sender, EventArgs e)
        {
            CheckEmailForm f = new CheckEmailForm()
            {
                Location = new System.Drawing.Point(PrinoRixMainForm.Instance.Location.X + 40,
                    PrinoRixMainForm.Instance.Location.Y + 128
                )
            };
            PrinoRixMainForm.Instance.ShowShadowDialogBox(f);
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, System.Diagnostics.TraceLevel.Verbose, $"CheckEmail {f.DialogResult}");
        }

        private void buttonTestNotifications_Click(object sender, EventArgs e)
        {
            // This button is moved to the dialog offset (taken as a point inside this panel) for
            // as long as the dialog call runs, then put back from savedLocation once the call
            // returns.
            var savedLocation = buttonTestNotifications.Location;
            buttonTestNotifications.Location = new System.Drawing.Point(PrinoRixMainForm.Instance.Location.X + 40,
                PrinoRixMainForm.Instance.Location.Y + 128
            );


            AlertNotificationForm f = new AlertNotificationForm()
            {
                Location = new System.Drawing.Point(PrinoRixMainForm.Instance.Location.X + 40,
                    PrinoRixMainForm.Instance.Location.Y + 128
                )
            };
            PrinoRixMainForm.Instance.ShowShadowDialogBox(f);
            // Reached only if ShowShadowDialogBox returns normally; an exception would leave the
            // button at the moved position.
            buttonTestNotifications.Location = savedLocation;
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, System.Diagnostics.TraceLevel.Verbose, $"AlertNotification {f.DialogResult}");
        }

        private void buttonApproveDeleteUser_Click(object sender, EventArgs e)
        {
            var savedLocation = buttonApproveDeleteUser.Location;
            buttonApproveDeleteUser.Location = new System.Drawing.Point(PrinoRixMainForm.Instance.Location.X + 40,
                PrinoRixMainForm.Instance.Location.Y + 128
            );

            // The same move-and-restore of the clicked button as the notification handler, with a
            // two-button form given explicit labels and a caption.
            CancelRetryForm f = new CancelRetryForm()
            {
                FirstButtonText = "CANCEL",
                SecondButtonText = "RETRY",
                Caption = "Wrong bypass code",
                Location = new System.Drawing.Point(PrinoRixMainForm.Instance.Location.X + 40,
                    PrinoRixMainForm.Instance.Location.Y + 128
                )
            };
            PrinoRixMainForm.Instance.ShowShadowDialogBox(f);
            buttonApproveDeleteUser.Location = savedLocation;
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, System.Diagnostics.TraceLevel.Verbose, $"ApproveDeleteUser {f.DialogResult}");
        }

        private void buttonTestSplitTunnel_Click(object sender, EventArgs e)
        {
            // FileName is set to a fixed name, so the configuration form opens with that value
            // instead of a chosen file.
            SplitTunnelConfigurationForm f = new SplitTunnelConfigurationForm()
            {
                Location = new System.Drawing.Point(PrinoRixMainForm.Instance.Location.X + 40,
                    PrinoRixMainForm.Instance.Location.Y + 128
                ),
                FileName = "Gopa.ccst",

            };
            PrinoRixMainForm.Instance.ShowShadowDialogBox(f);
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, System.Diagnostics.TraceLevel.Verbose, $"SplitTunnelConfigurationForm {f.DialogResult}");
        }

        private void buttonTestVersion_Click(object sender, EventArgs e)
        {
            NewVersionAvailableForm f = new NewVersionAvailableForm()
            {
                Location = new System.Drawing.Point(PrinoRixMainForm.Instance.Location.X + 40,
                    PrinoRixMainForm.Instance.Location.Y + 128
                )
            };
            PrinoRixMainForm.Instance.ShowShadowDialogBox(f);
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, System.Diagnostics.TraceLevel.Verbose, $"NewVersionAvailableForm {f.DialogResult}");
        }

        private void buttonTestCode_Click(object sender, EventArgs e)
        {
            // Shows the bypass form with no Message set, unlike buttonTestBypassCode_Click, which
            // fills one in.
            EnterBypassForm f = new EnterBypassForm()
            {
                Location = new System.Drawing.Point(PrinoRixMainForm.Instance.Location.X + 40,
                    PrinoRixMainForm.Instance.Location.Y + 128
                )
            };
            PrinoRixMainForm.Instance.ShowShadowDialogBox(f);
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, System.Diagnostics.TraceLevel.Verbose, $"EnterBypassForm {f.DialogResult}");
        }

        private void buttonSignIn_Click(object sender, EventArgs e)
        {
            // Only publishes the request; the actual screen change is up to whatever subscribes to
            // GuiEvents.SetScreen.
            EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
        }

        private void TestPanel_VisibleChanged(object sender, EventArgs e)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, System.Diagnostics.TraceLevel.Verbose, $"TestPanel_VisibleChanged {sender} {e}");
        }

        /// <summary>
        /// The "Close" button closes the main form itself, not just this panel.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            PrinoRixMainForm.Instance.Close();
        }

        private void buttonConnectDisconnect_Click(object sender, EventArgs e)
        {
            // The flag is flipped before the label and the event are chosen, so both reflect the
            // new state: false→true shows "Disconnect" and publishes State_Connecting.
            connect = !connect;
            buttonConnectDisconnect.Text = connect ? "Disconnect" : "Connect";
            if (connect)
            {
                EventManager.Instance.publish(GuiEvents.State_Connecting, null);
            }
            else
            {
                // The disconnect event carries MainParts.None plus a null, one argument more than
                // the connecting event.
                EventManager.Instance.publish(GuiEvents.State_Disconnected, MainParts.None, null);
            }

        }

        private void buttonNewVerAdmin_Click(object sender, EventArgs e)
        {
            // Publishes New_Version with a fixed version string; per the button's tooltip, the
            // outcome is checked on the About screen.
            EventManager.Instance.publish(GuiEvents.New_Version, null, "2.2.2.2");
        }

        private void buttonErrorMessage_Click(object sender, EventArgs e)
        {
            // Saves and moves buttonTestNotifications, not the error-message button, and restores
            // it after the dialog call returns, as in the notification handler.
            var savedLocation = buttonTestNotifications.Location;
            buttonTestNotifications.Location = new System.Drawing.Point(PrinoRixMainForm.Instance.Location.X + 40,
                PrinoRixMainForm.Instance.Location.Y + 128
            );


            // The \n in Text puts the message on two lines; Caption sets the heading separately.
            MessageBoxForm f = new MessageBoxForm()
            {
                Text = "We just sent you an email detailing how to recover your password\nasdasdasdasd asdasdas",
                Caption = "Success",
                Location = new System.Drawing.Point(PrinoRixMainForm.Instance.Location.X + 40,
                    PrinoRixMainForm.Instance.Location.Y + 128
                )
            };
            PrinoRixMainForm.Instance.ShowShadowDialogBox(f);
            buttonTestNotifications.Location = savedLocation;
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, System.Diagnostics.TraceLevel.Verbose, $"MessageBoxForm {f.DialogResult}");

        }


        private void buttonTestBypassCode_Click(object sender, EventArgs e)
        {
            // Same form as buttonTestCode_Click, but with a Message set, so the two buttons show
            // the form with and without that text.
            EnterBypassForm f = new EnterBypassForm()
            {
                Message = "Ask your administrator for bypass verification code",

                Location = new System.Drawing.Point(PrinoRixMainForm.Instance.Location.X + 40,
                    PrinoRixMainForm.Instance.Location.Y + 128
                )
            };
            PrinoRixMainForm.Instance.ShowShadowDialogBox(f);
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, System.Diagnostics.TraceLevel.Verbose, $"EnterBypassForm {f.DialogResult}");

        }

        /// <summary>
        /// Like the sign-in button, but requests the splash screen instead of the connect screen.
        /// </summary>
        private void buttonSplash_Click(object sender, EventArgs e)
        {
            EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_Splash);
        }
    }
}
