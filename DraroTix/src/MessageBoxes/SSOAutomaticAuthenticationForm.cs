/*
 * A modal wait dialog that event-bus messages close from outside. The constructor subscribes two
 * completion events to the Done handler and the cancel event to the Cancel handler. The Cancel
 * button and Escape also publish SignIn_UTCancel, so other listeners learn that the user gave up.
 * Each of these closing paths calls UnSubscribe before Close, which removes all three
 * subscriptions made in the constructor.
 */
using DraroTix.Controls;
using System;
using System.Windows.Forms;

namespace DraroTix.MessageBoxes
{
    /// <summary>
    /// Waits while sign-in completes in the browser. It closes with OK on SSO_CloseMsg or
    /// SignIn_UTDone, and with Cancel on SignIn_UTCancel or when the user cancels.
    /// </summary>
    public class SSOAutomaticAuthenticationForm : ShadowMessageForm
    {
        private System.ComponentModel.IContainer components;
        private Label labelTitle;
        private Controls.Buttons.CTA_MainButton btnRETRY;
        private Controls.Buttons.CTA_SecondaryButton btnCANCEL;
        private MultilineLabel textBoxMessage;
        private Button buttonESC;

        public SSOAutomaticAuthenticationForm()
        {
            InitializeComponent();
            labelTitle.Font = new System.Drawing.Font("Segoe UI", 22f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            textBoxMessage.Font = new System.Drawing.Font("Segoe UI", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // Text is set here, while the designer sets LabelText to the same word.
            this.btnRETRY.Text = "Retry";
            // Retry stays disabled, and the designer also hides it.
            this.btnRETRY.Enabled = false;
            this.btnCANCEL.Text = "Cancel";
            // Both completion events share one handler, so whichever arrives first closes the form
            // with OK.
            EventManager.Instance.Subscribe(GuiEvents.SSO_CloseMsg, SSOAutomaticAuthentication_Done);
            EventManager.Instance.Subscribe(GuiEvents.SignIn_UTDone, SSOAutomaticAuthentication_Done);
            EventManager.Instance.Subscribe(GuiEvents.SignIn_UTCancel, SSOAutomaticAuthentication_Cancel);
        }

        private void SSOAutomaticAuthentication_Cancel(object obj)
        {
            // Events can arrive on a non-UI thread. The handler re-runs itself on the form's
            // thread before it touches DialogResult or closes the form.
            if (InvokeRequired)
            {
                // Invoke is synchronous, so the publishing thread waits until the form has set its
                // result and closed.
                Invoke((MethodInvoker)(() => { SSOAutomaticAuthentication_Cancel(obj); }));
                return;
            }
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // Unsubscribing before Close keeps later events from reaching a closed form.
            UnSubscribe();
            this.Close();
        }
        private void SSOAutomaticAuthentication_Done(object obj)
        {
            if (InvokeRequired)
            {
                // The same marshalling as the Cancel handler, so DialogResult and Close run on the
                // UI thread.
                Invoke((MethodInvoker)(() => { SSOAutomaticAuthentication_Done(obj); }));
                return;
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            UnSubscribe();
            this.Close();
        }
        /// <summary>
        /// This only disables the button again and starts no new sign-in.
        /// </summary>
        private void btnRETRY_Click(object sender, EventArgs e)
        {
            btnRETRY.Enabled = false;
        }
        private void btnCANCEL_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // Unsubscribing first removes this form's own SignIn_UTCancel handler before the event
            // is published, so the form does not also handle the cancel it sends.
            UnSubscribe();
            EventManager.Instance.publish(GuiEvents.SignIn_UTCancel, this);
            this.Close();
        }
        private void buttonESC_Click(object sender, EventArgs e)
        {
            // Escape takes the full Cancel path, including publishing SignIn_UTCancel.
            btnCANCEL_Click(sender, e);
        }

        /// <summary>
        /// The handlers passed here are the same methods the constructor subscribed, so each
        /// removal matches one subscription.
        /// </summary>
        private void UnSubscribe()
        {
            EventManager.Instance.UnSubscribe(GuiEvents.SSO_CloseMsg, SSOAutomaticAuthentication_Done);
            EventManager.Instance.UnSubscribe(GuiEvents.SignIn_UTDone, SSOAutomaticAuthentication_Done);
            EventManager.Instance.UnSubscribe(GuiEvents.SignIn_UTCancel, SSOAutomaticAuthentication_Cancel);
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
        /// Builds the controls with Retry hidden and disabled, and sets buttonESC as the
        /// CancelButton so Escape runs buttonESC_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SSOAutomaticAuthenticationForm));
            this.labelTitle = new System.Windows.Forms.Label();
            this.btnRETRY = new DraroTix.Controls.Buttons.CTA_MainButton();
            this.btnCANCEL = new DraroTix.Controls.Buttons.CTA_SecondaryButton();
            this.textBoxMessage = new DraroTix.MultilineLabel();
            this.buttonESC = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Segoe UI", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelTitle.Location = new System.Drawing.Point(47, 48);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(306, 29);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Authentication in progress";
            // btnRETRY
            // 
            this.btnRETRY.Enabled = false;
            this.btnRETRY.LabelText = "Retry";
            this.btnRETRY.Location = new System.Drawing.Point(337, 229);
            this.btnRETRY.Margin = new System.Windows.Forms.Padding(4);
            this.btnRETRY.Name = "btnRETRY";
            this.btnRETRY.Size = new System.Drawing.Size(102, 44);
            this.btnRETRY.TabIndex = 2;
            this.btnRETRY.Click += new System.EventHandler(this.btnRETRY_Click);
            this.btnRETRY.Visible = false;
            // 
            // btnCANCEL
            // 
            this.btnCANCEL.Enabled = true;
            this.btnCANCEL.LabelText = "Cancel";
            this.btnCANCEL.Location = new System.Drawing.Point(200, 229);
            this.btnCANCEL.Margin = new System.Windows.Forms.Padding(4);
            this.btnCANCEL.Name = "btnCANCEL";
            this.btnCANCEL.Size = new System.Drawing.Size(130, 44);
            this.btnCANCEL.TabIndex = 3;
            this.btnCANCEL.Click += new System.EventHandler(this.btnCANCEL_Click);
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.BackColor = System.Drawing.Color.White;
            this.textBoxMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxMessage.Location = new System.Drawing.Point(51, 94);
            this.textBoxMessage.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxMessage.Multiline = true;
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.NextControl = null;
            this.textBoxMessage.ReadOnly = true;
            this.textBoxMessage.Size = new System.Drawing.Size(377, 74);
            this.textBoxMessage.TabIndex = 5;
            this.textBoxMessage.TabStop = false;
            this.textBoxMessage.Text = "Continue sign in from your browser";
            // 
            // buttonESC
            // 
            this.buttonESC.BackColor = System.Drawing.Color.Transparent;
            this.buttonESC.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonESC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonESC.ForeColor = System.Drawing.Color.Transparent;
            this.buttonESC.Location = new System.Drawing.Point(376, 327);
            this.buttonESC.Margin = new System.Windows.Forms.Padding(4);
            this.buttonESC.Name = "buttonESC";
            this.buttonESC.Size = new System.Drawing.Size(13, 12);
            this.buttonESC.TabIndex = 11;
            this.buttonESC.TabStop = false;
            this.buttonESC.UseVisualStyleBackColor = false;
            this.buttonESC.Click += new System.EventHandler(this.buttonESC_Click);
            // 
            // SSOAutomaticAuthenticationForm
            // 
            this.AutoScaleDimensions = Utils.GetAutoScaleDimensions(this.CreateGraphics());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.buttonESC;
            this.ClientSize = new System.Drawing.Size(493, 324);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxMessage);
            this.Controls.Add(this.btnCANCEL);
            this.Controls.Add(this.btnRETRY);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.buttonESC);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "SSOAutomaticAuthenticationForm";
            this.Text = "SSOAutomaticAuthenticationForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
