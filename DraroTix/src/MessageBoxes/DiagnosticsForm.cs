/*
 * Hosts a DiagnosticsScreen in a fixed 380 by 650 white form and overlays a 20 by 20 close button
 * near the top-right corner. The screen fills the form and is prepared for window hosting before
 * being added. The close button is added after it and brought to front, so it stays visible above
 * the docked screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DraroTix.Controls.Buttons;
using DraroTix.Properties;
using DraroTix.Screens;

namespace DraroTix.MessageBoxes
{
    public class DiagnosticsForm : ShadowMessageForm
    {
        private const int ScreenWidth = 380;
        private const int ScreenHeight = 650;

        private readonly DiagnosticsScreen _screen;
        private readonly PictureButton _closeButton;

        public DiagnosticsForm()
        {
            Size = new Size(ScreenWidth, ScreenHeight);
            BackColor = Color.White;

            _screen = new DiagnosticsScreen { Dock = DockStyle.Fill };
            _screen.PrepareForWindowHost();
            Controls.Add(_screen);

            // X is 380 - 20 - 8 = 352, which leaves 8 pixels between the button's right side and
            // the form width. Y is 3.
            _closeButton = new PictureButton
            {
                BackColor = Color.Transparent,
                BackgroundImage = Resources.close,
                BackgroundImageLayout = ImageLayout.Center,
                ImageNormal = Resources.close,
                ImageHover = Resources.close_hover,
                ImageParentHover = Resources.close_hover,
                LinkToParent = false,
                Cursor = Cursors.Hand,
                Size = new Size(20, 20),
                Location = new Point(ScreenWidth - 20 - 8, 3),
            };
            _closeButton.Click += CloseButton_Click;
            Controls.Add(_closeButton);

            _closeButton.BringToFront();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
