/*
 * Builds a warning dialog that asks whether to delete credential files and hands the answer back
 * through DialogResult. DELETE closes with OK, while NO THANKS and Esc close with Cancel. The
 * constructor lays out the controls first and then swaps in its own fonts, and the caller reads
 * the result once the form has closed.
 */
using DraroTix.Controls;
using DraroTix.Controls.Buttons;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DraroTix.MessageBoxes
{
    /// <summary>
    /// Credential-file warning. OK means delete the files, Cancel means keep them.
    /// </summary>
    public class AlertNotificationForm : ShadowMessageForm
    {
        private IContainer components = null;
        private MultilineLabel textBoxMessage;
        private CTA_SecondaryButton btnNO_THANKS;
        private CTA_MainButton btnDELETE;
        private Label labelTitle;
        private Button buttonESC;

        public AlertNotificationForm()
        {
            InitializeComponent();

            // This runs after InitializeComponent so these pixel-sized fonts replace the
            // designer's Microsoft Sans Serif title font. Reversing the order would lose them.
            labelTitle.Font = new Font(CustomFonts.GetFontFamily(CustomFonts.CustomFontFamily.Roboto_Regular), 24, FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            textBoxMessage.Font = new Font(CustomFonts.GetFontFamily(CustomFonts.CustomFontFamily.Roboto_Regular), 14, FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            btnDELETE.Text = "DELETE";
            btnNO_THANKS.Text = "NO THANKS";
        }

        /// <summary>
        /// DELETE is re-enabled on every paint, so any disabled state lasts only until the next
        /// repaint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            btnDELETE.Enabled = true;
        }

        private void BtnDELETE_Click(object sender, EventArgs e)
        {
            // The caller reads this value after the form closes, and this handler is the only
            // place that sets OK.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void BtnNO_THANKS_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void buttonESC_Click(object sender, EventArgs e)
        {
            // Esc, through CancelButton, gives the same Cancel result as NO THANKS.
            BtnNO_THANKS_Click(sender, e);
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
        /// buttonESC is a 13x12 transparent button that skips tab order and serves as the
        /// CancelButton, so pressing Esc raises its click.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxMessage = new MultilineLabel();
            this.btnNO_THANKS = new CTA_SecondaryButton();
            this.btnDELETE = new CTA_MainButton();
            this.labelTitle = new Label();
            this.buttonESC = new Button();
            this.SuspendLayout();
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.BackColor = Color.White;
            this.textBoxMessage.BorderStyle = BorderStyle.None;
            this.textBoxMessage.Location = new Point(47, 94);
            this.textBoxMessage.Margin = new Padding(4);
            this.textBoxMessage.Multiline = true;
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.NextControl = null;
            this.textBoxMessage.ReadOnly = true;
            this.textBoxMessage.Size = new Size(377, 55);
            this.textBoxMessage.TabIndex = 9;
            this.textBoxMessage.TabStop = false;
            this.textBoxMessage.Text = "We strongly recommend deleting your credential files after use.";
            // 
            // btnNO_THANKS
            // 
            this.btnNO_THANKS.Enabled = true;
            this.btnNO_THANKS.LabelText = "NO THANKS";
            this.btnNO_THANKS.Location = new Point(140, 183);
            this.btnNO_THANKS.Name = "btnNO_THANKS";
            this.btnNO_THANKS.Size = new Size(164, 44);
            this.btnNO_THANKS.TabIndex = 8;
            this.btnNO_THANKS.Click += new EventHandler(this.BtnNO_THANKS_Click);
            // 
            // btnDELETE
            // 
            this.btnDELETE.Enabled = true;
            this.btnDELETE.LabelText = "DELETE";
            this.btnDELETE.Location = new Point(320, 183);
            this.btnDELETE.Name = "btnDELETE";
            this.btnDELETE.Size = new Size(140, 44);
            this.btnDELETE.TabIndex = 7;
            this.btnDELETE.Click += new EventHandler(this.BtnDELETE_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new Font("Microsoft Sans Serif", 24F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.labelTitle.ForeColor = Color.FromArgb(239, 83, 80);
            this.labelTitle.Location = new Point(42, 48);
            this.labelTitle.Margin = new Padding(4, 0, 4, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(151, 29);
            this.labelTitle.TabIndex = 6;
            this.labelTitle.Text = "Please Note";
            // 
            // buttonESC
            // 
            this.buttonESC.BackColor = Color.Transparent;
            this.buttonESC.DialogResult = DialogResult.Cancel;
            this.buttonESC.FlatStyle = FlatStyle.Flat;
            this.buttonESC.ForeColor = Color.Transparent;
            this.buttonESC.Location = new Point(356, 196);
            this.buttonESC.Margin = new Padding(4);
            this.buttonESC.Name = "buttonESC";
            this.buttonESC.Size = new Size(13, 12);
            this.buttonESC.TabIndex = 11;
            this.buttonESC.TabStop = false;
            this.buttonESC.UseVisualStyleBackColor = false;
            this.buttonESC.Click += new EventHandler(this.buttonESC_Click);
            // 
            // AlertNotificationForm
            // 
            this.AutoScaleDimensions = Utils.GetAutoScaleDimensions(this.CreateGraphics());
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonESC;
            this.ClientSize = new Size(493, 277);
            this.Controls.Add(this.textBoxMessage);
            this.Controls.Add(this.btnNO_THANKS);
            this.Controls.Add(this.btnDELETE);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.buttonESC);
            this.Margin = new Padding(5);
            this.Name = "AlertNotificationForm";
            this.Text = "AlertNotification";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
