/*
 * Shows an upgrade prompt and leaves the user's choice in UpgradeDialogAction and
 * SelectedSnoozeUntilEpochSec, with a matching DialogResult, for the caller to read after the form
 * closes. After construction, Configure reshapes the form from the request into one of two
 * layouts. The schedule layout offers snooze times in a combo box and closes itself after two
 * minutes. The countdown layout ticks once a second and approves the upgrade when it reaches zero.
 * Every exit path, whether a button, Esc, a timer or a plain close, stops both timers and maps to
 * an action; OnFormClosing corrects results from closes that skip the handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DraroTix.Controls;
using DraroTix.Model;

namespace DraroTix.MessageBoxes
{
    public class NewVersionAvailableForm : ShadowMessageForm
    {
        private const string UpgradeAvailableText = "A new version of the PrinoRix is available to install.";
        /// <summary>
        /// Two minutes: how long the schedule layout waits before choosing for the user.
        /// </summary>
        private const int SchedulePromptAutoCloseMs = 120000;

        /// <summary>
        /// Backing field for EndOfLife; the setter also toggles control visibility.
        /// </summary>
        bool _EndOfLife = false;
        ComboBox _snoozeOptionsComboBox;
        Label _upgradeAtLabel;
        Label _snoozesRemainingLabel;
        System.Windows.Forms.Timer _countdownTimer;
        System.Windows.Forms.Timer _scheduleAutoCloseTimer;
        /// <summary>
        /// Seconds still shown in the countdown text; each countdown tick lowers it by one.
        /// </summary>
        int _secondsRemaining = 0;
        NewVersionDialogRequest _request;

        public UpgradeAction UpgradeDialogAction { get; private set; }
        /// <summary>
        /// Stays 0 until a snooze option is selected, so an empty option list leaves it 0.
        /// </summary>
        public ulong SelectedSnoozeUntilEpochSec { get; private set; } = 0;

        public bool IsCountdownPrompt => _request?.IsCountdown == true;

        public enum UpgradeAction
        {
            ApproveNow = 0,
            SnoozeUntil = 1,
            ShortSnooze = 2,
            NoResponse = 3
        }

        /// <summary>
        /// Combo box item; ToString supplies the displayed text, and EpochSec is the value handed
        /// back to the caller.
        /// </summary>
        private sealed class SnoozeOption
        {
            public string Label { get; set; }
            public ulong EpochSec { get; set; }

            public override string ToString()
            {
                return Label;
            }
        }

        public NewVersionAvailableForm()
        {
            InitializeComponent();
            // Replaces the designer's regular title font with a bold one.
            labelTitle.Font = new Font("Segoe UI", 24, FontStyle.Bold, GraphicsUnit.Pixel);
            textBoxMessage.Font = new Font("Segoe UI", 14, FontStyle.Regular, GraphicsUnit.Pixel);
            textBoxMessage.NextControl = btnGetItNow;

            btnGetItLater.Visible = true;
            btnGetItNow.LabelText = "Upgrade Now";

            textBoxMessage.Text = UpgradeAvailableText;
        }

        /// <summary>
        /// A null request leaves the designer layout untouched and skips EndOfLife. A disabled
        /// snooze policy applies EndOfLife but keeps the default layout. Mandatory forces the
        /// countdown layout even when IsCountdown is false.
        /// </summary>
        public void Configure(NewVersionDialogRequest request)
        {
            _request = request;
            if (request == null)
            {
                return;
            }

            // Set before either layout, so a mandatory request hides the later button.
            // ConfigureCountdownPrompt then sets that button's visibility again from its own
            // rules.
            EndOfLife = request.Mandatory;
            if (!request.SnoozePolicyEnabled)
            {
                return;
            }

            if (request.IsCountdown || request.Mandatory)
            {
                ConfigureCountdownPrompt();
            }
            else
            {
                ConfigureSchedulePrompt();
            }
        }

        /// <summary>
        /// Creates the three snooze controls at most once, using _upgradeAtLabel as the guard. Both
        /// layout methods overwrite the initial positions given here.
        /// </summary>
        void EnsureSnoozeControls()
        {
            if (_upgradeAtLabel != null)
            {
                return;
            }

            _upgradeAtLabel = new Label
            {
                AutoSize = true,
                Font = new Font("Segoe UI", 14, FontStyle.Regular, GraphicsUnit.Pixel),
                Location = new Point(47, 180),
                Text = "Upgrade at:"
            };

            _snoozeOptionsComboBox = new ComboBox
            {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Font = new Font("Segoe UI", 14, FontStyle.Regular, GraphicsUnit.Pixel),
                Location = new Point(155, 176),
                Size = new Size(220, 28)
            };

            _snoozesRemainingLabel = new Label
            {
                AutoSize = true,
                Font = new Font("Segoe UI", 14, FontStyle.Regular, GraphicsUnit.Pixel),
                Location = new Point(47, 216)
            };

            Controls.Add(_upgradeAtLabel);
            Controls.Add(_snoozeOptionsComboBox);
            Controls.Add(_snoozesRemainingLabel);
        }

        void ConfigureSchedulePrompt()
        {
            EnsureSnoozeControls();
            _snoozesRemainingLabel.Visible = true;
            ClientSize = new Size(370, 285);

            labelTitle.Text = "PrinoRix upgrade";
            labelTitle.Location = new Point(30, 32);
            textBoxMessage.Location = new Point(30, 74);
            textBoxMessage.Size = new Size(305, 58);
            textBoxMessage.Text = "A new version of the PrinoRix is available to install.\r\nChoose when to install it.";

            _upgradeAtLabel.Location = new Point(30, 140);
            _snoozeOptionsComboBox.Location = new Point(120, 136);
            _snoozeOptionsComboBox.Size = new Size(140, 28);
            _snoozesRemainingLabel.Location = new Point(30, 175);

            // A null option list is treated as empty. Each epoch is labelled with its local hour
            // and minute.
            var options = (_request.SnoozeOptionsEpochSec ?? new List<ulong>()).Select(
                epoch => new SnoozeOption
                {
                    EpochSec = epoch,
                    Label = FormatEpochHour(epoch)
                }).ToArray();
            _snoozeOptionsComboBox.Items.Clear();
            _snoozeOptionsComboBox.Items.AddRange(options);
            // With no options, nothing is selected, SelectedSnoozeUntilEpochSec stays 0, and the
            // later button falls back to "Get it Later" below.
            if (_snoozeOptionsComboBox.Items.Count > 0)
            {
                _snoozeOptionsComboBox.SelectedIndex = 0;
                SelectedSnoozeUntilEpochSec = ((SnoozeOption)_snoozeOptionsComboBox.SelectedItem).EpochSec;
            }
            // Keeps the returned epoch and the later button's caption in step with whatever the
            // user picks. The initial selection is set directly above instead.
            _snoozeOptionsComboBox.SelectedIndexChanged += (sender, args) =>
            {
                if (_snoozeOptionsComboBox.SelectedItem is SnoozeOption option)
                {
                    SelectedSnoozeUntilEpochSec = option.EpochSec;
                    btnGetItLater.LabelText = "Upgrade at " + option.Label;
                }
            };

            uint remaining = RemainingSnoozes();
            _snoozesRemainingLabel.Text = string.Format("Snoozes remaining: {0}", remaining);
            btnGetItLater.LabelText = _snoozeOptionsComboBox.SelectedItem is SnoozeOption selected ? "Upgrade at " + selected.Label : "Get it Later";

            btnGetItLater.Location = new Point(170, 210);
            btnGetItLater.Size = new Size(160, 44);
            btnGetItNow.LabelText = "Upgrade Now";
            btnGetItNow.Location = new Point(30, 210);
            btnGetItNow.Size = new Size(130, 44);

            StartScheduleAutoCloseTimer();
        }

        void ConfigureCountdownPrompt()
        {
            EnsureSnoozeControls();
            _upgradeAtLabel.Visible = false;
            _snoozeOptionsComboBox.Visible = false;
            _snoozesRemainingLabel.Visible = false;
            ClientSize = new Size(370, 235);

            labelTitle.Text = "PrinoRix upgrade";
            labelTitle.Location = new Point(30, 32);
            textBoxMessage.Location = new Point(30, 74);
            textBoxMessage.Size = new Size(305, 74);
            // The request value is cast to int and clamped to at least 1. For example, 0 becomes
            // 1, so the first tick after one second approves the upgrade.
            _secondsRemaining = Math.Max(1, (int)_request.FinalCountdownSec);
            SetCountdownText();

            uint remaining = RemainingSnoozes();
            btnGetItNow.LabelText = "Upgrade Now";
            btnGetItNow.Location = new Point(30, 165);
            btnGetItNow.Size = new Size(135, 44);
            btnGetItLater.LabelText = "Snooze " + FormatDuration(_request.ShortSnoozeSec);
            btnGetItLater.Location = new Point(185, 165);
            btnGetItLater.Size = new Size(155, 44);
            // Snoozing is offered only when the request is not mandatory and RemainingSnoozes is
            // above zero. TabStop follows visibility so a hidden button cannot take focus.
            btnGetItLater.Visible = !_request.Mandatory && remaining != 0;
            btnGetItLater.TabStop = btnGetItLater.Visible;

            _countdownTimer = new System.Windows.Forms.Timer { Interval = 1000 };
            _countdownTimer.Tick += CountdownTimer_Tick;
            _countdownTimer.Start();
        }

        void StartScheduleAutoCloseTimer()
        {
            _scheduleAutoCloseTimer = new System.Windows.Forms.Timer { Interval = SchedulePromptAutoCloseMs };
            _scheduleAutoCloseTimer.Tick += ScheduleAutoCloseTimer_Tick;
            _scheduleAutoCloseTimer.Start();
        }

        /// <summary>
        /// Stops its own timer first, so this runs only once. The last option in the list is
        /// chosen; with no options the result becomes NoResponse and Cancel.
        /// </summary>
        void ScheduleAutoCloseTimer_Tick(object sender, EventArgs args)
        {
            StopScheduleAutoCloseTimer();
            if (SelectMaxSnoozeOption())
            {
                UpgradeDialogAction = UpgradeAction.SnoozeUntil;
                DialogResult = DialogResult.Ignore;
            }
            else
            {
                UpgradeDialogAction = UpgradeAction.NoResponse;
                DialogResult = DialogResult.Cancel;
            }

            Close();
        }

        bool SelectMaxSnoozeOption()
        {
            if (_snoozeOptionsComboBox == null || _snoozeOptionsComboBox.Items.Count == 0)
            {
                return false;
            }

            // Setting SelectedIndex also raises SelectedIndexChanged, which updates the later
            // button caption. The value is still read back here so the method's result does not
            // depend on that handler.
            _snoozeOptionsComboBox.SelectedIndex = _snoozeOptionsComboBox.Items.Count - 1;
            if (_snoozeOptionsComboBox.SelectedItem is SnoozeOption option)
            {
                SelectedSnoozeUntilEpochSec = option.EpochSec;
                return true;
            }
            return false;
        }

        void StopScheduleAutoCloseTimer()
        {
            if (_scheduleAutoCloseTimer == null)
            {
                return;
            }

            _scheduleAutoCloseTimer.Stop();
            _scheduleAutoCloseTimer.Tick -= ScheduleAutoCloseTimer_Tick;
        }

        /// <summary>
        /// With FinalCountdownSec of 10, the tenth tick brings the count to 0 and approves the
        /// upgrade with OK. Earlier ticks only refresh the text.
        /// </summary>
        void CountdownTimer_Tick(object sender, EventArgs args)
        {
            _secondsRemaining--;
            if (_secondsRemaining <= 0)
            {
                StopCountdownTimer();
                UpgradeDialogAction = UpgradeAction.ApproveNow;
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            SetCountdownText();
        }

        void StopCountdownTimer()
        {
            if (_countdownTimer == null)
            {
                return;
            }

            _countdownTimer.Stop();
            _countdownTimer.Tick -= CountdownTimer_Tick;
        }

        void SetCountdownText()
        {
            // Chooses the singular form for exactly one second.
            string remaining = _secondsRemaining == 1 ? "1 second" : string.Format("{0} seconds", _secondsRemaining);
            textBoxMessage.Text = "Client will upgrade in " + remaining + 
                ".\r\nDuring upgrade, the client will disconnect and reconnect.";
        }

        static string FormatEpochHour(ulong epochSec)
        {
            // The ulong epoch is cast to long for DateTimeOffset and shown in the machine's local
            // time.
            DateTime time = DateTimeOffset.FromUnixTimeSeconds((long)epochSec).LocalDateTime;
            return time.ToString("HH:mm", CultureInfo.CurrentCulture);
        }

        static string FormatDuration(uint seconds)
        {
            // Whole minutes are shown as minutes, otherwise as seconds. For example, 300 gives "5
            // minutes", 60 gives "1 minute", 90 gives "90 seconds", and 0 gives "0 minutes".
            if (seconds % 60 == 0)
            {
                uint minutes = seconds / 60;
                return minutes == 1 ? "1 minute" : string.Format("{0} minutes", minutes);
            }

            return seconds == 1 ? "1 second" : string.Format("{0} seconds", seconds);
        }

        /// <summary>
        /// The guard prevents unsigned wrap-around. With MaxSnoozeCount 3 and SnoozeCount 5,
        /// subtracting directly would overflow, so the method returns 0.
        /// </summary>
        uint RemainingSnoozes()
        {
            if (_request.MaxSnoozeCount <= _request.SnoozeCount)
            {
                return 0;
            }

            return _request.MaxSnoozeCount - _request.SnoozeCount;
        }

        bool CanShortSnoozeCountdown()
        {
            return _request != null && _request.IsCountdown && !_request.Mandatory && RemainingSnoozes() != 0;
        }

        /// <summary>
        /// Only sets the result; callers close the form themselves. A countdown that cannot be
        /// snoozed ends as NoResponse and Cancel.
        /// </summary>
        void DismissCountdownWithoutApproval()
        {
            if (CanShortSnoozeCountdown())
            {
                UpgradeDialogAction = UpgradeAction.ShortSnooze;
                DialogResult = DialogResult.Ignore;
            }
            else
            {
                UpgradeDialogAction = UpgradeAction.NoResponse;
                DialogResult = DialogResult.Cancel;
            }
        }

        #region User Events

        private void btnGetItNow_Click(object sender, EventArgs e)
        {
            Log.WriteLine("btnGetItNow_Clicked");
            StopScheduleAutoCloseTimer();
            StopCountdownTimer();
            UpgradeDialogAction = UpgradeAction.ApproveNow;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnGetItLater_Click(object sender, EventArgs e)
        {
            StopScheduleAutoCloseTimer();
            StopCountdownTimer();
            // A countdown request maps to ShortSnooze and any other request to SnoozeUntil. The
            // selected epoch is copied in either case, if the combo box exists.
            UpgradeDialogAction = _request != null && _request.IsCountdown ?
                UpgradeAction.ShortSnooze : UpgradeAction.SnoozeUntil;
            if (_snoozeOptionsComboBox?.SelectedItem is SnoozeOption option)
            {
                SelectedSnoozeUntilEpochSec = option.EpochSec;
            }
            DialogResult = DialogResult.Ignore;
            Close();
        }

        /// <summary>
        /// buttonESC is the form's CancelButton, so pressing Esc comes here too.
        /// </summary>
        private void buttonESC_Click(object sender, EventArgs e)
        {
            StopScheduleAutoCloseTimer();
            StopCountdownTimer();
            // Three cases: countdown or mandatory requests go through
            // DismissCountdownWithoutApproval, no request gives NoResponse, and a schedule request
            // is treated as snoozing to the current selection.
            if (_request != null && (_request.IsCountdown || _request.Mandatory))
            {
                DismissCountdownWithoutApproval();
            }
            else if (_request == null)
            {
                UpgradeDialogAction = UpgradeAction.NoResponse;
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                UpgradeDialogAction = UpgradeAction.SnoozeUntil;
                DialogResult = DialogResult.Ignore;
            }
            Close();
        }

        /// <summary>
        /// Handles closes that bypass the handlers. For countdown or mandatory requests, any result
        /// other than OK or Ignore becomes ShortSnooze or NoResponse. For a schedule request, a
        /// Cancel not already marked NoResponse becomes SnoozeUntil. This includes the case where
        /// the action is still at its default value ApproveNow.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (_request != null && (_request.IsCountdown || _request.Mandatory) &&
                DialogResult != DialogResult.OK && DialogResult != DialogResult.Ignore)
            {
                DismissCountdownWithoutApproval();
            }
            else if (_request != null && !_request.IsCountdown &&
                DialogResult == DialogResult.Cancel &&
                UpgradeDialogAction != UpgradeAction.NoResponse)
            {
                UpgradeDialogAction = UpgradeAction.SnoozeUntil;
            }

            base.OnFormClosing(e);
        }

        /// <summary>
        /// Stops and disposes both timers. Nulling them makes the later Stop calls, and any
        /// repeated close, no-ops.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            StopCountdownTimer();
            if (_countdownTimer != null)
            {
                _countdownTimer.Dispose();
                _countdownTimer = null;
            }
            StopScheduleAutoCloseTimer();
            if (_scheduleAutoCloseTimer != null)
            {
                _scheduleAutoCloseTimer.Dispose();
                _scheduleAutoCloseTimer = null;
            }
            base.OnFormClosed(e);
        }

        #endregion

        #region Events

        /// <summary>
        /// Shows the later button and snooze controls only when EndOfLife is false.
        /// </summary>
        public bool EndOfLife
        {
            get { return _EndOfLife; }
            set
            {
                _EndOfLife = value;
                btnGetItLater.Visible = !_EndOfLife;
                btnGetItLater.TabStop = !_EndOfLife;
                // The snooze controls exist only after EnsureSnoozeControls has run, so this is
                // skipped until then.
                if (_snoozeOptionsComboBox != null)
                {
                    _snoozeOptionsComboBox.Visible = !_EndOfLife;
                    _upgradeAtLabel.Visible = !_EndOfLife;
                }
            }
        }

        #endregion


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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxMessage = new DraroTix.MultilineLabel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.btnGetItLater = new DraroTix.Controls.Buttons.CTA_SecondaryButton();
            this.btnGetItNow = new DraroTix.Controls.Buttons.CTA_MainButton();
            this.buttonESC = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.BackColor = System.Drawing.Color.White;
            this.textBoxMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxMessage.Location = new System.Drawing.Point(47, 93);
            this.textBoxMessage.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxMessage.Multiline = true;
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.NextControl = null;
            this.textBoxMessage.ReadOnly = true;
            this.textBoxMessage.Size = new System.Drawing.Size(377, 82);
            this.textBoxMessage.TabIndex = 12;
            this.textBoxMessage.TabStop = false;
            this.textBoxMessage.Text = "We have a new version of PrinoRix available for you.";
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Segoe UI", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelTitle.Location = new System.Drawing.Point(42, 46);
            this.labelTitle.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(306, 29);
            this.labelTitle.TabIndex = 11;
            this.labelTitle.Text = "A new version is available";
            // 
            // btnGetItLater
            // 
            this.btnGetItLater.Enabled = true;
            this.btnGetItLater.LabelText = "Get it Later";
            this.btnGetItLater.Location = new System.Drawing.Point(106, 183);
            this.btnGetItLater.Margin = new System.Windows.Forms.Padding(4);
            this.btnGetItLater.Name = "btnGetItLater";
            this.btnGetItLater.Size = new System.Drawing.Size(175, 44);
            this.btnGetItLater.TabIndex = 13;
            this.btnGetItLater.Click += new System.EventHandler(this.btnGetItLater_Click);
            // 
            // btnGetItNow
            // 
            this.btnGetItNow.Enabled = true;
            this.btnGetItNow.LabelText = "Get it Now";
            this.btnGetItNow.Location = new System.Drawing.Point(290, 183);
            this.btnGetItNow.Margin = new System.Windows.Forms.Padding(4);
            this.btnGetItNow.Name = "btnGetItNow";
            this.btnGetItNow.Size = new System.Drawing.Size(160, 44);
            this.btnGetItNow.TabIndex = 14;
            this.btnGetItNow.Click += new System.EventHandler(this.btnGetItNow_Click);
            // 
            // buttonESC
            // 
            this.buttonESC.BackColor = System.Drawing.Color.Transparent;
            this.buttonESC.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonESC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonESC.ForeColor = System.Drawing.Color.Transparent;
            this.buttonESC.Location = new System.Drawing.Point(327, 203);
            this.buttonESC.Margin = new System.Windows.Forms.Padding(4);
            this.buttonESC.Name = "buttonESC";
            this.buttonESC.Size = new System.Drawing.Size(13, 12);
            this.buttonESC.TabIndex = 15;
            this.buttonESC.TabStop = false;
            this.buttonESC.UseVisualStyleBackColor = false;
            this.buttonESC.Click += new System.EventHandler(this.buttonESC_Click);
            // 
            // NewVersionAvailableForm
            // 
            this.AutoScaleDimensions = Utils.GetAutoScaleDimensions(this.CreateGraphics());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.buttonESC;
            this.ClientSize = new System.Drawing.Size(493, 277);
            this.ControlBox = false;
            this.Controls.Add(this.btnGetItNow);
            this.Controls.Add(this.btnGetItLater);
            this.Controls.Add(this.textBoxMessage);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.buttonESC);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "NewVersionAvailableForm";
            this.Text = "NewVersionAvailableForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        MultilineLabel textBoxMessage;
        System.Windows.Forms.Label labelTitle;
        DraroTix.Controls.Buttons.CTA_SecondaryButton btnGetItLater;
        DraroTix.Controls.Buttons.CTA_MainButton btnGetItNow;
        System.Windows.Forms.Button buttonESC;
    }
}
