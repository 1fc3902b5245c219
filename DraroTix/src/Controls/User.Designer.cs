using DraroTix.Model;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Commands = ClientToService.Types.Commands;

namespace DraroTix.Controls
{
    public partial class User : UserControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private Label labelUserName;
        private Label labelAccount;
        private Label label1;
        private Controls.Buttons.ToggleSwitch toggleSwitch1;
        private Controls.Buttons.URadioButton rbtnActiveUser;
        private BTextBox btxtBPoPaddress;
        private Controls.Buttons.PictureButton pbtnDelete;
        private Label invalidIpLabel;
        private PictureBox invalidIpPicture;

        private bool controlEnabled = !AccountsManager.Instance.AlwaysOnMode;
        #endregion

        public User()
        {
            AssertsExtentions.RegisterAsserts(this);
            InitializeComponent();
            labelUserName.Padding = new Padding(0, 0, 4, 0);
            btxtBPoPaddress.TextChanged += BtxtBPoPaddress_TextChanged;
            rbtnActiveUser.Click += RbtnActiveUser_Click;
            pbtnDelete.Click += PbtnDelete_Click;
            pbtnDelete.LinkToParent = true;

            foreach (Control control in this.Controls)
            {
                // These handlers are used for specific scenario when labelUserName stays Dark Green even after user moved the mouse away.
                control.MouseHover += ChildControl_MouseHover;
                control.MouseLeave += ChildControl_MouseLeave;
            }

            EventManager.Instance.Subscribe(GuiEvents.UpdateWithUsersPanelState, UpdateWithUsersPanelState);
            EventManager.Instance.Subscribe(GuiEvents.SetUserControlsForManualPopSelection, SetControlsForManualPopSelection);
            EventManager.Instance.UnSubscribe(GuiEvents.ValidateManualPopIpAndReconnect, validatePopAndReconnectCb);
            EventManager.Instance.Subscribe(GuiEvents.ValidateManualPopIpAndReconnect, validatePopAndReconnectCb);

            float dpix = this.CreateGraphics().DpiX;
            if (dpix == 144 || dpix == 120)
            {
                rbtnActiveUser.Size = new Size(20, 20);
            }
        }

        public event DeleteUserDelegate DeleteUser;

        private void UpdateWithUsersPanelState(object sender, object data)
        {
            if (data is bool)
            {
                bool state = (bool)data;
                controlEnabled = state;
            }
        }

        private void PbtnDelete_Click(object sender, EventArgs e)
        {
            DeleteUser?.Invoke(this, e);
        }

        private void RbtnActiveUser_Click(object sender, EventArgs e)
        {
            SetControls();
            base.OnClick(e);
        }

        public CredentialsForUI Credentials
        {
            get
            {
                return Tag as CredentialsForUI;
            }
            set
            {
                if (value != null)
                {
                    SetCredentials(value);
                }
            }
        }

        public void SetCredentials(CredentialsForUI c)
        {
            labelUserName.Text = c.Username;
            labelAccount.Text = c.Account;
            enableEditManualPopSelection = c.EnableEditManualPopSelection;
            btxtBPoPaddress.Text = c.ManualPop;
            Tag = c;
            SetControls();

            if (c.Type == CredentialType.LegacySso)
            {
                labelUserName.Text += " (SSO)";
            }
        }

        public bool Checked
        {
            get
            {
                return rbtnActiveUser.Checked;
            }
            set
            {
                rbtnActiveUser.Checked = value;
                if (rbtnActiveUser.Checked)
                {
                    activeUser = this;
                }
                SetControls();
            }
        }

        public string ManualPopSelection
        {
            get
            {
                return btxtBPoPaddress.Text.Trim();
            }
        }

        private void BtxtBPoPaddress_TextChanged(object sender, EventArgs e)
        {
            toggleSwitch1.Checked = btxtBPoPaddress.Text.Length > 0;

            if (!enableEditManualPopSelection || controlEnabled)
            {
                UpdateCredentialsAndReconnectByCommand(Commands.UpdateCredentialsManualPop);
            }

            if (enableEditManualPopSelection && rbtnActiveUser.Checked)
            {
                EventManager.Instance.publish(GuiEvents.EnableSaveButton, this, true);
            }
        }

        protected override void OnMouseHover(EventArgs e)
        {
            this.PointToClient(Cursor.Position);
            labelUserName.ForeColor = CytelioColors.Green1;
            base.OnMouseHover(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            Point cursorPosition = this.PointToClient(Cursor.Position);
            if (cursorPosition.X > 0 && cursorPosition.X < this.Bounds.Width && cursorPosition.Y > 0 && cursorPosition.Y < this.Bounds.Height )
            {
                return;
            }
            labelUserName.ForeColor = CytelioColors.DarkBlue2;
            base.OnMouseLeave(e);
        }

        private void ChildControl_MouseLeave(object sender, EventArgs e)
        {
            labelUserName.ForeColor = CytelioColors.DarkBlue2;
        }

        private void ChildControl_MouseHover(object sender, EventArgs e)
        {
            labelUserName.ForeColor = CytelioColors.Green1;
        }

        private static readonly string[] popFormations = new string[] { "#", "$", "^", "!", "@", "&", "%", "/" };

        private static readonly Regex ipRegex = new Regex(@"^((25[0-5]|2[0-4]\d|1\d{2}|[1-9]?\d)(\.|$)){4}$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        private CredentialsForUI GetUpdatedCredentials()
        {
            CredentialsForUI c = Tag as CredentialsForUI;

            if (c == null)
            {
                return null;
            }

            string popSelection = btxtBPoPaddress.Text.Trim();
            if (c.ManualPop != popSelection)
            {
                c.ManualPop = popSelection;
                return c;
            }

            return null;
        }

        private void UpdateCredentialsAndReconnectByCommand(Commands command)
        {
            var currentCredsForUI = GetUpdatedCredentials();
            if (currentCredsForUI != null)
            {
                ConnectionManager.Instance.SendCredentials(command, currentCredsForUI);
            }
        }

        private void SetControls()
        {
            if (rbtnActiveUser.Checked)
            {
                labelUserName.ForeColor = CytelioColors.DarkBlue2;
                labelUserName.Font = new Font("Segoe UI", 16F, FontStyle.Bold, GraphicsUnit.Pixel);
                btxtBPoPaddress.Enabled = controlEnabled || enableEditManualPopSelection;
                toggleSwitch1.Enabled = enableEditManualPopSelection;

                var credentialsForUI = Tag as CredentialsForUI;
                bool popChanged = enableEditManualPopSelection && credentialsForUI.ManualPop != ManualPopSelection;
                EventManager.Instance.publish(GuiEvents.EnableManualPopSelectionFeature, enableEditManualPopSelection, popChanged);
            }
            else
            {
                labelUserName.ForeColor = CytelioColors.DarkGrey1;
                labelUserName.Font = new Font("Segoe UI", 16F, FontStyle.Regular, GraphicsUnit.Pixel);
                invalidIpPicture.Visible = false;
                invalidIpLabel.Visible = false;
            }
        }

        public void SetControlsForManualPopSelection(object data)
        {
            if (data is bool)
            {
                bool state = (bool)data;
                if (rbtnActiveUser.Checked && enableEditManualPopSelection)
                {
                    btxtBPoPaddress.Enabled = true;
                    toggleSwitch1.Enabled = true;
                    pbtnDelete.Enabled = state;
                    rbtnActiveUser.Enabled = state;
                }
                else
                {
                    this.Enabled = state;
                }
            }
        }

        private bool enableEditManualPopSelection = false;

        private static bool ManualPopIpIsValid(string manualPop)
        {
            return string.IsNullOrWhiteSpace(manualPop) || popFormations.Any(f => manualPop.StartsWith(f)) || ipRegex.IsMatch(manualPop);
        }

        private static void ValidateManualPopIpAndReconnect(object data)
        {
            if (!activeUser.enableEditManualPopSelection)
            {
                return;
            }

            bool valid = ManualPopIpIsValid(activeUser.ManualPopSelection);

            activeUser.invalidIpPicture.Visible = !valid;
            activeUser.invalidIpLabel.Visible = !valid;

            if (!valid)
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Error, $"Invalid manual POP selection IP value - show message");

                return;
            }

            if (data is bool)
            {
                bool state = (bool)data;
                if (state)
                {
                    activeUser.UpdateCredentialsAndReconnectByCommand(Commands.UpdateCredentialsAndReconnect);
                    EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_Connect, activeUser);
                }
                else
                {
                    activeUser.UpdateCredentialsAndReconnectByCommand(Commands.UpdateCredentialsManualPop);
                }
            }
        }

        private static User activeUser = null;

        private static Action<object> validatePopAndReconnectCb = ValidateManualPopIpAndReconnect;

        #region Component Designer generated code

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(User));
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelUserName = new System.Windows.Forms.Label();
            this.labelAccount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.invalidIpLabel = new System.Windows.Forms.Label();
            this.pbtnDelete = new DraroTix.Controls.Buttons.PictureButton();
            this.invalidIpPicture = new System.Windows.Forms.PictureBox();
            this.rbtnActiveUser = new DraroTix.Controls.Buttons.URadioButton();
            this.toggleSwitch1 = new DraroTix.Controls.Buttons.ToggleSwitch();
            this.btxtBPoPaddress = new DraroTix.BTextBox();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(230, 231, 232);
            this.panel1.Location = new System.Drawing.Point(57, -9);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(385, 10);
            this.panel1.TabIndex = 0;
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelUserName.Location = new System.Drawing.Point(56, 21);
            this.labelUserName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Size = new System.Drawing.Size(94, 20);
            this.labelUserName.TabIndex = 6;
            this.labelUserName.Text = "User Name";
            // 
            // labelAccount
            // 
            this.labelAccount.AutoSize = true;
            this.labelAccount.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.labelAccount.ForeColor = System.Drawing.Color.FromArgb(157, 163, 173);
            this.labelAccount.Location = new System.Drawing.Point(57, 50);
            this.labelAccount.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            this.labelAccount.Name = "labelAccount";
            this.labelAccount.Size = new System.Drawing.Size(62, 18);
            this.labelAccount.TabIndex = 7;
            this.labelAccount.Text = "Account";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(157, 163, 173);
            this.label1.Location = new System.Drawing.Point(90, 80);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 16, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(138, 16);
            this.label1.TabIndex = 8;
            this.label1.Text = "Manual PoP selection";
            // 
            // pbtnDelete
            // 
            this.pbtnDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pbtnDelete.ImageHover = global::DraroTix.Properties.Resources.delete_hover;
            this.pbtnDelete.ImageNormal = null;
            this.pbtnDelete.ImageParentHover = global::DraroTix.Properties.Resources.delete;
            this.pbtnDelete.LinkToParent = true;
            this.pbtnDelete.Location = new System.Drawing.Point(373, 21);
            this.pbtnDelete.Margin = new System.Windows.Forms.Padding(5);
            this.pbtnDelete.Name = "pbtnDelete";
            this.pbtnDelete.Size = new System.Drawing.Size(27, 27);
            this.pbtnDelete.TabIndex = 2;
            // 
            // rbtnActiveUser
            // 
            this.rbtnActiveUser.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.rbtnActiveUser.BackColor = System.Drawing.Color.White;
            this.rbtnActiveUser.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rbtnActiveUser.BackgroundImage")));
            this.rbtnActiveUser.Checked = false;
            this.rbtnActiveUser.Location = new System.Drawing.Point(17, 20);
            this.rbtnActiveUser.Margin = new System.Windows.Forms.Padding(5);
            this.rbtnActiveUser.Name = "rbtnActiveUser";
            this.rbtnActiveUser.Size = new System.Drawing.Size(27, 26);
            this.rbtnActiveUser.TabIndex = 1;
            // 
            // toggleSwitch1
            // 
            this.toggleSwitch1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.toggleSwitch1.Checked = false;
            this.toggleSwitch1.FlatAppearance.BorderSize = 0;
            this.toggleSwitch1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toggleSwitch1.Image = ((System.Drawing.Image)(resources.GetObject("toggleSwitch1.Image")));
            this.toggleSwitch1.ImageOffHover = ((System.Drawing.Image)(resources.GetObject("toggleSwitch1.ImageOffHover")));
            this.toggleSwitch1.ImageOffRest = ((System.Drawing.Image)(resources.GetObject("toggleSwitch1.ImageOffRest")));
            this.toggleSwitch1.ImageOnHover = ((System.Drawing.Image)(resources.GetObject("toggleSwitch1.ImageOnHover")));
            this.toggleSwitch1.ImageOnRest = ((System.Drawing.Image)(resources.GetObject("toggleSwitch1.ImageOnRest")));
            this.toggleSwitch1.Location = new System.Drawing.Point(57, 80);
            this.toggleSwitch1.Margin = new System.Windows.Forms.Padding(4);
            this.toggleSwitch1.Name = "toggleSwitch1";
            this.toggleSwitch1.Size = new System.Drawing.Size(33, 20);
            this.toggleSwitch1.TabIndex = 5;
            this.toggleSwitch1.UseVisualStyleBackColor = true;
            // 
            // btxtBPoPaddress
            // 
            this.btxtBPoPaddress.BackColor = System.Drawing.Color.White;
            this.btxtBPoPaddress.Location = new System.Drawing.Point(263, 73);
            this.btxtBPoPaddress.Margin = new System.Windows.Forms.Padding(5);
            this.btxtBPoPaddress.Name = "btxtBPoPaddress";
            this.btxtBPoPaddress.Size = new System.Drawing.Size(140, 30);
            this.btxtBPoPaddress.TabIndex = 4;
            // 
            // invalidIpLabel
            //
            this.invalidIpLabel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.invalidIpLabel.AutoSize = true;
            this.invalidIpLabel.ForeColor = System.Drawing.Color.FromArgb(255, 0, 0);
            this.invalidIpLabel.Location = new System.Drawing.Point(293, 108);
            this.invalidIpLabel.Margin = new System.Windows.Forms.Padding(4, 16, 4, 0);
            this.invalidIpLabel.Name = "invalidIpLabel";
            this.invalidIpLabel.Size = new System.Drawing.Size(140, 30);
            this.invalidIpLabel.TabIndex = 4;
            this.invalidIpLabel.Text = "Invalid IP";
            this.invalidIpLabel.Visible = false;
            // 
            // invalidIpPicture
            // 
            this.invalidIpPicture.BackColor = System.Drawing.Color.Transparent;
            this.invalidIpPicture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.invalidIpPicture.Image = (global::DraroTix.Properties.Resources.circular_x_sym);
            this.invalidIpPicture.Location = new System.Drawing.Point(263, 105);
            this.invalidIpPicture.Name = "invalidIpPicture";
            this.invalidIpPicture.Size = new System.Drawing.Size(25, 25);
            this.invalidIpPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.invalidIpPicture.TabIndex = 0;
            this.invalidIpPicture.TabStop = false;
            this.invalidIpPicture.Visible = false;
            // 
            // User
            // 
            this.AutoScaleDimensions = DraroTix.Utils.GetAutoScaleDimensions(this.CreateGraphics());
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pbtnDelete);
            this.Controls.Add(this.rbtnActiveUser);
            this.Controls.Add(this.toggleSwitch1);
            this.Controls.Add(this.btxtBPoPaddress);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.invalidIpLabel);
            this.Controls.Add(this.invalidIpPicture);
            this.Controls.Add(this.labelAccount);
            this.Controls.Add(this.labelUserName);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "User";
            this.Size = new System.Drawing.Size(456, 132);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
}
}
#endregion

namespace DraroTix.Controls
{
    partial class User
    {
        public delegate void DeleteUserDelegate(object sender, EventArgs e);
    }
}
