/*
 * Shows a one-button notice with a title and read-only message text. It closes with
 * DialogResult.OK from the visible button or from Escape. The tiny hidden buttonESC is the
 * CancelButton, and its click forwards to the OK handler, so both paths end the same way.
 */
using System;
using System.Windows.Forms;
using System.Windows;
using Message = System.Windows.Forms.Message;
using System.Drawing;
using DraroTix.Controls;

namespace DraroTix.MessageBoxes
{
    public class CheckEmailForm : ShadowMessageForm
    {
        private System.ComponentModel.IContainer components = null;

        public CheckEmailForm()
        {
            this.InitializeComponent();

            this.labelTitle.Font = new Font(CustomFonts.GetFontFamily(CustomFonts.CustomFontFamily.Roboto_Regular), 24.0f, FontStyle.Bold, GraphicsUnit.Pixel);
            // Set after InitializeComponent, these override the designer's title font and color
            // with Roboto bold and the shared green.
            this.labelTitle.ForeColor = CytelioColors.Green1;

            this.textBoxMessage.Font = new Font(CustomFonts.GetFontFamily(CustomFonts.CustomFontFamily.Roboto_Regular), 14.0f, FontStyle.Regular, GraphicsUnit.Pixel);


        }

        private void btnENTER_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonESC_Click(object sender, EventArgs e)
        {
            // Forwarding makes Escape set DialogResult to OK and close, like the visible button,
            // even though buttonESC itself is set up with Cancel.
            this.btnENTER_Click(sender, e);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnENTER = new DraroTix.Controls.Buttons.CTA_MainButton();
            this.textBoxMessage = new MultilineLabel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.buttonESC = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnENTER
            // 
            this.btnENTER.Enabled = true;
            this.btnENTER.LabelText = "GOT IT";
            this.btnENTER.Location = new System.Drawing.Point(355, 183);
            this.btnENTER.Margin = new System.Windows.Forms.Padding(4);
            this.btnENTER.Name = "btnENTER";
            this.btnENTER.Size = new System.Drawing.Size(88, 44);
            this.btnENTER.TabIndex = 11;
            this.btnENTER.Click += new System.EventHandler(this.btnENTER_Click);
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.BackColor = System.Drawing.Color.White;
            this.textBoxMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(24)))), ((int)(((byte)(51)))));
            this.textBoxMessage.Location = new System.Drawing.Point(50, 96);
            this.textBoxMessage.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxMessage.Multiline = true;
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.NextControl = null;
            this.textBoxMessage.ReadOnly = true;
            this.textBoxMessage.Size = new System.Drawing.Size(355, 69);
            this.textBoxMessage.TabIndex = 10;
            this.textBoxMessage.TabStop = false;
            this.textBoxMessage.Text = "We just sent you an email with a link to setup your new password.";
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(24)))), ((int)(((byte)(51)))));
            this.labelTitle.Location = new System.Drawing.Point(45, 47);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(210, 29);
            this.labelTitle.TabIndex = 9;
            this.labelTitle.Text = "Check your email";
            // 
            // buttonESC
            // 
            this.buttonESC.BackColor = System.Drawing.Color.Transparent;
            this.buttonESC.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonESC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonESC.ForeColor = System.Drawing.Color.Transparent;
            this.buttonESC.Location = new System.Drawing.Point(371, 293);
            this.buttonESC.Margin = new System.Windows.Forms.Padding(4);
            this.buttonESC.Name = "buttonESC";
            this.buttonESC.Size = new System.Drawing.Size(13, 12);
            this.buttonESC.TabIndex = 12;
            this.buttonESC.TabStop = false;
            this.buttonESC.UseVisualStyleBackColor = false;
            this.buttonESC.Click += new System.EventHandler(this.buttonESC_Click);
            // 
            // CheckEmailForm
            // 
            this.AutoScaleDimensions = Utils.GetAutoScaleDimensions(this.CreateGraphics());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonESC;
            this.ClientSize = new System.Drawing.Size(493, 277);
            this.Controls.Add(this.btnENTER);
            this.Controls.Add(this.textBoxMessage);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.buttonESC);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "CheckEmailForm";
            this.Text = "CheckEmail";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DraroTix.Controls.Buttons.CTA_MainButton btnENTER;
        private MultilineLabel textBoxMessage;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Button buttonESC;
    }
}
