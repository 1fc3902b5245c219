/*
 * A dialog that reports log packaging for support and, on request, uploads the package. The caller
 * drives it through ZippingLogs and Uploading; each setter stores its flag and re-runs
 * SetUploadingControls, and clearing ZippingLogs marks the work finished. The upload button sends
 * the registry's last zip path and support id through ConnectionManager and sets both flags. The
 * ContactSupport_FinishedUploading event then marks the work finished, and its error code decides
 * the outcome. SetUploadingControls derives every visible state from the three flags plus the
 * error, connection-failure and CSS values.
 */
using DraroTix.Controls;
using DraroTix.Controls.Buttons;
using DraroTix.Model;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using static S2cErrorMessage.Types;

namespace DraroTix.MessageBoxes
{
    public class UploadLogsForm : ShadowMessageForm
    {
        /// <summary>
        /// Copied from the registry each time the work finishes; the link uses its folder.
        /// </summary>
        private string _zipFilePath = "";
        /// <summary>
        /// Length of the id without its prefix, so that only the id gets selected later.
        /// </summary>
        private int _referenceIdLength;

        /// <summary>
        /// Once true, this class never sets it back to false, so later refreshes always draw a
        /// finished layout.
        /// </summary>
        private bool _finishUploading = false;
        private bool _uploading = false;//Was "Send Logs to Support" clicked.
        private bool _zipping = false;//Was "Contact Support" clicked OR "Send Logs to Support" clicked.

        private IContainer components = null;
        private MultilineLabel textBoxMessage;
        private MultilineLabel textBoxReferenceId;
        private CTA_MainButton btnOK;
        private CTA_SecondaryButton btnUpload;
        private Label labelTitle;
        private Label labelStatus;
        private Label labelUploadToCytelio;
        private Label labelUploading;
        private LinkLabel linkLabelFilePath;
        private PictureBox pictureBox1;

        /// <summary>
        /// The sizes and positions set here override the designer's. The subscription is removed in
        /// OnFormClosed.
        /// </summary>
        public UploadLogsForm()
        {
            InitializeComponent();

            labelTitle.Font = new Font("Segoe UI", 24, FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            labelTitle.ForeColor = CytelioColors.Green1;
            textBoxMessage.Font = new Font("Segoe UI", 14, FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            labelStatus.Font = new Font("Segoe UI", 14, FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            labelUploading.Font = new Font("Segoe UI", 14, FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            textBoxReferenceId.Font = new Font("Segoe UI", 14, FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            linkLabelFilePath.Font = new Font("Segoe UI", 14, FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            labelUploadToCytelio.Font = new Font("Segoe UI", 14, FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            draggable = true;

            ClientSize = new System.Drawing.Size(370, 320);
            btnOK.Location = new Point(255, 260);
            textBoxMessage.Visible = false;
            pictureBox1.Location = new Point(45, 100);
            labelStatus.Location = new Point(105, 115);

            EventManager.Instance.Subscribe(GuiEvents.ContactSupport_FinishedUploading, ContactSupport_FinishedUploading);
        }

        /// <summary>
        /// This hides the inherited Text, so InitializeComponent's caption assignment lands in the
        /// hidden message label. A single-line value leaves the label hidden. A multi-line value
        /// shows the label at a fixed width of 300 and sets the client area to 370x400. The line
        /// widths only shift the label, the OK button and the form: an extra width of 10 puts the
        /// label at x=21 and OK at x=305, and moves the form 20 pixels left.
        /// </summary>
        public string Text
        {
            set
            {
                textBoxMessage.Text = value;

                string[] stringSeparators = new string[] { "\r\n" };
                string[] lines = value.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);
                if (lines.Length > 1)
                {
                    int maxLineExtraLength = 0;
                    foreach (string line in lines)
                    {
                        if (line.Length < 50 && maxLineExtraLength < line.Length - 35)
                        {
                            maxLineExtraLength = line.Length - 35;
                        }
                    }

                    textBoxMessage.Visible = true;
                    textBoxMessage.Location = new Point((int)(35 - maxLineExtraLength * 1.4), 230);
                    textBoxMessage.Size = new Size(300, 100);
                    btnOK.Location = new Point(255 + maxLineExtraLength * 5, 340);
                    this.ClientSize = new Size(370, 400);
                    this.Location = new Point(this.Location.X - (maxLineExtraLength * 2), this.Location.Y);
                }
            }
        }

        public string Caption
        {
            set
            {
                labelTitle.Text = value;
            }
        }

        /// <summary>
        /// Expects a non-null id, because its length is read before the text is built.
        /// </summary>
        public string ReferenceId
        {
            set
            {
                _referenceIdLength = value.Length;
                textBoxReferenceId.Text = "Internal Reference ID: " + value;
            }
        }

        public string Title
        {
            set
            {
                labelTitle.Text = value;
            }
        }

        public bool Uploading
        {
            get
            {
                return _uploading;
            }
            set
            {
                _uploading = value;
                SetUploadingControls();
            }
        }

        /// <summary>
        /// Setting false marks the work finished; setting true does not clear that mark.
        /// </summary>
        public bool ZippingLogs
        {
            get
            {
                return _zipping;
            }
            set
            {
                _zipping = value;
                if (!_zipping)
                {
                    _finishUploading = true;
                }
                SetUploadingControls();
            }
        }

        /// <summary>
        /// In the zip-only outcome, this picks "Recording is Ready" over "Device logs Ready".
        /// </summary>
        public bool CSS { get; set; }

        public Color CaptionColor
        {
            set
            {
                labelTitle.ForeColor = value;
            }
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Resets the controls to the progress layout before sending. Both flags are then set
        /// without a refresh, so the finishing event takes the upload branch.
        /// </summary>
        private void BtnUpload_Click(object sender, EventArgs e)
        {
            pictureBox1.Location = new Point(45, 100);
            labelUploading.Location = new Point(105, 175);
            labelUploading.Visible = false;
            pictureBox1.Enabled = true;
            pictureBox1.Visible = true;
            labelStatus.Visible = true;
            btnOK.Enabled = false;
            btnUpload.Visible = false;
            labelUploadToCytelio.Visible = false;

            ConnectionManager.Instance.SendUploadLogs(CytelioRegistry.Instance.LastSupportZipFilePath, CytelioRegistry.Instance.LastUserSupportId, UploadLogsSource.ContactSupportBtnSource);
            _uploading = true;
            _zipping = true;
            labelTitle.ForeColor = CytelioColors.Green1;
            labelTitle.Text = "Uploading...";
        }

        private void ContactSupport_FinishedUploading(object arg, object errorCodeArg)
        {
            // Any payload that is not a Code counts as the default value, which is treated as
            // success.
            Code errorCode = errorCodeArg is Code ? (Code)errorCodeArg : default(Code);
            bool error = errorCode != default(Code);
            bool connFailed = errorCode == Code.ConnectionFailed;
            Log.WriteLine(string.Format("ContactSupport_FinishedUploading status: {0}, errorCode: {1}", error, errorCode));

            if (this.InvokeRequired)
            {
                // Re-enters on the UI thread with the original arguments, so the log line above is
                // written once per thread.
                this.Invoke(new MethodInvoker(() => ContactSupport_FinishedUploading(arg, errorCodeArg)));
                return;
            }

            // A connection failure keeps the stored support id, so the retry button resends with
            // the same id; any other error clears it.
            if (error && !connFailed)
            {
                CytelioRegistry.Instance.LastUserSupportId = string.Empty;
                CytelioRegistry.Instance.LastLocalSupportGeneratedTime = string.Empty;
            }

            _finishUploading = true;
            SetUploadingControls(error, connFailed);
        }

        /// <summary>
        /// Both parameters default to false, so the property setters always draw the success
        /// variant.
        /// </summary>
        private void SetUploadingControls(bool error = false, bool connFailed = false)
        {
            Log.WriteLine(string.Format("SetUploadingControls _uploading: {0}, error: {1}, zipping new file: {2}, finished uploading: {3}", _uploading, error, _zipping, _finishUploading));

            // The spinner stays up and Close stays disabled until the work finishes.
            pictureBox1.Visible = !_finishUploading;
            pictureBox1.Enabled = !_finishUploading;
            btnOK.Enabled = _finishUploading;

            if (_finishUploading)
            {
                labelUploading.Visible = false;
                labelUploadToCytelio.Location = new Point(35, 90);
                labelStatus.Location = new Point(35, 174);
                textBoxMessage.Selectable = true;
                textBoxReferenceId.Location = new Point(35, 134);
                btnUpload.Location = new Point(38, 115);
                linkLabelFilePath.Location = new Point(35, 194);

                // Both flags are true only after an upload was started; otherwise the outcome is a
                // local zip.
                if (_uploading && _zipping)
                {
                    textBoxReferenceId.Visible = !error;
                    labelUploadToCytelio.Text = error ? "Failed to upload log files." : "Files securely uploaded to Cytelio support.";
                    labelUploadToCytelio.Visible = true;
                    if (error)
                    {
                        labelTitle.ForeColor = Color.Red;
                    }
                    // Only a connection failure offers a retry, which runs BtnUpload_Click again.
                    if (error && connFailed)
                    {
                        btnUpload.Visible = true;
                        btnUpload.LabelText = "Retry Sending Logs";
                    }
                    labelTitle.Text = error ? "Failed to Upload" : "Uploaded Successfully";
                }
                else
                {
                    labelStatus.Text = error ? "Failed to compress log files." : "Local logs path:";
                    btnUpload.Visible = !error;
                    linkLabelFilePath.Visible = !error;
                    labelUploadToCytelio.Visible = !error;
                    if (CSS)
                    {
                        labelTitle.Text = error ? "Error" : "Recording is Ready";
                    }
                    else
                    {
                        labelTitle.Text = error ? "Error" : "Device logs Ready";
                    }
                }

                _zipFilePath = CytelioRegistry.Instance.LastSupportZipFilePath;
                linkLabelFilePath.Text = Path.GetFileName(_zipFilePath);
                // Selects just the id after the prefix. With id "AB12", the 23-character prefix
                // gives Select(23, 4); if no id was set, the selection is empty at the end.
                textBoxReferenceId.Select(textBoxReferenceId.Text.Length - _referenceIdLength, _referenceIdLength);
                textBoxReferenceId.Focus();
            }
            else
            {
                labelStatus.Text = _uploading ? "Uploading files ..." : "Processing ...";
            }
        }

        private void linkLabelFilePath_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the containing folder in Explorer; the quotes keep paths with spaces intact.
            Process.Start("explorer.exe", "\"" + Path.GetDirectoryName(_zipFilePath) + "\"");
        }

        // A closed dialog stays subscribed otherwise, and its result handler, reached first, breaks off the event
        // before the next dialog hears it.
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            EventManager.Instance.UnSubscribe(GuiEvents.ContactSupport_FinishedUploading, ContactSupport_FinishedUploading);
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
        /// Many of these positions and fonts are overwritten by the constructor and
        /// SetUploadingControls.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxMessage = new MultilineLabel();
            this.btnOK = new CTA_MainButton();
            this.btnUpload = new CTA_SecondaryButton();
            this.labelTitle = new Label();
            this.labelStatus = new Label();
            this.labelUploading = new Label();
            this.labelUploadToCytelio = new Label();
            this.linkLabelFilePath = new LinkLabel();
            this.pictureBox1 = new PictureBox();
            this.textBoxReferenceId = new MultilineLabel();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.BackColor = Color.White;
            this.textBoxMessage.BorderStyle = BorderStyle.None;
            this.textBoxMessage.Location = new Point(49, 94);
            this.textBoxMessage.Margin = new Padding(4);
            this.textBoxMessage.Multiline = true;
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.NextControl = null;
            this.textBoxMessage.Size = new Size(395, 80);
            this.textBoxMessage.TabIndex = 8;
            this.textBoxMessage.Text = "Text";
            // 
            // btnOK
            // 
            this.btnOK.Enabled = true;
            this.btnOK.LabelText = "Close";
            this.btnOK.Location = new Point(350, 200);
            this.btnOK.Margin = new Padding(4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(99, 44);
            this.btnOK.TabIndex = 2;
            this.btnOK.Click += new EventHandler(this.BtnOK_Click);
            // 
            // btnUpload
            // 
            this.btnUpload.Enabled = true;
            this.btnUpload.Visible = false;
            this.btnUpload.LabelText = "Send Logs to Support";
            this.btnUpload.Location = new Point(350, 153);
            this.btnUpload.Margin = new Padding(4);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new Size(230, 44);
            this.btnUpload.TabIndex = 2;
            this.btnUpload.Click += new EventHandler(this.BtnUpload_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new Font("Microsoft Sans Serif", 24F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.labelTitle.ForeColor = Color.FromArgb(239, 83, 80);
            this.labelTitle.Location = new Point(44, 47);
            this.labelTitle.Margin = new Padding(4, 0, 4, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(61, 29);
            this.labelTitle.TabIndex = 3;
            this.labelTitle.Text = "Contact Support";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Properties.Resources.progress_bar;
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.Location = new Point(0, 180);
            this.pictureBox1.Margin = new Padding(4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(60, 60);
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new Point(90, 232);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new Size(61, 29);
            this.labelStatus.TabIndex = 5;
            this.labelStatus.Text = "Uploading ...";
            this.labelStatus.Visible = true;
            // 
            // textBoxReferenceId
            // 
            this.textBoxReferenceId.BackColor = Color.White;
            this.textBoxReferenceId.BorderStyle = BorderStyle.None;
            this.textBoxReferenceId.AutoSize = true;
            this.textBoxReferenceId.Margin = new Padding(4);
            this.textBoxReferenceId.Multiline = false;
            this.textBoxReferenceId.Location = new Point(35, 215);
            this.textBoxReferenceId.Name = "textBoxReferenceId";
            this.textBoxReferenceId.Size = new Size(395, 80);
            this.textBoxReferenceId.TabIndex = 0;
            this.textBoxReferenceId.Text = "Internal Reference ID: ";
            this.textBoxReferenceId.Visible = false;
            this.textBoxReferenceId.Selectable = true;
            // 
            // linkLabelFilePath
            // 
            this.linkLabelFilePath.ActiveLinkColor = Color.FromArgb(21, 136, 100);
            this.linkLabelFilePath.LinkColor = Color.FromArgb(21, 136, 100);
            this.linkLabelFilePath.Location = new Point(44, 340);
            this.linkLabelFilePath.Name = "linkLabelFilePath";
            this.linkLabelFilePath.Size = new Size(320, 22);
            this.linkLabelFilePath.Text = "";
            this.linkLabelFilePath.VisitedLinkColor = Color.FromArgb(21, 136, 100);
            this.linkLabelFilePath.Visible = true;
            this.linkLabelFilePath.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabelFilePath_LinkClicked);
            this.linkLabelFilePath.TabIndex = 7;
            this.linkLabelFilePath.AutoEllipsis = true;
            // 
            // labelUploadToCytelio
            // 
            this.labelUploadToCytelio.AutoSize = true;
            this.labelUploadToCytelio.Location = new Point(35, 230);
            this.labelUploadToCytelio.Name = "labelUploading";
            this.labelUploadToCytelio.Size = new Size(61, 29);
            this.labelUploadToCytelio.TabIndex = 5;
            this.labelUploadToCytelio.Text = "You can upload files to Cytelio support:";
            this.labelUploadToCytelio.Visible = false;
            // 
            // labelUploading
            // 
            this.labelUploading.AutoSize = true;
            this.labelUploading.Location = new Point(35, 230);
            this.labelUploading.Name = "labelUploading";
            this.labelUploading.Size = new Size(61, 29);
            this.labelUploading.TabIndex = 6;
            this.labelUploading.Text = "Uploading files...";
            this.labelUploading.Visible = false;
            // 
            // UploadLogsForm
            // 
            this.AutoScaleDimensions = Utils.GetAutoScaleDimensions(this.CreateGraphics());
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(497, 277);
            this.Controls.Add(this.textBoxMessage);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.labelUploadToCytelio);
            this.Controls.Add(this.labelUploading);
            this.Controls.Add(this.linkLabelFilePath);
            this.Controls.Add(this.textBoxReferenceId);
            this.Margin = new Padding(5);
            this.Name = "UploadLogsForm";
            this.Text = "AlertNotification";
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
