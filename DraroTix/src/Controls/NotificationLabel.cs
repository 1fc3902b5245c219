/*
 * A label that paints its own look: a rounded plate in PlateBackColor with the text centered,
 * word-wrapped and padded over it.
 */
using System.Drawing;
using System.Windows.Forms;
using DraroTix.Model;

namespace DraroTix.Controls
{
    public class NotificationLabel : Label
    {
        public NotificationLabel()
        {
            AssertsExtentions.RegisterAsserts(this);
        }

        public Color PlateBackColor { get; set; }

        /// <summary>
        /// base.OnPaint is not called, so the plate and text drawn here replace the default label
        /// painting. Both are drawn over the clip rectangle, and the plate uses a corner radius of
        /// 7.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            SuspendLayout();
            var cr = pe.ClipRectangle;
            pe.Graphics.FillRoundedRectangle(
                new SolidBrush(PlateBackColor), cr.Left, cr.Top, cr.Width, cr.Height, 7);
            TextRenderer.DrawText(pe.Graphics, Text, Font, cr, ForeColor,
                TextFormatFlags.HorizontalCenter |
                TextFormatFlags.VerticalCenter |
                TextFormatFlags.WordBreak |
                TextFormatFlags.LeftAndRightPadding);
            ResumeLayout();
        }
    }
}
