/*
 * Shows a two-choice confirmation dialog whose title, title font and button labels callers set
 * through write-only properties before showing it. The second button closes the form with
 * DialogResult.OK. The first button and the Escape key close it with DialogResult.Cancel. Escape
 * works because the hidden buttonESC is the form's CancelButton, and its click handler forwards to
 * the cancel handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DraroTix.Controls;

namespace DraroTix.MessageBoxes
{
    public class CancelRetryForm : ShadowMessageForm
    {
        private System.ComponentModel.IContainer components = null;

        public CancelRetryForm()
        {
            this.InitializeComponent();

            // Runs after InitializeComponent, so this Roboto bold font replaces the designer's
            // font. A later CaptionFont assignment replaces it again.
            this.labelTitle.Font = new Font(CustomFonts.GetFontFamily(CustomFonts.CustomFontFamily.Roboto_Regular), 24.0f, FontStyle.Bold, GraphicsUnit.Pixel);

        }

        public string Caption
        {
            set
            {
                this.labelTitle.Text = value;
            }
        }

        public string FirstButtonText
        {
            set
            {
                this.btnCANCEL.LabelText = value;
            }
        }

        public string SecondButtonText
        {
            set
            {
                this.btnDELETE.LabelText = value;
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // Re-enables the second button on every paint, so disabling it elsewhere lasts only
            // until the next repaint.
            this.btnDELETE.Enabled = true;
        }

        public System.Drawing.Font CaptionFont
        {
            set
            {
                this.labelTitle.Font = value;
            }
        }
        private void btnDELETE_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCANCEL_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void buttonESC_Click(object sender, EventArgs e)
        {
            // Escape lands here through CancelButton, and the forward gives the same Cancel result
            // as the first button.
            this.btnCANCEL_Click(sender, e);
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
        private DraroTix.Controls.Buttons.CTA_SecondaryButton btnCANCEL;
        private DraroTix.Controls.Buttons.CTA_MainButton btnDELETE;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Button buttonESC;

        private void InitializeComponent()
        {
            this.btnCANCEL = new DraroTix.Controls.Buttons.CTA_SecondaryButton();
            this.btnDELETE = new DraroTix.Controls.Buttons.CTA_MainButton();
            this.labelTitle = new System.Windows.Forms.Label();
            this.buttonESC = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnCANCEL
            // 
            this.btnCANCEL.Enabled = true;
            this.btnCANCEL.LabelText = "Cancel";
            this.btnCANCEL.Location = new System.Drawing.Point(165, 121);
            this.btnCANCEL.Margin = new System.Windows.Forms.Padding(4);
            this.btnCANCEL.Name = "btnCANCEL";
            this.btnCANCEL.Size = new System.Drawing.Size(130, 44);
            this.btnCANCEL.TabIndex = 12;
            this.btnCANCEL.Click += new System.EventHandler(this.btnCANCEL_Click);
            // 
            // btnDELETE
            // 
            this.btnDELETE.Enabled = true;
            this.btnDELETE.LabelText = "Delete";
            this.btnDELETE.Location = new System.Drawing.Point(305, 121);
            this.btnDELETE.Name = "btnDELETE";
            this.btnDELETE.Size = new System.Drawing.Size(140, 44);
            this.btnDELETE.TabIndex = 11;
            this.btnDELETE.Click += new System.EventHandler(this.btnDELETE_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(83)))), ((int)(((byte)(80)))));
            this.labelTitle.Location = new System.Drawing.Point(42, 48);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(156, 29);
            this.labelTitle.TabIndex = 10;
            this.labelTitle.Text = "Delete user?";
            // 
            // buttonESC
            // 
            this.buttonESC.BackColor = System.Drawing.Color.Transparent;
            this.buttonESC.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonESC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonESC.ForeColor = System.Drawing.Color.Transparent;
            this.buttonESC.Location = new System.Drawing.Point(356, 134);
            this.buttonESC.Margin = new System.Windows.Forms.Padding(4);
            this.buttonESC.Name = "buttonESC";
            this.buttonESC.Size = new System.Drawing.Size(13, 12);
            this.buttonESC.TabIndex = 13;
            this.buttonESC.TabStop = false;
            this.buttonESC.UseVisualStyleBackColor = false;
            this.buttonESC.Click += new System.EventHandler(this.buttonESC_Click);
            // 
            // CancelRetryForm
            // 
            this.AutoScaleDimensions = Utils.GetAutoScaleDimensions(this.CreateGraphics());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonESC;
            this.ClientSize = new System.Drawing.Size(493, 214);
            this.Controls.Add(this.btnCANCEL);
            this.Controls.Add(this.btnDELETE);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.buttonESC);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "CancelRetryForm";
            this.Text = "ApproveDeleteUser";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
