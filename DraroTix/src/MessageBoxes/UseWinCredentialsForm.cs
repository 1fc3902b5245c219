/*
 * Presents a small sign-in choice dialog and reports the user's pick through DialogResult. The
 * constructor builds the controls in InitializeComponent, then replaces the title and message
 * fonts with CustomFonts Roboto sized in pixels (20 bold and 15 regular). Callers can set Details
 * to change the message text before showing the form. Each button handler sets a result and then
 * closes, and the close button shares the Esc handler.
 */
using DraroTix.Model;
using DraroTix.Controls;
using DraroTix.Controls.Buttons;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraroTix.MessageBoxes
{
    /// <summary>
    /// Dialog result tells the caller the choice: Yes means Continue with the Windows user, No
    /// means select a different user, Cancel comes from Esc or the close button.
    /// </summary>
    internal class UseWinCredentialsForm : ShadowMessageForm
    {
        private System.ComponentModel.IContainer components;
        private Label labelTitle;
        private MultilineLabel textBoxMessage;
        private CTA_MainButton btnUseWin;
        private MyButton btnUseOther;
        private Button btnESC;
        private CloseButtonBig closeButton;

        public UseWinCredentialsForm()
            : base()
        {
            InitializeComponent();

            // Runs after InitializeComponent because the designer assigns its own fonts there;
            // moving this earlier would let those fonts win.
            labelTitle.Font = new Font(CustomFonts.GetFontFamily(CustomFonts.CustomFontFamily.Roboto_Regular), 20, FontStyle.Bold, GraphicsUnit.Pixel);
            textBoxMessage.Font = new Font(CustomFonts.GetFontFamily(CustomFonts.CustomFontFamily.Roboto_Regular), 15, FontStyle.Regular, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Reads and writes the read-only message box directly, so assigning it replaces the
        /// designer default text.
        /// </summary>
        public string Details
        {
            get { return this.textBoxMessage.Text; }
            set { this.textBoxMessage.Text = value; }
        }

        private void btnUseOther_Click(object sender, EventArgs e)
        {
            // The result is assigned before Close so that a caller reading DialogResult after the
            // form closes sees No.
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        /// <summary>
        /// Esc reaches this through the hidden 10x10 btnESC, which is registered as CancelButton.
        /// </summary>
        private void btnESC_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnUseWin_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Yes;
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
        /// Tab order puts btnUseOther (5) ahead of btnUseWin (6), so Tab focuses "Select a
        /// different user" before "Continue". btnESC and the message box have TabStop off.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTitle = new Label();
            this.btnUseWin = new CTA_MainButton();
            this.btnUseOther = new MyButton();
            this.btnESC = new Button();
            this.textBoxMessage = new MultilineLabel();
            this.closeButton = new CloseButtonBig();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new Font("Segoe UI", 24F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.labelTitle.ForeColor = Color.Black;
            this.labelTitle.Location = new Point(20, 20);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(174, 29);
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = "Sign in options";
            // 
            // btnUseWin
            // 
            this.btnUseWin.BackColor = Color.FromArgb(21, 136, 100);
            this.btnUseWin.ButtonFont = new Font("Segoe UI", 13F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.btnUseWin.ButtonFontHover = new Font("Segoe UI", 13F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.btnUseWin.ButtonForeColor = Color.White;
            this.btnUseWin.ButtonMouseOverForeColor = Color.White;
            this.btnUseWin.Font = new Font("Segoe UI", 13F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.btnUseWin.ForeColor = Color.White;
            this.btnUseWin.LabelText = "Continue";
            this.btnUseWin.Location = new Point(24, 142);
            this.btnUseWin.Name = "btnUseWin";
            this.btnUseWin.Size = new Size(115, 36);
            this.btnUseWin.TabIndex = 6;
            this.btnUseWin.Click += new EventHandler(this.btnUseWin_Click);
            // 
            // btnUseOther
            // 
            this.btnUseOther.BackColor = Color.White;
            this.btnUseOther.ButtonBackColor = this.btnUseOther.BackColor;
            this.btnUseOther.ButtonFont = new Font("Segoe UI", 13F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.btnUseOther.ButtonFontHover = new Font("Segoe UI", 13F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.btnUseOther.ButtonForeColor = Color.FromArgb(21, 136, 100);
            this.btnUseOther.ButtonMouseOverBackColor = Color.Empty;
            this.btnUseOther.ButtonMouseOverForeColor = Color.FromArgb(56, 154, 123);
            this.btnUseOther.Font = new Font("Segoe UI", 13F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.btnUseOther.ForeColor = Color.FromArgb(21, 136, 100);
            this.btnUseOther.LabelText = "Select a different user";
            this.btnUseOther.Location = new Point(181, 142);
            this.btnUseOther.Name = "btnUseOther";
            this.btnUseOther.Size = new Size(158, 36);
            this.btnUseOther.TabIndex = 5;
            this.btnUseOther.Click += new EventHandler(this.btnUseOther_Click);
            // 
            // btnESC
            // 
            this.btnESC.BackColor = Color.Transparent;
            this.btnESC.DialogResult = DialogResult.Cancel;
            this.btnESC.FlatStyle = FlatStyle.Flat;
            this.btnESC.ForeColor = Color.Transparent;
            this.btnESC.Location = new Point(282, 266);
            this.btnESC.Name = "btnESC";
            this.btnESC.Size = new Size(10, 10);
            this.btnESC.TabIndex = 7;
            this.btnESC.TabStop = false;
            this.btnESC.UseVisualStyleBackColor = false;
            this.btnESC.Click += new EventHandler(this.btnESC_Click);
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.BackColor = Color.White;
            this.textBoxMessage.BorderStyle = BorderStyle.None;
            this.textBoxMessage.Location = new Point(22, 60);
            this.textBoxMessage.Margin = new Padding(4);
            this.textBoxMessage.Multiline = true;
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.NextControl = null;
            this.textBoxMessage.ReadOnly = true;
            this.textBoxMessage.Selectable = false;
            this.textBoxMessage.Size = new Size(307, 50);
            this.textBoxMessage.TabIndex = 11;
            this.textBoxMessage.TabStop = false;
            this.textBoxMessage.Text = "Sign in to 'x' with my Windows user";
            // 
            // closeButton
            // 
            this.closeButton.Location = new Point(339, 12);
            this.closeButton.Name = "closeButton";
            this.closeButton.TabIndex = 12;
            this.closeButton.Text = "";
            this.closeButton.Click += new EventHandler(this.btnESC_Click);
            // 
            // UseWinCredentialsForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnESC;
            this.ClientSize = new Size(375, 190);
            this.ControlBox = false;
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.textBoxMessage);
            this.Controls.Add(this.btnUseOther);
            this.Controls.Add(this.btnUseWin);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.btnESC);
            this.Margin = new Padding(2);
            this.Name = "UseWinCredentialsForm";
            this.Text = "UseWinCredentialsForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// A UButton whose constructor turns its border off, used for the secondary "Select a
        /// different user" button.
        /// </summary>
        private class MyButton : UButton
        {
            public MyButton() : base()
            {
                HasBorder = false;
            }
            /// <summary>
            /// Re-declared with new and forwarding to the base, so the designer code above can
            /// assign these on MyButton.
            /// </summary>
            public new Color ButtonBackColor
            {
                get { return base.ButtonBackColor; }
                set { base.ButtonBackColor = value; }
            }
            public new Color ButtonMouseOverBackColor
            {
                get { return base.ButtonMouseOverBackColor; }
                set { base.ButtonMouseOverBackColor = value; }
            }
        }
    }
}
