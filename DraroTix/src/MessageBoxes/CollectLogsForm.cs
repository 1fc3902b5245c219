/*
 * A modal prompt that returns its outcome only through DialogResult, which the caller reads after
 * the form closes. The constructor builds the controls and then overrides their fonts. Each click
 * handler sets DialogResult first and calls Close after it. The hidden btnESC is what gives Escape
 * the same ending as Cancel.
 */
using DraroTix.Controls;
using System;
using System.Windows.Forms;

namespace DraroTix.MessageBoxes
{
    /// <summary>
    /// Asks whether to start recording. Only Start closes with OK; Cancel and Escape both close
    /// with Cancel.
    /// </summary>
    public class CollectLogsForm : ShadowMessageForm
    {
        private System.ComponentModel.IContainer components;
        private Label labelTitle;
        private Controls.Buttons.CTA_MainButton btnSTART;
        private Controls.Buttons.CTA_SecondaryButton btnCANCEL;
        private MultilineLabel textBoxMessage;
        private Button btnESC;

        public CollectLogsForm()
        {
            // The font assignments below overwrite controls created here, so this call must run
            // first.
            InitializeComponent();
            // These fonts are set after InitializeComponent, so these Segoe UI pixel sizes replace
            // the designer's fonts.
            labelTitle.Font = new System.Drawing.Font("Segoe UI", 24f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            textBoxMessage.Font = new System.Drawing.Font("Segoe UI", 14f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.draggable = true; //Allowing move the window around
            this.textBoxMessage.Selectable = true; //Customer can select text. Engineer can copy text if customer receive some errors and send it to us
        }

        private void btnCANCEL_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// btnESC is the form's CancelButton, so pressing Escape lands here. It is tiny,
        /// transparent and out of the tab order.
        /// </summary>
        private void btnESC_Click(object sender, EventArgs e)
        {
            // btnESC's own DialogResult is also Cancel, so this assignment repeats the value the
            // button already carries.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void btnSTART_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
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
        /// Creates every control, wires each Click handler and makes btnESC the form's
        /// CancelButton, which is how Escape reaches btnESC_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTitle = new System.Windows.Forms.Label();
            this.btnSTART = new DraroTix.Controls.Buttons.CTA_MainButton();
            this.btnCANCEL = new DraroTix.Controls.Buttons.CTA_SecondaryButton();
            this.textBoxMessage = new DraroTix.MultilineLabel();
            this.btnESC = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(83)))), ((int)(((byte)(80)))));
            this.labelTitle.Location = new System.Drawing.Point(44, 47);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(61, 29);
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = "Record Client Issues";
            // 
            // btnSTART
            // 
            this.btnSTART.Enabled = true;
            this.btnSTART.LabelText = "Start Recording";
            this.btnSTART.Location = new System.Drawing.Point(280, 260);
            this.btnSTART.Margin = new System.Windows.Forms.Padding(4);
            this.btnSTART.Name = "btnStart";
            this.btnSTART.Size = new System.Drawing.Size(180, 44);
            this.btnSTART.TabIndex = 6;
            this.btnSTART.Click += new System.EventHandler(this.btnSTART_Click);
            this.btnSTART.Visible = true;
            // 
            // btnCANCEL
            // 
            this.btnCANCEL.Enabled = true;
            this.btnCANCEL.LabelText = "Cancel";
            this.btnCANCEL.Location = new System.Drawing.Point(130, 260);
            this.btnCANCEL.Margin = new System.Windows.Forms.Padding(4);
            this.btnCANCEL.Name = "btnCANCEL";
            this.btnCANCEL.Size = new System.Drawing.Size(130, 44);
            this.btnCANCEL.TabIndex = 5;
            this.btnCANCEL.Click += new System.EventHandler(this.btnCANCEL_Click);
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.BackColor = System.Drawing.Color.White;
            this.textBoxMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxMessage.Location = new System.Drawing.Point(51, 100);
            this.textBoxMessage.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxMessage.Multiline = true;
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.NextControl = null;
            this.textBoxMessage.ReadOnly = true;
            this.textBoxMessage.Size = new System.Drawing.Size(377, 110);
            this.textBoxMessage.TabIndex = 11;
            this.textBoxMessage.Text = "After you start the recording, please repeat the steps to reproduce the issue.\r\nTr" +
    "affic capture and logs will be saved on your computer.";
            this.textBoxMessage.TabStop = false;
            // 
            // buttonESC
            // 
            this.btnESC.BackColor = System.Drawing.Color.Transparent;
            this.btnESC.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnESC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnESC.ForeColor = System.Drawing.Color.Transparent;
            this.btnESC.Location = new System.Drawing.Point(376, 327);
            this.btnESC.Margin = new System.Windows.Forms.Padding(4);
            this.btnESC.Name = "buttonESC";
            this.btnESC.Size = new System.Drawing.Size(13, 12);
            this.btnESC.TabIndex = 7;
            this.btnESC.TabStop = false;
            this.btnESC.UseVisualStyleBackColor = false;
            this.btnESC.Click += new System.EventHandler(this.btnESC_Click);
            // 
            // CollectLogsForm
            // 
            this.AutoScaleDimensions = Utils.GetAutoScaleDimensions(this.CreateGraphics());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnESC;
            this.ClientSize = new System.Drawing.Size(493, 330);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxMessage);
            this.Controls.Add(this.btnCANCEL);
            this.Controls.Add(this.btnSTART);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.btnESC);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "CollectLogsForm";
            this.Text = "CollectLogsForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
