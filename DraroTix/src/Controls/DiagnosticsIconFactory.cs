/*
 * Draws a 24×24 transparent icon for three states (rest, hover and selected), each a new bitmap
 * from one shared drawing routine that differs only by the two colours passed in. The picture is a
 * circle with a diagonal handle, plus a zigzag polyline across the circle drawn in the accent
 * colour.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DraroTix.Controls
{
    internal static class DiagnosticsIconFactory
    {
        public static Image CreateRestIcon()
        {
            return CreateIcon(CytelioColors.LightGrey2, CytelioColors.Green1);
        }

        public static Image CreateHoverIcon()
        {
            return CreateIcon(Color.White, Color.FromArgb(51, 214, 158));
        }

        public static Image CreateSelectedIcon()
        {
            // Uses the same colours as the hover icon, so the selected and hover states render
            // alike.
            return CreateIcon(Color.White, Color.FromArgb(51, 214, 158));
        }

        /// <summary>
        /// Each call returns a new bitmap that the caller owns and should dispose; the graphics
        /// object and pens are disposed here once drawing ends.
        /// </summary>
        private static Image CreateIcon(Color lineColor, Color accentColor)
        {
            var bitmap = new Bitmap(24, 24);

            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // Clearing to transparent keeps pixels outside the strokes see-through, so the
                // icon works on any background.
                graphics.Clear(Color.Transparent);

                using (var pen = new Pen(lineColor, 2f))
                using (var accentPen = new Pen(accentColor, 2f))
                {
                    pen.StartCap = LineCap.Round;
                    pen.EndCap = LineCap.Round;
                    accentPen.StartCap = LineCap.Round;
                    accentPen.EndCap = LineCap.Round;
                    accentPen.LineJoin = LineJoin.Round;

                    // The circle spans 3 to 16 on both axes (centre 9.5, radius 6.5), so the
                    // handle starting at (14,14) begins just inside the rim and runs out to
                    // (20,20).
                    graphics.DrawEllipse(pen, 3, 3, 13, 13);
                    graphics.DrawLine(pen, 14, 14, 20, 20);
                    graphics.DrawLines(accentPen, new[]
                    {
                        new PointF(5f, 10f),
                        new PointF(8f, 10f),
                        new PointF(9.5f, 7f),
                        new PointF(12f, 13f),
                        new PointF(13.5f, 10f),
                        new PointF(16f, 10f)
                    });
                }
            }

            return bitmap;
        }
    }
}
