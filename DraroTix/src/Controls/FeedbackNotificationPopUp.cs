/*
 * Shows a small always-on-top feedback prompt at the bottom-right of the main window's screen and
 * reports the user's choice through EventManager. ShowAsNotification shows the form, fixes its
 * size, then positions it from that size. Each of the three buttons publishes a
 * FeedbackNotificationEvent carrying a different UserFeedbackEventType and then hides the form.
 * The send button also publishes BringForward and SetScreen so the main window switches to the
 * user feedback screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DraroTix.Controls.Buttons;
using DraroTix.Model;
using DraroTix.Properties;

namespace DraroTix.Controls
{
    public partial class FeedbackNotificationPopUp : Form
    {
        public FeedbackNotificationPopUp()
        {
            AssertsExtentions.RegisterAsserts(this);
            InitializeComponent();
        }

        private static int BORDER_FROM_TASK_MENU = 20;

        /// <summary>
        /// Places the form's outer bounds 20 pixels in from the right and bottom edges of the
        /// working area. For example, a 1920x1040 area at the origin and a 355x182 form give Left
        /// 1545 and Top 838.
        /// </summary>
        private void MoveToRightPosition()
        {
            var screenWorkingArea = Screen.FromControl(PrinoRixMainForm.Instance).WorkingArea;
            Left = screenWorkingArea.Left + screenWorkingArea.Width - Size.Width - BORDER_FROM_TASK_MENU;
            Top = screenWorkingArea.Top + screenWorkingArea.Height - Size.Height - BORDER_FROM_TASK_MENU;
        }

        public void ShowAsNotification()
        {
            Show();
            // Size is set before MoveToRightPosition because the position is computed from it.
            Size = new Size(355, 182);
            MoveToRightPosition();
            NativeMethods.SetWindowPos(Handle,
                -1, 0, 0, 0, 0, 19u);
        }

        public void HideNotification()
        {
            Hide();
        }

        private void ButtonDontAskAgain_Click(object sender, EventArgs e)
        {
            EventManager.Instance.publish(GuiEvents.FeedbackNotificationEvent,
                FeedbackNotificationManager.UserFeedbackEventType.IgnoreNotification);
            HideNotification();
        }

        private void ButtonSendFeedback_Click(object sender, EventArgs e)
        {
            EventManager.Instance.publish(GuiEvents.FeedbackNotificationEvent,
                FeedbackNotificationManager.UserFeedbackEventType.ShowFeedback);
            EventManager.Instance.publish(GuiEvents.BringForward, null);
            EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_UserFeedback);
            HideNotification();
        }

        private void ButtonExit_Click(object sender, EventArgs e)
        {
            EventManager.Instance.publish(GuiEvents.FeedbackNotificationEvent,
                FeedbackNotificationManager.UserFeedbackEventType.SnoozeNotification);
            HideNotification();
        }
    }
}
