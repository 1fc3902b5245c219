using System;
using System.Drawing;
using System.Windows.Forms;
using DraroTix.Controls.Buttons;

namespace DraroTix.Controls
{
    /// <summary>
    /// One entry of the Support screen: a subtitle, a free text, an optional extra line and an
    /// optional button. The height follows the texts, so the screen can stack items by Height.
    /// Click is raised by the button only; hovering or leaving the button raises the item's
    /// MouseHover and MouseLeave.
    /// </summary>
    public class SupportItem : UserControl
    {
        public new event EventHandler Click;

        public SupportItem()
        {
            // Must be called before InitializeComponent so that child controls inherit this font.
            Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Pixel);
            InitializeComponent();
            button.Click += (sender, e) => Click?.Invoke(this, e);
            button.MouseHover += (sender, e) => OnMouseHover(e);
            button.MouseLeave += (sender, e) => OnMouseLeave(e);
            ArrangeItems();
        }

        public void SetSubtitle(string text)
        {
            subtitleLabel.Text = text;
            ArrangeItems();
        }

        public void SetFreeText(string text)
        {
            freeTextLabel.Text = text;
            ArrangeItems();
        }

        public void SetAdditionalLabel(string text)
        {
            additionalLabel.Text = text;
            ArrangeItems();
        }

        public void SetAdditionalLabelColor(Color color)
        {
            additionalLabel.ForeColor = color;
        }

        /// <summary>
        /// The button shows only once it has a text.
        /// </summary>
        public void SetButtonText(string text)
        {
            button.LabelText = text;
            ArrangeItems();
        }

        public void SetButtonEnabled(bool enabled)
        {
            button.Enabled = enabled;
        }

        public void SetButtonColor(Color color)
        {
            button.ButtonForeColor = color;
            button.ButtonMouseOverForeColor = color;
            button.ForeColor = color;
            button.Invalidate();
        }

        public void SetButtonBackColor(Color color)
        {
            button.BackColor = color;
            button.Invalidate();
        }

        /// <summary>
        /// Stacks the texts and the button from the top and sets the height to end 20 pixels
        /// below the last one shown.
        /// </summary>
        private void ArrangeItems()
        {
            int y = subtitleLabel.Bottom + 4;
            y = PlaceText(freeTextLabel, y);
            // The conditions are tested on the texts, as Visible reads false while the item's
            // parent is hidden.
            bool showAdditional = !string.IsNullOrEmpty(additionalLabel.Text);
            additionalLabel.Visible = showAdditional;
            if (showAdditional)
                y = PlaceText(additionalLabel, y);
            bool showButton = !string.IsNullOrEmpty(button.LabelText);
            button.Visible = showButton;
            if (showButton)
            {
                button.Location = new Point(0, y + 6);
                y = button.Bottom;
            }
            Height = y + 20;
        }

        /// <summary>
        /// Gives the label the height its text needs when wrapped at the label's width, places it
        /// at y and returns the y below it.
        /// </summary>
        private static int PlaceText(Label label, int y)
        {
            Size size = TextRenderer.MeasureText(label.Text, label.Font, new Size(label.Width, int.MaxValue), TextFormatFlags.WordBreak);
            label.Bounds = new Rectangle(0, y, label.Width, size.Height);
            return label.Bottom + 4;
        }

        private void InitializeComponent()
        {
            this.subtitleLabel = new Label();
            this.freeTextLabel = new Label();
            this.additionalLabel = new Label();
            this.button = new CTA_SecondaryButton();
            this.SuspendLayout();

            // subtitleLabel
            this.subtitleLabel.Font = new Font("Segoe UI", 16F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.subtitleLabel.ForeColor = CytelioColors.DarkBlue1;
            this.subtitleLabel.Location = new Point(0, 10);
            this.subtitleLabel.Name = "subtitleLabel";
            this.subtitleLabel.Size = new Size(300, 22);

            // freeTextLabel
            this.freeTextLabel.Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.freeTextLabel.ForeColor = CytelioColors.DarkBlue3;
            this.freeTextLabel.Size = new Size(300, 20);
            this.freeTextLabel.Name = "freeTextLabel";

            // additionalLabel
            this.additionalLabel.Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.additionalLabel.ForeColor = Color.Black;
            this.additionalLabel.Size = new Size(300, 20);
            this.additionalLabel.Name = "additionalLabel";

            // button
            this.button.Name = "button";
            this.button.Size = new Size(160, 36);

            // SupportItem
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.subtitleLabel);
            this.Controls.Add(this.freeTextLabel);
            this.Controls.Add(this.additionalLabel);
            this.Controls.Add(this.button);
            this.Name = "SupportItem";
            this.Size = new Size(310, 100);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label subtitleLabel;
        private Label freeTextLabel;
        private Label additionalLabel;
        private CTA_SecondaryButton button;
    }
}
