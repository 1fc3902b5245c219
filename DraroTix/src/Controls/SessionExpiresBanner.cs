/*
 * A banner with an expiry message and a reconnect button, hidden after construction until
 * SetVisible(true) is called. SetVisible switches the banner and each child together and records
 * the state that IsVisible returns. Reconnect clicks reach callers either through the banner's own
 * Click event or through handlers attached directly by SetReconnectBtnClick.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DraroTix.Controls.Buttons;
using DraroTix.Properties;

namespace DraroTix.Controls
{
    public partial class SessionExpiresBanner : UserControl
    {
        public SessionExpiresBanner()
        {
            // Must be called before InitializeComponent so that child controls inherit this font.
            Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Pixel);
            InitializeComponent();
            SetVisible(false);
            reconnectBtn.SetBackgroundColor(CytelioColors.SessionExpiresBannerColor);
        }

        /// <summary>
        /// Holds the last value passed to SetVisible. It stays as set even while a hidden parent
        /// makes the inherited Visible read false.
        /// </summary>
        private bool _isVisible;
        /// <summary>
        /// Hides the inherited Click. Subscribers through this type are raised only by the
        /// reconnect button, with the banner as sender.
        /// </summary>
        public event EventHandler Click;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle,
                CytelioColors.SessionExpiresBannerBorderColor, ButtonBorderStyle.Solid);
        }

        public void SetExpirationText(string text)
        {
            accessExpiredLabel.Text = text;
        }

        public bool IsExpirationTextEmpty()
        {
            // The designer text is not empty, so this is true only after SetExpirationText is
            // given null or an empty string.
            return string.IsNullOrEmpty(accessExpiredLabel.Text);
        }

        /// <summary>
        /// Each call adds another handler, whose sender is the button, so calling this twice runs
        /// the handler twice.
        /// </summary>
        public void SetReconnectBtnClick(EventHandler externalEvent)
        {
            reconnectBtn.Click += externalEvent;
        }

        public void SetVisible(bool visible)
        {
            this.Visible = visible;
            infoImageSessionExpire.Visible = visible;
            accessExpiredLabel.Visible = visible;
            reconnectBtn.Visible = visible;
            _isVisible = visible;
        }

        public bool IsVisible()
        {
            return _isVisible;
        }

        private void ReconnectBtn_Click(object sender, EventArgs e)
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }
}
