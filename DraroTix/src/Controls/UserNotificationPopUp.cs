/*
 * Shows a titled always-on-top notification at the bottom-right of the main window's screen. It
 * hides after 12 seconds or when the close button is clicked. ShowNotification fills the labels,
 * shows and positions the form, then restarts the countdown, and HideNotification stops it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DraroTix.Controls.Buttons;
using DraroTix.Model;
using DraroTix.Properties;

namespace DraroTix.Controls
{
    public partial class UserNotificationPopUp : Form
    {
        private const int BORDER_FROM_TASK_MENU = 20;
        private const int AUTO_HIDE_MS = 12000;

        private readonly Timer _autoHideTimer;

        public UserNotificationPopUp()
        {
            AssertsExtentions.RegisterAsserts(this);
            InitializeComponent();
            _autoHideTimer = new Timer { Interval = AUTO_HIDE_MS };
            _autoHideTimer.Tick += (sender, e) => HideNotification();
        }

        private void MoveToRightPosition()
        {
            var screenWorkingArea = Screen.FromControl(PrinoRixMainForm.Instance).WorkingArea;
            Left = screenWorkingArea.Left + screenWorkingArea.Width - Size.Width - BORDER_FROM_TASK_MENU;
            Top = screenWorkingArea.Top + screenWorkingArea.Height - Size.Height - BORDER_FROM_TASK_MENU;
        }

        public void ShowNotification(string title, string body)
        {
            // A null title or body shows as empty text.
            labelTitle.Text = title ?? string.Empty;
            labelBody.Text = body ?? string.Empty;
            Show();
            Size = new Size(355, 200);
            MoveToRightPosition();
            NativeMethods.SetWindowPos(Handle,
                -1, 0, 0, 0, 0, 19u);
            // Stopping before starting restarts the countdown, so a notification shown while
            // another is up stays for the full 12000 ms.
            _autoHideTimer.Stop();
            _autoHideTimer.Start();
        }

        public void HideNotification()
        {
            // The Windows Forms timer repeats, so it is stopped here to prevent further ticks
            // while the form is hidden.
            _autoHideTimer.Stop();
            Hide();
        }

        private void ButtonExit_Click(object sender, EventArgs e)
        {
            HideNotification();
        }
    }
}
