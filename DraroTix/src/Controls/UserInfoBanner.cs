/*
 * Shows user, account and PoP names in three labels and hides itself when all three are empty. The
 * user name is fitted to its label in two steps: first the font shrinks one point at a time down
 * to 14, then characters are cut and "..." is appended. The default font is restored before each
 * new name is fitted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DraroTix.Properties;

namespace DraroTix.Controls
{
    public partial class UserInfoBanner : UserControl
    {
        private Font _defaultUsernameLabelFont;
        /// <summary>
        /// True when the username label may differ from the default font. It is set by both
        /// shrinking and truncation, and the next new name resets the font.
        /// </summary>
        private bool _fontUpdated;
        private string _lastUpdatedUsername = "";
        private bool _forceHideBanner;
        private const float MINIMAL_USERNAME_FONT_SIZE = 14;

        public UserInfoBanner()
        {
            // Must be called before InitializeComponent so that child controls inherit this font.
            Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Pixel);
            InitializeComponent();
            _defaultUsernameLabelFont = LabelUserName.Font;
            _lastUpdatedUsername = LabelUserName.Text;
        }

        public string UserName { get; private set; }
        public string AccountName { get; private set; }
        public string PopName { get; private set; }

        /// <summary>
        /// Takes effect only on the next SetUserName or SetAccountName call.
        /// </summary>
        public void SetBannerVisibilityOverride(bool forceHide)
        {
            _forceHideBanner = forceHide;
        }

        private void SetUsernameLabelText(string userName)
        {
            // A name equal to the last one applied is ignored, so repeating it does not refit the
            // label.
            if (string.Equals(_lastUpdatedUsername, userName))
                return;

            _lastUpdatedUsername = userName;
            LabelUserName.Text = userName;

            if (_fontUpdated)
            {
                _fontUpdated = false;
                LabelUserName.Font = _defaultUsernameLabelFont;
            }

            Func<bool> isTextFits =
                () => LabelUserName.PreferredWidth <= LabelUserName.ClientRectangle.Width;

            while (!isTextFits())
            {
                // With the 17 point designer font, a long name is tried at 16, 15 and 14 before
                // this loop gives up.
                if (LabelUserName.Font.Size > MINIMAL_USERNAME_FONT_SIZE)
                {
                    LabelUserName.Font = new Font(LabelUserName.Font.FontFamily, LabelUserName.Font.Size - 1, LabelUserName.Font.Style);

                    _fontUpdated = true;
                    continue;
                }

                break;
            }

            while (!isTextFits())
            {
                Func<string, string> trimEndWordCharacter = (name) =>
                {
                    // Removes the last character and then any dots left at the end. For example,
                    // "Anna B.X" becomes "Anna B" and shows as "Anna B..." rather than with four
                    // dots.
                    do
                    {
                        name = name.Remove(name.Length - 1);
                    } while (name.EndsWith("."));

                    return name;
                };

                userName = trimEndWordCharacter(userName);
                LabelUserName.Text = userName + "...";
                _fontUpdated = true;
            }
        }

        public void SetUserName(string userName)
        {
            UserName = userName;
            SetUsernameLabelText(userName);
            AutoChangeBannerVisibility();
        }

        public void SetAccountName(string accountName)
        {
            AccountName = accountName;
            LabelAccountName.Text = accountName;
            AutoChangeBannerVisibility();
        }

        public void SetPopName(string popName)
        {
            PopName = popName;
            LabelPopName.Text = $"PoP: {popName}";
        }

        public void SetPopNameVisible(bool popNameVisible)
        {
            if (!popNameVisible)
                LabelPopName.Text = PopName = string.Empty;

            LabelPopName.Visible = popNameVisible;
        }

        private void AutoChangeBannerVisibility()
        {
            // A null name concatenates as empty, so the banner shows only when at least one of the
            // three names is non-empty and the override is not set. SetPopName alone never changes
            // visibility.
            if (string.IsNullOrEmpty(PopName + AccountName + UserName))
            {
                Visible = false;
                return;
            }

            Visible = !_forceHideBanner;
        }
    }
}
