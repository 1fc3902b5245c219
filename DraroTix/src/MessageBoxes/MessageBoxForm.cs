/*
 * A modal alert dialog on ShadowMessageForm. Callers either set the write-only properties one at a
 * time or assign a MessageBoxData, which sets the title, colour, text, drag and OK flags in one
 * step. Assigning a MessageBoxData also shows Details only when a description exists and resizes
 * the layout for multi-line text. OK and Escape close with DialogResult.OK, and a State_Connected
 * event closes the dialog with DialogResult.Ignore. Details passes the current title and the
 * stored description to a second dialog, which the main form shows.
 */
using DraroTix.Controls;
using DraroTix.Controls.Buttons;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DraroTix.MessageBoxes
{
    public class MessageBoxForm : ShadowMessageForm
    {
        /// <summary>
        /// Holds the text for the details dialog. Description and Data set it; nothing on this form
        /// displays it.
        /// </summary>
        private string errorDescription = string.Empty;

        private IContainer components = null;
        private MultilineLabel textBoxMessage;
        private CTA_MainButton btnOK;
        private Label labelTitle;
        private Button buttonESC;
        private CTA_SecondaryButton btnDetails;

        public MessageBoxForm()
        {
            InitializeComponent();

            labelTitle.Font = new Font("Segoe UI", 24, FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            textBoxMessage.Font = new Font("Segoe UI", 14, FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            btnOK.Text = "OK";
            btnDetails.Text = "Details";

            // The handler stays registered until State_Connected fires, and Hide_Message removes
            // it at that point.
            EventManager.Instance.Subscribe(GuiEvents.State_Connected, Hide_Message);
        }

        /// <summary>
        /// Sets the message body, not the window caption. It hides the inherited Text, so the
        /// designer's final assignment in InitializeComponent also writes into the message label.
        /// </summary>
        public string Text
        {
            set
            {
                textBoxMessage.Text = value;
            }
        }

        public string Caption
        {
            set
            {
                labelTitle.Text = value;
            }
        }

        public string Description
        {
            set
            {
                this.errorDescription = value;
            }
        }

        public Color CaptionColor
        {
            set
            {
                labelTitle.ForeColor = value;
            }
        }

        /// <summary>
        /// value.text must be non-null because it is split below; MessageBoxData's defaults meet
        /// this.
        /// </summary>
        public MessageBoxData Data
        {
            set
            {
                labelTitle.Text = value.caption;
                labelTitle.ForeColor = value.captionColor;
                textBoxMessage.Text = value.text;
                draggable = value.draggable;
                btnOK.Visible = value.okVisible;
                this.errorDescription = value.description;
                if (!string.IsNullOrEmpty(value.description))
                {
                    btnDetails.Visible = true;
                    btnDetails.Enabled = true;
                }
                else
                {
                    btnDetails.Visible = false;
                    btnDetails.Enabled = false;
                }

                string[] stringSeparators = new string[] { "\r\n" };
                // Only CRLF counts as a break, and blank lines are dropped, so "a\r\n\r\nb" gives
                // two lines.
                string[] lines = value.text.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);
                // A single-line message keeps the designer layout; any multi-line message replaces
                // it, even when the extra width is 0 (client area 370x310).
                if (lines.Length > 1)
                {
                    int maxLineExtraLength = 0;
                    foreach (string line in lines)
                    {
                        // Only lines of 36 to 49 characters widen the box. A 45-character line
                        // gives 10; a line of 50 or more is ignored.
                        if (line.Length < 50 && maxLineExtraLength < line.Length - 35)
                        {
                            maxLineExtraLength = line.Length - 35;
                        }
                    }

                    // With an extra width of 10: the message moves to x=21 and becomes 333 wide,
                    // OK moves to x=305, the client width becomes 413, and the form shifts 20
                    // pixels left.
                    textBoxMessage.Location = new Point((int)(35 - maxLineExtraLength * 1.4), 84);
                    textBoxMessage.Size = new Size((int)(320 + maxLineExtraLength * 1.33), 120);
                    btnOK.Location = new Point(255 + maxLineExtraLength * 5, 223);
                    this.ClientSize = new Size((int)(370 + maxLineExtraLength * 4.33), 310);
                    this.Location = new Point(this.Location.X - (maxLineExtraLength * 2), this.Location.Y);
                }
            }
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonESC_Click(object sender, EventArgs e)
        {
            // Escape reaches this through CancelButton. This handler replaces the button's Cancel
            // result with OK, so Escape reports OK as well.
            BtnOK_Click(sender, e);
        }

        private void Hide_Message(Object arg)
        {
            EventManager.Instance.UnSubscribe(GuiEvents.State_Connected, Hide_Message);
            // Ignore lets the caller tell an automatic close on connection apart from the user's
            // OK.
            DialogResult = DialogResult.Ignore;
            Close();
        }

        private void btnDetails_Click(object sender, EventArgs e)
        {
            MessageBoxDetailedData data = new MessageBoxDetailedData()
            {
                caption = this.labelTitle.Text,
                description = errorDescription
            };

            // The details dialog opens offset 10 pixels right and down from this one.
            MessageDetailedBoxForm form = new MessageDetailedBoxForm() { Location = new Point(this.Location.X + 10, this.Location.Y + 10), Data = data, OldLocation = Point.Empty };
            PrinoRixMainForm.Instance.ShowShadowDialogBox(form);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textBoxMessage = new MultilineLabel();
            this.btnOK = new CTA_MainButton();
            this.labelTitle = new Label();
            this.buttonESC = new Button();
            this.btnDetails = new CTA_SecondaryButton();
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
            this.textBoxMessage.ReadOnly = true;
            this.textBoxMessage.Size = new Size(395, 80);
            this.textBoxMessage.TabIndex = 9;
            this.textBoxMessage.TabStop = false;
            this.textBoxMessage.Text = "Text";
            // 
            // btnOK
            // 
            this.btnOK.Enabled = true;
            this.btnOK.LabelText = "OK";
            this.btnOK.Location = new Point(340, 200);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(120, 44);
            this.btnOK.TabIndex = 7;
            this.btnOK.Click += new EventHandler(this.BtnOK_Click);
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
            this.labelTitle.TabIndex = 6;
            this.labelTitle.Text = "Title";
            // 
            // buttonESC
            // 
            this.buttonESC.BackColor = Color.Transparent;
            this.buttonESC.DialogResult = DialogResult.Cancel;
            this.buttonESC.FlatStyle = FlatStyle.Flat;
            this.buttonESC.ForeColor = Color.Transparent;
            this.buttonESC.Location = new Point(345, 183);
            this.buttonESC.Margin = new Padding(4);
            this.buttonESC.Name = "buttonESC";
            this.buttonESC.Size = new Size(13, 12);
            this.buttonESC.TabIndex = 11;
            this.buttonESC.TabStop = false;
            this.buttonESC.UseVisualStyleBackColor = false;
            this.buttonESC.Click += new EventHandler(this.buttonESC_Click);
            // 
            // btnDetails
            // 
            this.btnDetails.LabelText = "Details";
            this.btnDetails.Location = new Point(190, 200);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Size = new Size(130, 46);
            this.btnDetails.TabIndex = 8;
            this.btnDetails.Visible = false;
            this.btnDetails.Enabled = false;
            this.btnDetails.Click += new EventHandler(this.btnDetails_Click);
            // 
            // MessageBoxForm
            // 
            this.AutoScaleDimensions = Utils.GetAutoScaleDimensions(this.CreateGraphics());
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonESC;
            this.ClientSize = new Size(497, 277);
            this.Controls.Add(this.btnDetails);
            this.Controls.Add(this.textBoxMessage);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.buttonESC);
            this.Margin = new Padding(5);
            this.Name = "MessageBoxForm";
            this.Text = "AlertNotification";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// The empty-string defaults keep the Data setter's Split from failing. The default dialog has
    /// a red caption, is draggable and shows OK.
    /// </summary>
    public class MessageBoxData
    {
        public string text = string.Empty;
        public string caption = string.Empty;
        public Color captionColor = CytelioColors.Red1;
        public bool draggable = true;
        public bool okVisible = true;
        public string description = string.Empty;
    }
}
