using DraroTix.Controls;
using DraroTix.Controls.Buttons;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraroTix.Screens
{
    /// <summary>
    /// Stats screen: the connection details of the latest VPN state update (PoP, addresses,
    /// transport and connection time), the same values the command line's state print shows.
    /// Without extra data every value is blank.
    /// </summary>
    public class Statistics : Screen
    {
        private static readonly string[] Captions =
            { "PoP Name", "PoP IP", "Internal IP", "Local IP", "Connection Type", "Connection Time" };

        private Label[] values;

        public Statistics()
        {
            InitializeComponent();
            EventManager.Instance.Subscribe(GuiEvents.Statistic_Update, UpdateState, "");
        }

        private void UpdateState(object obj, object data)
        {
            if (!IsVisible)
                return;

            if (this.InvokeRequired) // not on main thread
            {
                try
                {
                    Invoke(new MethodInvoker(() => { UpdateState(obj, data); }));
                }
                catch
                {
                }
                return;
            }

            S2cVPNStateExtra extra = data as S2cVPNStateExtra;
            string[] texts = extra == null ? new string[values.Length] : new[]
            {
                extra.SNme,
                extra.SAdr,
                extra.InIp,
                extra.LcIP,
                extra.TcpMode ? "TCP" : "UDP",
                // Computed from the service's own clock, in seconds, like the Connect screen timer.
                TimeSpan.FromSeconds(extra.NowTime - extra.StartTime).ToString()
            };
            for (int i = 0; i < values.Length; i++)
                values[i].Text = texts[i];
        }

        private void InitializeComponent()
        {
            this.minimizeButton1 = new MinimizeButton();
            this.gradientPanel1 = new GradientPanel();
            this.labelTitle = new Label();
            this.SuspendLayout();
            // 
            // minimizeButton1
            // 
            this.minimizeButton1.Location = new Point(360, 7);
            this.minimizeButton1.Margin = new Padding(4);
            this.minimizeButton1.Name = "minimizeButton1";
            this.minimizeButton1.PictureBackColor = Color.White;
            this.minimizeButton1.Size = new Size(11, 11);
            this.minimizeButton1.TabIndex = 1;
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.ColorFrom = Color.FromArgb(237, 238, 240);
            this.gradientPanel1.ColorTo = Color.White;
            this.gradientPanel1.Dock = DockStyle.Top;
            this.gradientPanel1.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new Size(380, 26);
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = Color.Transparent;
            this.labelTitle.Font = new Font("Segoe UI", 24F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.labelTitle.ForeColor = Color.FromArgb(10, 24, 51);
            this.labelTitle.Location = new Point(35, 48);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new Size(175, 30);
            this.labelTitle.TabIndex = 2;
            this.labelTitle.Text = "Stats";
            this.labelTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // one caption and one value per row, 36 pixels apart
            // 
            this.values = new Label[Captions.Length];
            for (int i = 0; i < Captions.Length; i++)
            {
                this.Controls.Add(new Label
                {
                    Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel),
                    ForeColor = CytelioColors.DarkBlue3,
                    Location = new Point(35, 110 + 36 * i),
                    Size = new Size(130, 24),
                    Text = Captions[i]
                });
                this.values[i] = new Label
                {
                    AutoEllipsis = true,
                    Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel),
                    ForeColor = CytelioColors.DarkBlue1,
                    Location = new Point(170, 110 + 36 * i),
                    Size = new Size(190, 24)
                };
                this.Controls.Add(this.values[i]);
            }
            // 
            // Statistics
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.minimizeButton1);
            this.Controls.Add(this.gradientPanel1);
            this.Name = "Statistics";
            this.Size = new Size(380, 650);
            this.ResumeLayout(false);
        }

        private MinimizeButton minimizeButton1;
        private GradientPanel gradientPanel1;
        private Label labelTitle;
    }
}
