/*
 * Draws a rounded, pill-shaped button by hand and restyles it from its own events. Taking focus or
 * mouse hover switches to the highlight colors and font, and losing focus or the mouse switches
 * back. Setting Enabled applies either the normal or the disabled palette. Each change calls
 * Invalidate so OnPaint redraws with the current BackColor, ForeColor and Font, and an Enter key
 * press raises Click.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DraroTix.Model;

namespace DraroTix.Controls.Buttons
{
    public class UButton : UserControl
    {
        public Font ButtonFont { get; set; } = new Font("Segoe UI", 15F, FontStyle.Bold, GraphicsUnit.Pixel);
        /// <summary>
        /// The Enabled setter also uses this as the disabled font.
        /// </summary>
        public Font ButtonFontHover { get; set; } = new Font("Segoe UI", 15F, FontStyle.Bold, GraphicsUnit.Pixel);

        /// <summary>
        /// Painted over the whole control first, so the corners outside the rounded shape show this
        /// color.
        /// </summary>
        protected Color ButtonParentColor;
        public Color ButtonForeColor { get; set; }
        public Color ButtonBackColor { get; set; }
        public Color ButtonMouseOverForeColor { get; set; }
        public Color ButtonMouseOverBackColor { get; set; }
        /// <summary>
        /// When true, OnPaint adds a one-pixel outline in ForeColor.
        /// </summary>
        protected bool HasBorder;
        protected Color ButtonDisabledForeColor;
        protected Color ButtonDisabledBackColor;
        protected TextFormatFlags Flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter |
                                          TextFormatFlags.WordBreak | TextFormatFlags.SingleLine;
        private string _labelText;
        private IContainer components;

        public UButton()
        {
            this.RegisterAsserts();
            InitializeComponent();
            // Lets the button take keyboard focus, which is what fires OnEnter and OnLeave and
            // delivers the Enter key press.
            this.TabStop = true;
        }

        [Description("Button Text")]
        public string LabelText
        {
            get
            {
                return _labelText;
            }
            set
            {
                if (_labelText == value)
                    return;
                _labelText = value;
                Invalidate();
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.KeyChar == (char)Keys.Enter)
                base.OnClick(new System.EventArgs());
        }

        /// <summary>
        /// Hides Control.Enabled with new, so the palette switch runs only when the property is set
        /// through a UButton-typed reference; setting it through a Control reference skips the
        /// switch.
        /// </summary>
        public new bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                base.Enabled = value;
                BackColor = value ? ButtonBackColor : ButtonDisabledBackColor;
                ForeColor = value ? ButtonForeColor : ButtonDisabledForeColor;
                Font = value ? ButtonFont : ButtonFontHover;
                Invalidate();
            }
        }

        protected void ApplyProperties()
        {
            // Assigning the current value to itself reruns the setter, which reapplies the normal
            // or disabled colors and font.
            Enabled = Enabled;
        }

        protected override void OnEnter(System.EventArgs e)
        {
            ForeColor = ButtonMouseOverForeColor;
            BackColor = ButtonMouseOverBackColor;
            Font = ButtonFontHover;
            base.OnEnter(e);
            Invalidate();
        }

        protected override void OnMouseHover(System.EventArgs e)
        {
            ForeColor = ButtonMouseOverForeColor;
            BackColor = ButtonMouseOverBackColor;
            Font = ButtonFontHover;
            base.OnMouseHover(e);
            Invalidate();
        }

        /// <summary>
        /// Losing focus restores the normal styling even if the mouse is still over the button, and
        /// OnMouseLeave does the same while the button still has focus.
        /// </summary>
        protected override void OnLeave(System.EventArgs e)
        {
            ForeColor = ButtonForeColor;
            BackColor = ButtonBackColor;
            Font = ButtonFont;
            base.OnLeave(e);
            Invalidate();
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            ForeColor = ButtonForeColor;
            BackColor = ButtonBackColor;
            Font = ButtonFont;
            base.OnMouseLeave(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            this.SuspendLayout();
            pe.Graphics.FillRectangle(new SolidBrush(ButtonParentColor), DisplayRectangle);
            // The last argument is half the height, 18 for the default 36-pixel size; the border
            // below uses a shape one pixel smaller.
            pe.Graphics.FillRoundedRectangle(new SolidBrush(BackColor), 0, 0, Width - 1, Height - 1, Height / 2);
            if (HasBorder)
            {
                pe.Graphics.DrawRoundedRectangle(new Pen(ForeColor, 1), 0, 0, Width - 2, Height - 2, (Height - 1) / 2);
            }
            TextRenderer.DrawText(pe.Graphics, LabelText, this.Font, DisplayRectangle, ForeColor, Flags);
            this.ResumeLayout();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Name = "UButton";
            this.Size = new Size(142, 36);
            this.ResumeLayout(false);
        }
    }
}
