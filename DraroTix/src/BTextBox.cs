using System;
using System.Drawing;
using System.Windows.Forms;
using DraroTix.Controls;
using DraroTix.Model;

namespace DraroTix
{
    /// <summary>
    /// Text box with a one-pixel border drawn around a borderless TextBox, so the box can be
    /// taller than one text line. Text and TextChanged are the inner box's.
    /// </summary>
    public class BTextBox : UserControl
    {
        private TextBox textBox;

        public BTextBox()
        {
            this.RegisterAsserts();
            textBox = new TextBox
            {
                BorderStyle = BorderStyle.None,
                Font = new Font("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel),
                Location = new Point(6, 5),
                Width = Width - 12,
                Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top
            };
            textBox.TextChanged += (sender, e) => OnTextChanged(e);
            Controls.Add(textBox);
        }

        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            textBox.BackColor = BackColor;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, CytelioColors.LightGrey2, ButtonBorderStyle.Solid);
        }
    }
}
