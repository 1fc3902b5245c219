/*
 * Collects an e-mail address and asks the server to send a password reset link to it. Each text
 * change re-checks the address and enables or disables the submit button. Clicking the button and
 * pressing Enter in the box both run the same click handler, which checks that state again.
 * Submitting sets the result to OK, sends the request and shows the outcome in a message box
 * before the form closes. The Cancel button, the hidden Esc button and the Esc key all close the
 * form with Cancel.
 */
using DraroTix.Controls;
using DraroTix.Controls.Buttons;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;

namespace DraroTix.MessageBoxes
{
    public class ResetPasswordForm : ShadowMessageForm
    {
        public string Email { get; set; } = string.Empty;

        public ResetPasswordForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent, because that method creates the labels. It replaces
            // the designer fonts with Roboto at pixel sizes.
            labelTitle.Font = new System.Drawing.Font(CustomFonts.GetFontFamily(CustomFonts.CustomFontFamily.Roboto_Regular), 24, FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            labelTitle.ForeColor = CytelioColors.DarkBlue2;
            textBoxMessage.Font = new System.Drawing.Font(CustomFonts.GetFontFamily(CustomFonts.CustomFontFamily.Roboto_Regular), 14, FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // The designer creates btnENTER disabled, so the button stays disabled until the first
            // text change makes this handler run.
            phtxtboxEmail.TextChanged += PhtxtboxEmail_TextChanged;
            btnENTER.Text = "GET RESET LINK";
            btnCANCEL.Text = "CANCEL";
        }

        /// <summary>
        /// The submit button is enabled only when the control reports valid text and the text
        /// passes the e-mail check. The click handler relies on this state.
        /// </summary>
        private void PhtxtboxEmail_TextChanged(object sender, string text)
        {
            btnENTER.Enabled = phtxtboxEmail.Valid && phtxtboxEmail.Text.IsValidEmail();
        }

        /// <summary>
        /// Also wired to Enter in the e-mail box, which bypasses the button itself. That is why the
        /// Enabled state is checked again here.
        /// </summary>
        private void btnENTER_Click(object sender, EventArgs e)
        {
            if (!btnENTER.Enabled) { return; }

            // The result is OK even when the request fails, because the outcome is shown in a
            // message box and not returned.
            DialogResult = DialogResult.OK;
            // The request and its message box both finish before Close, so the result message
            // appears while this dialog is still open.
            PhtxtboxEmail_ForgotPasswordSend();
            Close();
        }

        /// <summary>
        /// Synchronous request on the UI thread, so the dialog blocks until the server answers or
        /// fails. Any exception, including a non-success HTTP status, shows the same generic error
        /// message.
        /// </summary>
        private void PhtxtboxEmail_ForgotPasswordSend()
        {
            try
            {
                // The address is escaped so characters such as '+' or '&' survive in the query
                // string.
                WebRequest request = WebRequest.Create("https://portal.example/resendClientInvitation?email=" + Uri.EscapeDataString(phtxtboxEmail.Text ?? string.Empty));
                // Sends the current user's default credentials if the server asks for
                // authentication.
                request.Credentials = CredentialCache.DefaultCredentials;
                WebResponse response = request.GetResponse();
                // The status and body are only logged, at verbose level. Which message box is
                // shown depends only on whether an exception was thrown.
                Log.WriteLineEx(PrinoRixMainForm.TraceSwitchForms, TraceLevel.Verbose, ((HttpWebResponse)response).StatusDescription);
                Stream dataStream = response.GetResponseStream();
                StreamReader reader = new StreamReader(dataStream);
                string resstring = reader.ReadToEnd();
                Log.WriteLineEx(PrinoRixMainForm.TraceSwitchForms, TraceLevel.Verbose, resstring);
                reader.Close();
                response.Close();
                PrinoRixMainForm.ShowMessageBox(MethodBase.GetCurrentMethod().Name, "We just sent you an email detailing how to recover your password",
                    "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception)
            {
                PrinoRixMainForm.ShowMessageBox(MethodBase.GetCurrentMethod().Name, "Please double check the email address you provided or contact our support",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void btnCANCEL_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonESC_Click(object sender, EventArgs e)
        {
            // Esc lands here because buttonESC is the form's CancelButton. Delegating to the
            // Cancel handler gives Esc and the Cancel button the same result.
            btnCANCEL_Click(sender, e);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTitle = new System.Windows.Forms.Label();
            this.textBoxMessage = new DraroTix.MultilineLabel();
            this.phtxtboxEmail = new DraroTix.Controls.PlaceholderTextBox();
            this.btnENTER = new DraroTix.Controls.Buttons.CTA_MainButton();
            this.btnCANCEL = new DraroTix.Controls.Buttons.CTA_SecondaryButton();
            this.buttonESC = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(24)))), ((int)(((byte)(51)))));
            this.labelTitle.Location = new System.Drawing.Point(41, 49);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(250, 29);
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = "Reset your password";
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.BackColor = System.Drawing.Color.White;
            this.textBoxMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(24)))), ((int)(((byte)(51)))));
            this.textBoxMessage.Location = new System.Drawing.Point(46, 94);
            this.textBoxMessage.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxMessage.Multiline = true;
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.NextControl = null;
            this.textBoxMessage.ReadOnly = true;
            this.textBoxMessage.Size = new System.Drawing.Size(377, 72);
            this.textBoxMessage.TabIndex = 6;
            this.textBoxMessage.TabStop = false;
            this.textBoxMessage.Text = "Enter the email address you signed in with, and we\'ll send you link to reset your" +
    " password.";
            // 
            // phtxtboxEmail
            // 
            this.phtxtboxEmail.EMail = false;
            this.phtxtboxEmail.Location = new System.Drawing.Point(50, 160);
            this.phtxtboxEmail.Margin = new System.Windows.Forms.Padding(5);
            this.phtxtboxEmail.Name = "phtxtboxEmail";
            this.phtxtboxEmail.Password = false;
            this.phtxtboxEmail.PlaceholderText = "you@example.com";
            this.phtxtboxEmail.Size = new System.Drawing.Size(399, 59);
            this.phtxtboxEmail.TabIndex = 7;
            this.phtxtboxEmail.Title = "";
            this.phtxtboxEmail.EnterPressed += new System.EventHandler(this.btnENTER_Click);
            // 
            // btnENTER
            // 
            this.btnENTER.Enabled = false;
            this.btnENTER.LabelText = "GET RESET LINK";
            this.btnENTER.Location = new System.Drawing.Point(234, 276);
            this.btnENTER.Margin = new System.Windows.Forms.Padding(4);
            this.btnENTER.Name = "btnENTER";
            this.btnENTER.Size = new System.Drawing.Size(211, 44);
            this.btnENTER.TabIndex = 8;
            this.btnENTER.Click += new System.EventHandler(this.btnENTER_Click);
            // 
            // btnCANCEL
            // 
            this.btnCANCEL.Enabled = true;
            this.btnCANCEL.LabelText = "CANCEL";
            this.btnCANCEL.Location = new System.Drawing.Point(97, 276);
            this.btnCANCEL.Margin = new System.Windows.Forms.Padding(4);
            this.btnCANCEL.Name = "btnCANCEL";
            this.btnCANCEL.Size = new System.Drawing.Size(130, 44);
            this.btnCANCEL.TabIndex = 9;
            this.btnCANCEL.Click += new System.EventHandler(this.btnCANCEL_Click);
            // 
            // buttonESC
            // 
            this.buttonESC.BackColor = System.Drawing.Color.Transparent;
            this.buttonESC.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonESC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonESC.ForeColor = System.Drawing.Color.Transparent;
            this.buttonESC.Location = new System.Drawing.Point(280, 294);
            this.buttonESC.Margin = new System.Windows.Forms.Padding(4);
            this.buttonESC.Name = "buttonESC";
            this.buttonESC.Size = new System.Drawing.Size(13, 12);
            this.buttonESC.TabIndex = 10;
            this.buttonESC.TabStop = false;
            this.buttonESC.UseVisualStyleBackColor = false;
            this.buttonESC.Click += new System.EventHandler(this.buttonESC_Click);
            // 
            // ResetPasswordForm
            // 
            this.AutoScaleDimensions = Utils.GetAutoScaleDimensions(this.CreateGraphics());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonESC;
            this.ClientSize = new System.Drawing.Size(493, 369);
            this.Controls.Add(this.btnCANCEL);
            this.Controls.Add(this.btnENTER);
            this.Controls.Add(this.phtxtboxEmail);
            this.Controls.Add(this.textBoxMessage);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.buttonESC);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "ResetPasswordForm";
            this.Text = "ResetPassword";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private Label labelTitle;
        MultilineLabel textBoxMessage;
        PlaceholderTextBox phtxtboxEmail;
        CTA_MainButton btnENTER;
        CTA_SecondaryButton btnCANCEL;
        private Button buttonESC;
    }
}
