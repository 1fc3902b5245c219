using System.Drawing;
using System.Windows.Forms;
using DraroTix.Model;

namespace DraroTix.Controls
{
    /// <summary>
    /// Read-only row of the Users screen in VDI mode: one session of the account, with its user
    /// name, session key and connection time. Laid out like the User row.
    /// </summary>
    public class VdiUser : UserControl
    {
        private VDISession _vdiSession;

        public VdiUser()
        {
            AssertsExtentions.RegisterAsserts(this);
            InitializeComponent();
        }

        public VDISession VdiSession
        {
            get
            {
                return _vdiSession;
            }
            set
            {
                _vdiSession = value;
                labelUserName.Text = value.Username;
                labelSessionKey.Text = $"session Key: {value.SessionKey}";
                labelConnectTime.Text = $"connection time: {value.ConnectTime}";
            }
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.labelUserName = new Label();
            this.labelSessionKey = new Label();
            this.labelConnectTime = new Label();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(230, 231, 232);
            this.panel1.Location = new Point(57, -9);
            this.panel1.Margin = new Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(385, 10);
            this.panel1.TabIndex = 0;
            // 
            // labelUserName
            // 
            this.labelUserName.AutoSize = true;
            this.labelUserName.Font = new Font("Segoe UI", 16F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.labelUserName.ForeColor = CytelioColors.DarkBlue2;
            this.labelUserName.Location = new Point(56, 21);
            this.labelUserName.Margin = new Padding(4, 0, 4, 0);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.TabIndex = 1;
            // 
            // labelSessionKey
            // 
            this.labelSessionKey.AutoSize = true;
            this.labelSessionKey.Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.labelSessionKey.ForeColor = Color.FromArgb(157, 163, 173);
            this.labelSessionKey.Location = new Point(57, 50);
            this.labelSessionKey.Margin = new Padding(4, 6, 4, 0);
            this.labelSessionKey.Name = "labelSessionKey";
            this.labelSessionKey.TabIndex = 2;
            // 
            // labelConnectTime
            // 
            this.labelConnectTime.AutoSize = true;
            this.labelConnectTime.Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.labelConnectTime.ForeColor = Color.FromArgb(157, 163, 173);
            this.labelConnectTime.Location = new Point(57, 74);
            this.labelConnectTime.Margin = new Padding(4, 6, 4, 0);
            this.labelConnectTime.Name = "labelConnectTime";
            this.labelConnectTime.TabIndex = 3;
            // 
            // VdiUser
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.labelConnectTime);
            this.Controls.Add(this.labelSessionKey);
            this.Controls.Add(this.labelUserName);
            this.Controls.Add(this.panel1);
            this.Margin = new Padding(4);
            this.Name = "VdiUser";
            this.Size = new Size(456, 110);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Panel panel1;
        private Label labelUserName;
        private Label labelSessionKey;
        private Label labelConnectTime;
    }
}
