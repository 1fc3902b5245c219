/*
 * Shows a sign-in prompt with a verification link, a read-only one-time code with a copy button
 * and, when requested, a QR code. If the QR code is not wanted or cannot be built, the form
 * collapses that space instead. The constructor subscribes ten sign-in and connection-state events
 * to OnSignInFinished, which closes the form. The _closeWithoutCancelling flag decides whether a
 * close also calls ConnectionManager.Instance.CancelHeadlessSignIn. Cancel, Escape and other user
 * closes cancel the sign-in, while event-driven closes and CloseForReplacement leave it running.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DraroTix.Controls;
using DraroTix.Controls.Buttons;
using DraroTix.Model;
using QRCoder;

namespace DraroTix.MessageBoxes
{
    /// <summary>
    /// Modal dialog shown when a headless sign-in flow requires interactive login (SSO / OAuth 2.0
    /// Device Authorization Grant). Displays the verification URL and the one-time user code the
    /// user must enter in a browser. Closes automatically once the sign-in finishes, is cancelled
    /// or expires, or the connection state changes.
    /// </summary>
    public class DeviceCodeSignInForm : ShadowMessageForm
    {
        /// <summary>
        /// Shared by every instance; used for error logging and handed to the browser launcher.
        /// </summary>
        private static readonly TraceSwitch _traceSwitch = new TraceSwitch("DeviceCodeSignInForm", "DeviceCodeSignInForm:");

        private readonly string _verificationUrl;
        private readonly string _userCode;
        private readonly ExternalBrowserLauncher _browserLauncher;
        /// <summary>
        /// Once true, CancelSignIn does nothing and OnFormClosing skips cancelling, so the cancel
        /// request is sent at most once.
        /// </summary>
        private bool _closeWithoutCancelling;
        /// <summary>
        /// Keeps HideQrCode from shifting the layout a second time.
        /// </summary>
        private bool _qrCodeLayoutCollapsed;

        private System.ComponentModel.IContainer components;
        private Label labelTitle;
        private Label labelMessage;
        private LinkLabel linkLabelUrl;
        private Label labelCodePrompt;
        private TextBox textBoxCode;
        private CTA_SecondaryButton btnCopy;
        private Label labelQrHint;
        private PictureBox pictureBoxQr;
        private CTA_SecondaryButton btnClose;
        private PictureButton btnMinimize;

        protected override Color DialogShadowColor { get { return Color.LightGray; } }

        public DeviceCodeSignInForm(string verificationUrl, string userCode, string verificationUrlComplete, bool showQrCode)
        {
            InitializeComponent();

            // Null arguments become empty strings, so later checks only need IsNullOrEmpty.
            _verificationUrl = verificationUrl ?? string.Empty;
            _userCode = userCode ?? string.Empty;
            _browserLauncher = new ExternalBrowserLauncher(_traceSwitch, "DeviceCodeSignInForm");

            linkLabelUrl.Text = _verificationUrl;
            linkLabelUrl.Visible = !string.IsNullOrEmpty(_verificationUrl);
            textBoxCode.Text = _userCode;

            // The complete URL is preferred for the QR code; if it is null or empty, the plain
            // verification URL is encoded instead.
            string qrPayload = !string.IsNullOrEmpty(verificationUrlComplete) ? verificationUrlComplete : _verificationUrl;
            if (showQrCode && !string.IsNullOrEmpty(qrPayload))
            {
                GenerateQrCode(qrPayload);
            }
            else
            {
                HideQrCode();
            }

            // These ten subscriptions must match the list in UnSubscribe, or a closed form stays
            // subscribed.
            EventManager.Instance.Subscribe(GuiEvents.SSO_CloseMsg, OnSignInFinished);
            EventManager.Instance.Subscribe(GuiEvents.SignIn_UTDone, OnSignInFinished);
            EventManager.Instance.Subscribe(GuiEvents.SignIn_UTCancel, OnSignInFinished);
            EventManager.Instance.Subscribe(GuiEvents.HeadlessSignInExpired, OnSignInFinished);
            EventManager.Instance.Subscribe(GuiEvents.State_Connected, OnSignInFinished);
            EventManager.Instance.Subscribe(GuiEvents.State_Closing, OnSignInFinished);
            EventManager.Instance.Subscribe(GuiEvents.State_Disconnected, OnSignInFinished);
            EventManager.Instance.Subscribe(GuiEvents.State_Bypass, OnSignInFinished);
            EventManager.Instance.Subscribe(GuiEvents.State_PreLogin, OnSignInFinished);
            EventManager.Instance.Subscribe(GuiEvents.State_AuthenticatedUserReturningToPreLogin, OnSignInFinished);
        }

        private void GenerateQrCode(string payload)
        {
            if (string.IsNullOrEmpty(payload))
            {
                HideQrCode();
                return;
            }

            try
            {
                // Error correction level Q; GetGraphic(5) draws 5 pixels per module, and the Zoom
                // picture box scales the bitmap to fit its 170x170 area.
                using (var qrGenerator = new QRCodeGenerator())
                using (var qrCodeData = qrGenerator.CreateQrCode(payload, QRCodeGenerator.ECCLevel.Q, false, false, QRCodeGenerator.EciMode.Default, -1))
                using (var qrCode = new QRCode(qrCodeData))
                {
                    // The previous bitmap is disposed only after it has been replaced, so the
                    // picture box never holds a disposed image.
                    var oldImage = pictureBoxQr.Image;
                    pictureBoxQr.Image = qrCode.GetGraphic(5);
                    if (oldImage != null)
                        oldImage.Dispose();
                }
            }
            catch (Exception ex)
            {
                // On failure the layout is collapsed rather than leaving an empty picture area.
                Log.WriteLineEx(_traceSwitch, TraceLevel.Error, "GenerateQrCode: failed to build QR code: " + ex.Message);
                HideQrCode();
            }
        }

        private void HideQrCode()
        {
            if (_qrCodeLayoutCollapsed)
                return;

            // With the designer positions, the offset is 400 - 178 = 222. The prompt moves to 178,
            // the code box from 426 to 204, Copy from 422 to 200 and Cancel from 496 to 274. The
            // client height drops from 560 to 338.
            int collapseOffset = labelCodePrompt.Top - labelQrHint.Top;

            pictureBoxQr.Visible = false;
            labelQrHint.Visible = false;
            labelCodePrompt.Top -= collapseOffset;
            textBoxCode.Top -= collapseOffset;
            btnCopy.Top -= collapseOffset;
            btnClose.Top -= collapseOffset;
            ClientSize = new Size(ClientSize.Width, ClientSize.Height - collapseOffset);

            _qrCodeLayoutCollapsed = true;
        }

        private void linkLabelUrl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (string.IsNullOrEmpty(_verificationUrl))
                return;

            // Marks the link as visited before handing the URL to the browser launcher.
            linkLabelUrl.LinkVisited = true;
            _browserLauncher.Launch(_verificationUrl, false);
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            // An empty code returns early, so Clipboard.SetText is never given an empty string.
            if (string.IsNullOrEmpty(_userCode))
                return;

            try
            {
                Clipboard.SetText(_userCode);
                btnCopy.LabelText = "Copied";
            }
            catch (Exception ex)
            {
                // A clipboard failure is only logged, and the button keeps its "Copy" label.
                Log.WriteLineEx(_traceSwitch, TraceLevel.Error, "btnCopy_Click: failed to copy code to clipboard: " + ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // CancelSignIn sets the flag first, so the close that follows does not cancel a second
            // time in OnFormClosing.
            CancelSignIn();
            Close();
        }

        private void btnMinimize_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void CancelSignIn()
        {
            if (_closeWithoutCancelling)
                return;

            _closeWithoutCancelling = true;
            UnSubscribe();
            // Subscriptions are dropped first, so if the cancellation raises any subscribed event,
            // OnSignInFinished is not run for it.
            ConnectionManager.Instance.CancelHeadlessSignIn();
        }

        /// <summary>
        /// Closes the dialog without cancelling the in-progress headless sign-in.
        /// </summary>
        public void CloseForReplacement()
        {
            // Setting the flag before Close stops OnFormClosing from cancelling; subscriptions are
            // removed later in OnFormClosed.
            _closeWithoutCancelling = true;
            Close();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape behaves exactly like the Cancel button.
            if (keyData == Keys.Escape)
            {
                btnClose_Click(this, EventArgs.Empty);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void OnSignInFinished(object obj)
        {
            // Events may arrive off the UI thread. Invoke re-runs this method on the UI thread and
            // blocks the raising thread until it returns.
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => OnSignInFinished(obj)));
                return;
            }

            // The flag must be set before Close, because a Close call from code also reports
            // CloseReason.UserClosing. Without it, the form would cancel a sign-in that has
            // already finished.
            _closeWithoutCancelling = true;
            UnSubscribe();
            Close();
        }

        private void UnSubscribe()
        {
            EventManager.Instance.UnSubscribe(GuiEvents.SSO_CloseMsg, OnSignInFinished);
            EventManager.Instance.UnSubscribe(GuiEvents.SignIn_UTDone, OnSignInFinished);
            EventManager.Instance.UnSubscribe(GuiEvents.SignIn_UTCancel, OnSignInFinished);
            EventManager.Instance.UnSubscribe(GuiEvents.HeadlessSignInExpired, OnSignInFinished);
            EventManager.Instance.UnSubscribe(GuiEvents.State_Connected, OnSignInFinished);
            EventManager.Instance.UnSubscribe(GuiEvents.State_Closing, OnSignInFinished);
            EventManager.Instance.UnSubscribe(GuiEvents.State_Disconnected, OnSignInFinished);
            EventManager.Instance.UnSubscribe(GuiEvents.State_Bypass, OnSignInFinished);
            EventManager.Instance.UnSubscribe(GuiEvents.State_PreLogin, OnSignInFinished);
            EventManager.Instance.UnSubscribe(GuiEvents.State_AuthenticatedUserReturningToPreLogin, OnSignInFinished);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // With the control box hidden, this branch covers closes such as Alt+F4 that did not
            // go through the buttons or an event.
            if (!_closeWithoutCancelling && e.CloseReason == CloseReason.UserClosing)
            {
                CancelSignIn();
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Covers the paths that never unsubscribed, such as CloseForReplacement and user
            // closes.
            UnSubscribe();
            // The image is detached before it is disposed, so the picture box is not left pointing
            // at a disposed bitmap.
            var image = pictureBoxQr.Image;
            pictureBoxQr.Image = null;
            if (image != null)
                image.Dispose();
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The QR hint and picture box sit between the link and the code prompt; this is the band
        /// that HideQrCode removes.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTitle = new Label();
            this.labelMessage = new Label();
            this.linkLabelUrl = new LinkLabel();
            this.labelCodePrompt = new Label();
            this.textBoxCode = new TextBox();
            this.btnCopy = new CTA_SecondaryButton();
            this.labelQrHint = new Label();
            this.pictureBoxQr = new PictureBox();
            this.btnClose = new CTA_SecondaryButton();
            this.btnMinimize = new PictureButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxQr)).BeginInit();
            this.SuspendLayout();
            // 
            // btnMinimize
            // 
            this.btnMinimize.BackColor = Color.Transparent;
            this.btnMinimize.ImageHover = Properties.Resources.minimize_hover;
            this.btnMinimize.ImageNormal = Properties.Resources.minimize;
            this.btnMinimize.ImageParentHover = null;
            this.btnMinimize.LinkToParent = false;
            this.btnMinimize.Location = new Point(460, 16);
            this.btnMinimize.Name = "btnMinimize";
            this.btnMinimize.PictureBackColor = Color.White;
            this.btnMinimize.Size = new Size(15, 14);
            this.btnMinimize.TabIndex = 9;
            this.btnMinimize.Click += new EventHandler(this.btnMinimize_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new Font("Segoe UI", 24F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.labelTitle.ForeColor = CytelioColors.DarkBlue1;
            this.labelTitle.Location = new Point(47, 48);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(166, 32);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Sign in required";
            // 
            // labelMessage
            // 
            this.labelMessage.Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.labelMessage.ForeColor = CytelioColors.DarkBlue1;
            this.labelMessage.Location = new Point(50, 94);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(393, 22);
            this.labelMessage.TabIndex = 1;
            this.labelMessage.Text = "To sign in, use a web browser to open the page:";
            // 
            // linkLabelUrl
            // 
            this.linkLabelUrl.AutoSize = true;
            this.linkLabelUrl.ActiveLinkColor = CytelioColors.Green3;
            this.linkLabelUrl.Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.linkLabelUrl.LinkColor = CytelioColors.Green1;
            this.linkLabelUrl.Location = new Point(50, 122);
            this.linkLabelUrl.MaximumSize = new Size(393, 42);
            this.linkLabelUrl.Name = "linkLabelUrl";
            this.linkLabelUrl.Size = new Size(0, 19);
            this.linkLabelUrl.TabIndex = 2;
            this.linkLabelUrl.VisitedLinkColor = CytelioColors.Green1;
            this.linkLabelUrl.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelUrl_LinkClicked);
            // 
            // labelCodePrompt
            // 
            this.labelCodePrompt.AutoSize = true;
            this.labelCodePrompt.Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.labelCodePrompt.ForeColor = CytelioColors.DarkBlue1;
            this.labelCodePrompt.Location = new Point(50, 400);
            this.labelCodePrompt.Name = "labelCodePrompt";
            this.labelCodePrompt.Size = new Size(176, 19);
            this.labelCodePrompt.TabIndex = 3;
            this.labelCodePrompt.Text = "Enter this code to sign in:";
            // 
            // textBoxCode
            // 
            this.textBoxCode.BackColor = CytelioColors.LightGrey4;
            this.textBoxCode.BorderStyle = BorderStyle.FixedSingle;
            this.textBoxCode.Font = new Font("Segoe UI", 22F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.textBoxCode.ForeColor = CytelioColors.DarkBlue1;
            this.textBoxCode.Location = new Point(50, 426);
            this.textBoxCode.Name = "textBoxCode";
            this.textBoxCode.ReadOnly = true;
            this.textBoxCode.Size = new Size(238, 37);
            this.textBoxCode.TabIndex = 4;
            this.textBoxCode.TextAlign = HorizontalAlignment.Center;
            // 
            // btnCopy
            // 
            this.btnCopy.Enabled = true;
            this.btnCopy.LabelText = "Copy";
            this.btnCopy.Location = new Point(305, 422);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new Size(138, 44);
            this.btnCopy.TabIndex = 5;
            this.btnCopy.Click += new EventHandler(this.btnCopy_Click);
            // 
            // labelQrHint
            // 
            this.labelQrHint.AutoSize = true;
            this.labelQrHint.Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.labelQrHint.ForeColor = CytelioColors.DarkBlue1;
            this.labelQrHint.Location = new Point(50, 178);
            this.labelQrHint.Name = "labelQrHint";
            this.labelQrHint.Size = new Size(177, 19);
            this.labelQrHint.TabIndex = 6;
            this.labelQrHint.Text = "Or scan with your phone:";
            // 
            // pictureBoxQr
            // 
            this.pictureBoxQr.Location = new Point(161, 205);
            this.pictureBoxQr.Name = "pictureBoxQr";
            this.pictureBoxQr.Size = new Size(170, 170);
            this.pictureBoxQr.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBoxQr.TabIndex = 7;
            this.pictureBoxQr.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.Enabled = true;
            this.btnClose.LabelText = "Cancel";
            this.btnClose.Location = new Point(313, 496);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(130, 44);
            this.btnClose.TabIndex = 8;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // DeviceCodeSignInForm
            // 
            this.AutoScaleDimensions = Utils.GetAutoScaleDimensions(this.CreateGraphics());
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(493, 560);
            this.ControlBox = false;
            this.Controls.Add(this.btnMinimize);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.pictureBoxQr);
            this.Controls.Add(this.labelQrHint);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.textBoxCode);
            this.Controls.Add(this.labelCodePrompt);
            this.Controls.Add(this.linkLabelUrl);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.labelTitle);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceCodeSignInForm";
            this.ShowInTaskbar = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PrinoRix - Sign in";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxQr)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
