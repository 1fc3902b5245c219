/*
 * Paints a tooltip as a dark-blue rounded panel with a small pointed tab on its top edge, a grey
 * halo and white text from Text. OnPaint builds the outline with GenerateRoundedRectangleWithArrow
 * repeatedly, first as fading outlines for the halo and then once filled for the body.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DraroTix.Controls;
using DraroTix.Model;

namespace DraroTix
{
    public class CytelioToolTip : UserControl
    {
        public CytelioToolTip() : base()
        {
            this.RegisterAsserts();
        }

        /// <summary>
        /// Arc rectangles start ARROW_CURVE_RADIUS (6) below the top, so the body's top edge sits
        /// at Top+6. The tab rises above it from Left+14 to a tip at Left+24 on Top, then back down
        /// to Left+34. With radius 10, each corner arc spans 20 wide by 14 high.
        /// </summary>
        private GraphicsPath GenerateRoundedRectangleWithArrow(Graphics graphics, RectangleF rectangle, float radius)
        {
            GraphicsPath path = new GraphicsPath();

            path.StartFigure();
            RectangleF arcRectangle;
            int ARROW_CURVE_RADIUS = 6;
            int ARROW_OFFSET = 10;
            int ARROW_POSITION = 14;
            float diameter = radius * 2;
            SizeF sizeF = new SizeF(diameter, diameter);
            arcRectangle = new RectangleF(rectangle.Location.X, rectangle.Location.Y + ARROW_CURVE_RADIUS, sizeF.Width, sizeF.Height - ARROW_CURVE_RADIUS);
            path.AddArc(arcRectangle, 180, 90);
            path.AddLine(rectangle.Left + ARROW_POSITION, rectangle.Top + ARROW_CURVE_RADIUS,
                rectangle.Left + ARROW_POSITION + ARROW_OFFSET, rectangle.Top);
            path.AddLine(rectangle.Left + ARROW_POSITION + ARROW_OFFSET, rectangle.Top,
                rectangle.Left + ARROW_POSITION + ARROW_OFFSET * 2, rectangle.Top + ARROW_CURVE_RADIUS);
            arcRectangle.X = rectangle.Right - diameter;
            path.AddArc(arcRectangle, 270, 90);
            // Bottom - 20 + 6 makes the lower arcs, only 14 high, end exactly on Bottom.
            arcRectangle.Y = rectangle.Bottom - diameter + ARROW_CURVE_RADIUS;
            path.AddArc(arcRectangle, 0, 90);
            arcRectangle.X = rectangle.Left;
            path.AddArc(arcRectangle, 90, 90);
            path.CloseFigure();

            return path;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            BringToFront();
            Graphics g = e.Graphics;
            SmoothingMode oldSmoothingMode = g.SmoothingMode;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            int RECTANGLE_SHADOW_SIZE = 7;
            // Draws seven outlines, each inset one more pixel, with grey falling from 254 at the
            // outermost to 194 at the innermost. They extend 7 px beyond the body on the left,
            // right and bottom.
            for (int i = 0; i < RECTANGLE_SHADOW_SIZE; i++)
            {
                RectangleF rectangle = new RectangleF(i, RECTANGLE_SHADOW_SIZE + i, Size.Width - (i * 2), Size.Height - RECTANGLE_SHADOW_SIZE - (i * 2));
                GraphicsPath path = GenerateRoundedRectangleWithArrow(g, rectangle, 10);
                g.DrawPath(new Pen(Color.FromArgb(254 - (i * 10), 254 - (i * 10), 254 - (i * 10))), path);
            }
            RectangleF rect = new RectangleF(RECTANGLE_SHADOW_SIZE, 0, Size.Width - (RECTANGLE_SHADOW_SIZE * 2), Size.Height - RECTANGLE_SHADOW_SIZE);
            GraphicsPath pathmain = GenerateRoundedRectangleWithArrow(g, rect, 10);
            g.FillPath(new SolidBrush(CytelioColors.DarkBlue2), pathmain);
            // The previous mode is restored before the text is drawn, so the text uses it rather
            // than anti-aliasing.
            g.SmoothingMode = oldSmoothingMode;
            g.DrawString(this.Text, new Font(CustomFonts.GetFontFamily(CustomFonts.CustomFontFamily.Roboto_Regular), 11, FontStyle.Regular, GraphicsUnit.Pixel), Brushes.White,new PointF(16,18));
        }
    }
}
