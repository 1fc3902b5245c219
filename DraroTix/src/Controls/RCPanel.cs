/*
 * Panel that paints its BackColor over the display area, then fills a rounded rectangle of Radius
 * in its ForeColor, one pixel short of the right and bottom edges.
 */
using System.Drawing;
using System.Windows.Forms;
using DraroTix.Model;

namespace DraroTix.Controls {
    public class RCPanel : Panel {
        public int Radius { get; set; } = 5;

        public RCPanel() {
            this.RegisterAsserts();
        }

        protected override void OnPaint( PaintEventArgs pe ) {
            pe.Graphics.FillRectangle( new SolidBrush( BackColor ), DisplayRectangle );
            pe.Graphics.FillRoundedRectangle( new SolidBrush( ForeColor ), 0, 0, Width - 1, Height - 1, Radius );
        }
    }
}
