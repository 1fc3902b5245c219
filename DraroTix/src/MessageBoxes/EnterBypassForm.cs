/*
 * Shows a modal prompt before a disconnect that collects either a numeric admin PIN or a free-text
 * reason, and hands it back through DialogResult plus PinCode or UserReasonText. The caller sets
 * BypassType to pick the mode; until then the input box keeps the PIN placeholder from
 * InitializeComponent. Each edit runs userInputTextbox_TextChanged, which validates the text and
 * switches the Disconnect button on or off. Clicking Disconnect or pressing Enter reaches
 * btnENTER_Click, which checks that enabled state again before it stores the value and closes.
 * Every cancel route goes through btnCANCEL_Click, which resets PinCode.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Windows;
using Message = System.Windows.Forms.Message;
using DraroTix.Properties;
using DraroTix.Controls;
using DraroTix.Model;

namespace DraroTix.MessageBoxes
{
    /// <summary>
    /// Asks for a PIN or a reason before disconnecting. On OK the caller reads PinCode or
    /// UserReasonText, depending on BypassType; Cancel leaves PinCode at 1000000.
    /// </summary>
    public class EnterBypassForm : ShadowMessageForm
    {
        /// <summary>
        /// One limit for both modes: it is the input box MaxLength and the denominator of the
        /// "(n/120)" counter, so a PIN is also capped at 120 characters.
        /// </summary>
        const int maxChars = 120;
        private BypassType _bypassType;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Only a successful OK in PIN mode overwrites this; reason mode never touches it.
        /// </summary>
        public uint PinCode { get; set; } = (uint)Constants.NoMfaPinCode; // Value impossible for a pin-code
        public string UserReasonText { get; set; } = string.Empty;

        /// <summary>
        /// Write-only; it fills the read-only message area above the input box.
        /// </summary>
        public string Message
        {
            set { textBoxMessage.Text = value; }
        }

        public BypassType BypassType
        {
            get
            {
                return _bypassType;
            }

            set
            {
                _bypassType = value;
                // Reason mode shows a counter capped at maxChars, which is also the textbox
                // MaxLength; PIN mode hides the counter.
                if (value == BypassType.RequiresUserReason)
                {
                    userInputTextbox.PlaceholderText = Resources.reason_placeholder;
                    labelLeftChars.Visible = true;
                    labelLeftChars.Text = string.Format("(0/{0})", maxChars);
                }
                else
                {
                    labelLeftChars.Visible = false;
                    userInputTextbox.PlaceholderText = Resources.pincode_placeholder;
                }
                textBoxMessage.NextControl = userInputTextbox;
            }
        }

        /// <summary>
        /// Below two hours the text is in minutes, otherwise in hours: 5400 s (90 min) gives
        /// minutes, 7200 s (120 min) gives hours.
        /// </summary>
        static string BypassIntervalToMinutesHours(TimeSpan interval)
        {
            // The cut-off is strict, so exactly 120 minutes is already shown as 2 hours.
            if (interval.TotalMinutes < 2 * 60) {
                return Utils.FormatNumberAsMinutes(interval.TotalMinutes);
            } else {
                return Utils.FormatNumberAsHours(interval.TotalHours);
            }
        }

        public EnterBypassForm()
        {
            this.InitializeComponent();

            // Gives the input box focus, so typing can start without a click.
            this.userInputTextbox.Select();

            // These replace the designer fonts; the title, for instance, goes from Microsoft Sans
            // Serif Regular to Segoe UI Bold.
            this.labelTitle.Font = new Font("Segoe UI", 24.0f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.textBoxMessage.Font = new Font("Segoe UI", 14.0f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.labelRemainingBypassTime.Font = new Font("Segoe UI", 14.0f, FontStyle.Regular, GraphicsUnit.Pixel);
            // This event passes the current text as a string, and the handler validates it on
            // every change.
            this.userInputTextbox.TextChanged += userInputTextbox_TextChanged;
            this.btnENTER.Text = Resources.disconnect;
            this.btnCANCEL.Text = Resources.cancel;

            this.textBoxMessage.NextControl = userInputTextbox;

            // Worked out once when the form is built; BypassDurationSec is in seconds.
            string waitPeriod = BypassIntervalToMinutesHours(TimeSpan.FromSeconds(AccountsManager.Instance.BypassDurationSec));
			this.labelRemainingBypassTime.Text = $"{Resources.bypass_reconnect_in} {waitPeriod}.";
        }

        /// <summary>
        /// Enables Disconnect only for a positive whole number in PIN mode, or for any
        /// non-placeholder text in reason mode. Every other path ends by disabling it.
        /// </summary>
        private void userInputTextbox_TextChanged(object sender, string text)
        {
            // Empty text skips every branch and reaches the final disable line.
            if (text.Length > 0)
            {
                if (_bypassType == BypassType.RequiresAdminCode)
                {
                    try
                    {
                        // Values above uint's range and signed input such as "-5" throw here and
                        // go to the trimming path; "-5" is trimmed to "5".
                        UInt32 val = Convert.ToUInt32(text);
                        // "0" parses but is not positive, so it falls through to the disable line
                        // at the end.
                        if (val > 0)
                        {
                            btnENTER.Enabled = true;
                            return;
                        }
                    }
                    catch
                    {
                        // Text equal to the placeholder counts as empty.
                        if (text.Equals(Resources.pincode_placeholder))
                        {
                            btnENTER.Enabled = false;
                            labelLeftChars.Text = string.Format("({0}/{1})", 0, maxChars);
                        }
                        else
                        {
                            // Filter out characters that are not numbers from the beginning and end of the string
                            int i = 0;
                            // Example: for "a12b", j stops at index 2, giving "a12"; then i stops
                            // at 1, giving "12".
                            int j = text.Length - 1;
                            // The j > 0 guard keeps the index in range, so index 0 is never passed
                            // over even when it is not a digit.
                            while (!char.IsDigit(text, j) && j > 0)
                            {
                                j--;
                            }
                            // No digit remains, so the box is cleared.
                            if (j == 0 && !char.IsDigit(text, 0))
                            {
                                text = string.Empty;
                            }
                            else
                            {
                                text = text.Substring(0, j + 1);
                                // This loop must end: after the Substring, text[j] is a digit, so
                                // i stops at j at the latest.
                                while (!char.IsDigit(text, i))
                                {
                                    i++;
                                }
                                if (i > 0)
                                {
                                    text = text.Substring(i);

                                }

                            }
                            ((PlaceholderTextBox)sender).Text = text;
                        }
                        return;
                    }
                }
                else
                {
                    // Reason mode accepts any characters, so only the placeholder text and the
                    // empty case disable the button.
                    if (text.Equals(Resources.reason_placeholder))
                    {
                        btnENTER.Enabled = false;
                        labelLeftChars.Text = string.Format("({0}/{1})", 0, maxChars);
                    }
                    else
                    {
                        labelLeftChars.Text = string.Format("({0}/{1})", text.Length, maxChars);
                        btnENTER.Enabled = true;
                        return;
                    }
                }
            }
            btnENTER.Enabled = false;
        }

        private void btnENTER_Click(object sender, EventArgs e)
        {
            // EnterPressed is wired here too and fires whatever the button state, so this guard
            // keeps Enter from submitting invalid input.
            if (!btnENTER.Enabled) return;

            if (_bypassType == BypassType.RequiresAdminCode)
            {
                try
                {
                    // Parses the box again instead of relying on the enabled state, so the PIN
                    // stored is the one in the box at submit time.
                    PinCode = Convert.ToUInt32(userInputTextbox.Text);
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                catch (Exception ex)
                {
                    // A failed parse keeps the dialog open, clears the box and returns focus for
                    // another try.
                    Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, MethodInfo.GetCurrentMethod().Name + ":" + ex.Message);
                    userInputTextbox.Text = string.Empty;
                    userInputTextbox.Select();
                }
            }
            else
            {
                // Takes the text as typed; MaxLength is the only bound on its length.
                UserReasonText = userInputTextbox.Text;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btnCANCEL_Click(object sender, EventArgs e)
        {
            // Resets to the out-of-range value, so a cancelled dialog never hands back a PIN.
            PinCode = (uint)Constants.NoMfaPinCode;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void buttonESC_Click(object sender, EventArgs e)
        {
            // buttonESC is the form's CancelButton, so the Escape key lands here and gets the same
            // PinCode reset as the Cancel button.
            this.btnCANCEL_Click(sender, e);
        }

        /// <summary>
        /// Disposes the designer container when one exists; the controls themselves are released by
        /// base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds and lays out every control. It also wires Enter and Escape in the input box to
        /// the Disconnect and Cancel handlers, starts Disconnect disabled, and sets the input
        /// MaxLength to maxChars. The message and reconnect texts set here are replaced later by
        /// the Message setter and by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnterBypassForm));
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelRemainingBypassTime = new MultilineLabel();
            this.labelLeftChars = new System.Windows.Forms.Label();
            this.userInputTextbox = new DraroTix.Controls.PlaceholderTextBox();
            this.btnENTER = new DraroTix.Controls.Buttons.CTA_MainButton();
            this.btnCANCEL = new DraroTix.Controls.Buttons.CTA_SecondaryButton();
            this.textBoxMessage = new MultilineLabel();
            this.buttonESC = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelTitle.Location = new System.Drawing.Point(47, 47);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(201, 29);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = Resources.bypass_disconnect_client;
            // 
            // labelRemainingBypassTime
            // 
            this.labelRemainingBypassTime.AutoSize = true;
            this.labelRemainingBypassTime.Location = new System.Drawing.Point(52, 190);
            this.labelRemainingBypassTime.Name = "labelRemainingBypassTime";
            this.labelRemainingBypassTime.BackColor = System.Drawing.Color.White;
            this.labelRemainingBypassTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.labelRemainingBypassTime.Margin = new System.Windows.Forms.Padding(4);
            this.labelRemainingBypassTime.Multiline = true;
            this.labelRemainingBypassTime.NextControl = null;
            this.labelRemainingBypassTime.ReadOnly = true;
            this.labelRemainingBypassTime.Size = new System.Drawing.Size(377, 55);
            this.labelRemainingBypassTime.Text = Resources.bypass_reconnect_in;
            // 
            // labelLeftChars
            // 
            this.labelLeftChars.AutoSize = true;
            this.labelLeftChars.Location = new System.Drawing.Point(52, 320);
            this.labelLeftChars.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelLeftChars.Name = "labelLeftChars";
            this.labelLeftChars.Size = new System.Drawing.Size(201, 29);
            this.labelLeftChars.TabIndex = 0;
            this.labelLeftChars.Text = "(0/0)";
            // 
            // userInputTextbox
            // 
            this.userInputTextbox.EMail = false;
            this.userInputTextbox.Location = new System.Drawing.Point(52, 235);
            this.userInputTextbox.Margin = new System.Windows.Forms.Padding(5);
            this.userInputTextbox.Name = "userInputTextbox";
            this.userInputTextbox.Password = false;
            this.userInputTextbox.PlaceholderText = Resources.pincode_placeholder;
            this.userInputTextbox.Size = new System.Drawing.Size(377, 59);
            this.userInputTextbox.TabIndex = 1;
            this.userInputTextbox.Title = "";
            this.userInputTextbox.EnterPressed += new System.EventHandler(this.btnENTER_Click);
            this.userInputTextbox.EscapePressed += new System.EventHandler(this.btnCANCEL_Click);
            this.userInputTextbox.MaxLength = maxChars;
            // 
            // btnENTER
            // 
            this.btnENTER.Enabled = false;
            this.btnENTER.LabelText = Resources.disconnect;
            this.btnENTER.Location = new System.Drawing.Point(315, 390);
            this.btnENTER.Margin = new System.Windows.Forms.Padding(4);
            this.btnENTER.Name = "btnENTER";
            this.btnENTER.Size = new System.Drawing.Size(140, 44);
            this.btnENTER.TabIndex = 2;
            this.btnENTER.Click += new System.EventHandler(this.btnENTER_Click);
            // 
            // btnCANCEL
            // 
            this.btnCANCEL.Enabled = true;
            this.btnCANCEL.LabelText = Resources.cancel;
            this.btnCANCEL.Location = new System.Drawing.Point(165, 390);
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
            this.textBoxMessage.Location = new System.Drawing.Point(52, 100);
            this.textBoxMessage.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxMessage.Multiline = true;
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.NextControl = null;
            this.textBoxMessage.ReadOnly = true;
            this.textBoxMessage.Size = new System.Drawing.Size(377, 75);
            this.textBoxMessage.TabIndex = 5;
            this.textBoxMessage.TabStop = false;
            this.textBoxMessage.Text = "A verification code has been sent to xxx-xxx3654";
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
            // EnterBypassForm
            // 
            this.AutoScaleDimensions = Utils.GetAutoScaleDimensions(this.CreateGraphics());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.buttonESC;
            this.ClientSize = new System.Drawing.Size(493, 480);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxMessage);
            this.Controls.Add(this.btnCANCEL);
            this.Controls.Add(this.btnENTER);
            this.Controls.Add(this.userInputTextbox);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelRemainingBypassTime);
            this.Controls.Add(this.labelLeftChars);
            this.Controls.Add(this.buttonESC);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "EnterBypassForm";
            this.Text = "EnterBypassForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// The constructor creates all of these through InitializeComponent, so the Message and
        /// BypassType setters only work once the form has been constructed.
        /// </summary>
        private System.Windows.Forms.Label labelTitle;
        private MultilineLabel labelRemainingBypassTime;
        private System.Windows.Forms.Label labelLeftChars;
        private DraroTix.Controls.PlaceholderTextBox userInputTextbox;
        private DraroTix.Controls.Buttons.CTA_MainButton btnENTER;
        private DraroTix.Controls.Buttons.CTA_SecondaryButton btnCANCEL;
        private MultilineLabel textBoxMessage;
        private System.Windows.Forms.Button buttonESC;
    }
}
