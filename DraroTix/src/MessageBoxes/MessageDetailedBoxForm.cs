/*
 * Shows an error caption and a read-only description that the user can copy to the clipboard.
 * Callers fill it through the write-only Caption, Description, CaptionColor and CaptionFontSize
 * setters, or all at once through Data. A copy changes btnCopy's tooltip to the caption plus "
 * copied", and timerClipboardToolTip puts the default tip back 2000 ms later. The constructor
 * subscribes to State_Connected, and Hide_Message removes that subscription when it closes the
 * form with Ignore.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DraroTix.Controls;
using DraroTix.Controls.Buttons;

namespace DraroTix.MessageBoxes
{
    /// <summary>
    /// Error dialog whose description can be copied. It closes with OK from OK or Escape, or with
    /// Ignore when State_Connected is published.
    /// </summary>
    public class MessageDetailedBoxForm : ShadowMessageForm
    {
        private const string defaultToolTip = "Click to copy";
        /// <summary>
        /// Serves as both the tooltip's AutoPopDelay and the revert timer's interval, so the
        /// "copied" tip reverts after the same 2000 ms.
        /// </summary>
        private const int defaultToolTipInterval = 2000;
        private System.ComponentModel.IContainer components;
        CTA_MainButton btnOK;
        private CTA_SecondaryButton btnCopy;
        private Label labelTitle;
        private Button buttonESC;
        private TextBox errorDescriptionTxt;
        System.Windows.Forms.ToolTip toolTipCopy;
        /// <summary>
        /// Created in the constructor rather than in InitializeComponent, so it is not added to
        /// components.
        /// </summary>
        private Timer timerClipboardToolTip;

        public MessageDetailedBoxForm()
        {
            InitializeComponent();
            // Replaces the designer's title font with bold Roboto at 24 px.
            CaptionFontSize = 24;
            errorDescriptionTxt.Font = new System.Drawing.Font("Segoe UI", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // The dialog dismisses itself once a connection is established. Hide_Message removes
            // this subscription.
            EventManager.Instance.Subscribe(GuiEvents.State_Connected, Hide_Message);

            toolTipCopy.AutoPopDelay = defaultToolTipInterval;
            // After one tip hides, the next one waits 1000 ms before it appears.
            toolTipCopy.ReshowDelay = 1000;

            toolTipCopy.SetToolTip(btnCopy, defaultToolTip);
            timerClipboardToolTip = new Timer();
            timerClipboardToolTip.Interval = defaultToolTipInterval;
            timerClipboardToolTip.Tick += clipboardCopy_Tick;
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
                errorDescriptionTxt.Text = value;
            }
        }

        public Color CaptionColor
        {
            set
            {
                this.labelTitle.ForeColor = value;
            }
        }

        /// <summary>
        /// Each set builds a new bold Font from the Roboto_Regular family in pixel units, so a
        /// value of 24 gives 24 px text.
        /// </summary>
        public int CaptionFontSize
        {
            set
            {
                labelTitle.Font = new System.Drawing.Font(CustomFonts.GetFontFamily(CustomFonts.CustomFontFamily.Roboto_Regular), (float)value, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// value must not be null, because its fields are read directly. Setting Data also turns
        /// dragging off.
        /// </summary>
        public MessageBoxDetailedData Data
        {
            set
            {
                labelTitle.Text = value.caption;
                labelTitle.ForeColor = value.captionColor;
                draggable = false;
                // btnCopy and btnOK share okVisible, so hiding OK hides Copy too.
                btnCopy.Visible = btnOK.Visible = value.okVisible;
                errorDescriptionTxt.Text = value.description;
            }
        }

        /// <summary>
        /// This handler does not stop the timer, so it keeps firing every 2000 ms and reapplies the
        /// default tip until BtnOK_Click or Hide_Message stops it.
        /// </summary>
        private void clipboardCopy_Tick(object sender, System.EventArgs e)
        {
            toolTipCopy.SetToolTip(btnCopy, defaultToolTip);
        }

        private void BtnCopy_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText throws on an empty string, so an empty description copies nothing
            // and leaves the tooltip unchanged.
            if (!string.IsNullOrEmpty(errorDescriptionTxt.Text))
            {
                // Stopping and then starting the timer restarts the 2000 ms countdown. Each copy
                // shows the "copied" tip for the full interval before it reverts.
                timerClipboardToolTip.Stop();
                Clipboard.SetText(errorDescriptionTxt.Text);
                // The tip names the caption, not the text that was copied: a caption of "Error"
                // shows "Error copied".
                toolTipCopy.SetToolTip(btnCopy, labelTitle.Text + " copied");
                timerClipboardToolTip.Start();
            }
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Stopping the timer here means no Tick runs against a closing form.
            timerClipboardToolTip.Stop();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Escape ends like OK. The Click handler runs after the button's Cancel result is applied
        /// and replaces it with OK.
        /// </summary>
        private void buttonESC_Click(object sender, EventArgs e)
        {
            BtnOK_Click(sender, e);
        }

        private void Hide_Message(object arg)
        {
            // The timer is stopped first so that no tooltip reset fires after the form closes.
            timerClipboardToolTip.Stop();
            EventManager.Instance.UnSubscribe(GuiEvents.State_Connected, Hide_Message);
            // Ignore lets the caller tell an automatic close from the user pressing OK.
            this.DialogResult = System.Windows.Forms.DialogResult.Ignore;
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

        private void InitializeComponent()
        {
            this.btnOK = new DraroTix.Controls.Buttons.CTA_MainButton();
            this.btnCopy = new DraroTix.Controls.Buttons.CTA_SecondaryButton();
            this.labelTitle = new System.Windows.Forms.Label();
            this.buttonESC = new System.Windows.Forms.Button();
            this.errorDescriptionTxt = new System.Windows.Forms.TextBox();
            this.toolTipCopy = new System.Windows.Forms.ToolTip();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Enabled = true;
            this.btnOK.LabelText = "OK";
            this.btnOK.Location = new System.Drawing.Point(255, 210);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 35);
            this.btnOK.TabIndex = 7;
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Enabled = true;
            this.btnCopy.LabelText = "Copy";
            this.btnCopy.Location = new System.Drawing.Point(160, 210);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(85, 35);
            this.btnCopy.TabIndex = 8;
            this.btnCopy.Click += new System.EventHandler(this.BtnCopy_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(83)))), ((int)(((byte)(80)))));
            this.labelTitle.Location = new System.Drawing.Point(33, 38);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(61, 29);
            this.labelTitle.TabIndex = 6;
            this.labelTitle.Text = "Title";
            // 
            // buttonESC
            // 
            this.buttonESC.BackColor = System.Drawing.Color.Transparent;
            this.buttonESC.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonESC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonESC.ForeColor = System.Drawing.Color.Transparent;
            this.buttonESC.Location = new System.Drawing.Point(270, 220);
            this.buttonESC.Name = "buttonESC";
            this.buttonESC.Size = new System.Drawing.Size(10, 10);
            this.buttonESC.TabIndex = 11;
            this.buttonESC.TabStop = false;
            this.buttonESC.UseVisualStyleBackColor = false;
            this.buttonESC.Click += new System.EventHandler(this.buttonESC_Click);
            // 
            // errorDescriptionTxt
            // 
            this.errorDescriptionTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.errorDescriptionTxt.Location = new System.Drawing.Point(38, 69);
            this.errorDescriptionTxt.Margin = new System.Windows.Forms.Padding(2);
            this.errorDescriptionTxt.Multiline = true;
            this.errorDescriptionTxt.Name = "errorDescriptionTxt";
            this.errorDescriptionTxt.ReadOnly = true;
            this.errorDescriptionTxt.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.errorDescriptionTxt.Size = new System.Drawing.Size(301, 130);
            this.errorDescriptionTxt.TabIndex = 12;
            this.errorDescriptionTxt.TabStop = false;
            // 
            // MessageDetailedBoxForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonESC;
            this.ClientSize = new System.Drawing.Size(373, 261);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.buttonESC);
            this.Controls.Add(this.errorDescriptionTxt);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "MessageDetailedBoxForm";
            this.Text = "AlertNotification";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

    /// <summary>
    /// Bundles the values that the Data setter applies in a single step. By default the caption and
    /// description are empty, the caption color is Red1 and OK is shown.
    /// </summary>
    public class MessageBoxDetailedData
    {
        public string caption = string.Empty;
        public Color captionColor = CytelioColors.Red1;
        public bool draggable = true;
        public bool okVisible = true;
        public string description = string.Empty;
    }
}
