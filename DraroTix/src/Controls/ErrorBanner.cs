using System.Drawing;
using System.Windows.Forms;
using DraroTix.Properties;

namespace DraroTix.Controls
{
    /// <summary>
    /// Red banner with one error message next to an info icon.
    /// </summary>
    public class ErrorBanner : UserControl
    {
        public ErrorBanner()
        {
            // Must be called before InitializeComponent so that child controls inherit this font.
            Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Pixel);
            InitializeComponent();
        }

        public void SetErrorMessage(string message)
        {
            errorLabel.Text = message;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, CytelioColors.ErrorBannerBorderColor, ButtonBorderStyle.Solid);
        }

        private void InitializeComponent()
        {
            this.errorLabel = new Label();
            this.errorImage = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.errorImage)).BeginInit();
            this.SuspendLayout();

            // errorLabel
            this.errorLabel.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.errorLabel.ForeColor = Color.FromArgb(114, 42, 40);
            this.errorLabel.Location = new Point(43, 6);
            this.errorLabel.Name = "errorLabel";
            this.errorLabel.Size = new Size(295, 52);
            this.errorLabel.TextAlign = ContentAlignment.MiddleLeft;

            // errorImage
            this.errorImage.Image = Resources.red_info;
            this.errorImage.Location = new Point(13, 18);
            this.errorImage.Margin = new Padding(2);
            this.errorImage.Name = "errorImage";
            this.errorImage.Size = new Size(26, 28);
            this.errorImage.TabStop = false;

            // ErrorBanner
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = CytelioColors.ErrorBannerColor;
            this.Controls.Add(this.errorLabel);
            this.Controls.Add(this.errorImage);
            this.DoubleBuffered = true;
            this.Name = "ErrorBanner";
            this.Size = new Size(348, 64);
            ((System.ComponentModel.ISupportInitialize)(this.errorImage)).EndInit();
            this.ResumeLayout(false);
        }

        private Label errorLabel;
        private PictureBox errorImage;
    }
}
