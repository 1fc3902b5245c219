using System;
using System.Drawing;
using System.Windows.Forms;
using DraroTix.Controls.Buttons;
using DraroTix.Properties;

namespace DraroTix.Controls
{
    /// <summary>
    /// Red one-line banner shown in place of the private access banner when private access is
    /// unavailable; its details button raises DetailsClicked.
    /// </summary>
    public class RedBanner : UserControl
    {
        public event EventHandler DetailsClicked;

        public RedBanner()
        {
            // Must be called before InitializeComponent so that child controls inherit this font.
            Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Pixel);
            InitializeComponent();
        }

        private void DetailsButton_Click(object sender, EventArgs e)
        {
            DetailsClicked?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, CytelioColors.ErrorBannerBorderColor, ButtonBorderStyle.Solid);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.icon = new PictureBox();
            this.detailsButton = new DetailsButton();
            ((System.ComponentModel.ISupportInitialize)(this.icon)).BeginInit();
            this.SuspendLayout();

            // icon
            this.icon.Image = Resources.red_info;
            this.icon.Location = new Point(13, 6);
            this.icon.Name = "icon";
            this.icon.Size = new Size(24, 24);
            this.icon.SizeMode = PictureBoxSizeMode.CenterImage;
            this.icon.TabStop = false;

            // label1
            this.label1.AutoEllipsis = true;
            this.label1.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.FromArgb(114, 42, 40);
            this.label1.Location = new Point(43, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(250, 25);
            this.label1.Text = Resources.secure_private_access_unavailable;
            this.label1.TextAlign = ContentAlignment.MiddleLeft;

            // detailsButton
            this.detailsButton.Location = new Point(313, 8);
            this.detailsButton.Name = "detailsButton";
            this.detailsButton.Click += DetailsButton_Click;

            // RedBanner
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = CytelioColors.RedBannerBackColor;
            this.Controls.Add(this.icon);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.detailsButton);
            this.DoubleBuffered = true;
            this.Name = "RedBanner";
            this.Size = new Size(348, 36);
            ((System.ComponentModel.ISupportInitialize)(this.icon)).EndInit();
            this.ResumeLayout(false);
        }

        private Label label1;
        private PictureBox icon;
        private DetailsButton detailsButton;
    }
}
