/*
 * Extension methods on Graphics that draw or fill a rounded rectangle with antialiasing. All four
 * public methods build their path through GenerateRoundedRectangle. A radius of zero or less gives
 * a plain rectangle, and a radius of at least half the shorter side gives a capsule. Any other
 * radius gives four corner arcs joined by the path's connecting lines. The integer overloads
 * convert to float and delegate.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DraroTix.Controls
{
    internal static class GraphicsExtension
    {
        private static GraphicsPath GenerateRoundedRectangle( this Graphics graphics, RectangleF rectangle, float radius )
        {
            float minDimension;

            GraphicsPath path = new GraphicsPath();
            if ( radius <= 0.0F )
            {
                path.AddRectangle( rectangle );
                path.CloseFigure();
                return path;
            }
            else if ( radius >= (Math.Min( rectangle.Width, rectangle.Height ) / 2.0) )
            {
                // A radius of at least half the shorter side would make the corner squares
                // overlap, so a capsule is drawn instead.
                return graphics.GenerateCapsule( rectangle );
            }

            // Each corner arc sits in a square of side 2*radius, and the arcs run clockwise from
            // the top-left. Example: 100 by 40 at the origin with radius 8 uses 16 by 16 squares
            // at (0,0), (84,0), (84,24) and (0,24).
            minDimension = radius * 2;
            SizeF sizeF = new SizeF( minDimension, minDimension );
            RectangleF arc = new RectangleF( rectangle.Location, sizeF );
            path.AddArc( arc, 180, 90 );

            arc.X = rectangle.Right - minDimension;
            path.AddArc( arc, 270, 90 );

            arc.Y = rectangle.Bottom - minDimension;
            path.AddArc( arc, 0, 90 );

            arc.X = rectangle.Left;
            path.AddArc( arc, 90, 90 );

            path.CloseFigure();
            return path;
        }

        private static GraphicsPath GenerateCapsule( this Graphics graphics, RectangleF baseRect )
        {
            float minDimension;
            RectangleF arc;

            GraphicsPath path = new GraphicsPath();
            try
            {
                // Wider than tall: half circles with the height as diameter at the left (from 90
                // degrees, sweeping 180) and the right end, joined by straight edges.
                if ( baseRect.Width > baseRect.Height )
                {
                    minDimension = baseRect.Height;
                    SizeF sizeF = new SizeF( minDimension, minDimension );
                    arc = new RectangleF( baseRect.Location, sizeF );
                    path.AddArc( arc, 90, 180 );

                    arc.X = baseRect.Right - minDimension;
                    path.AddArc( arc, 270, 180 );
                }
                else if ( baseRect.Width < baseRect.Height )
                {
                    // Taller than wide: half circles with the width as diameter at the top and
                    // bottom.
                    minDimension = baseRect.Width;
                    SizeF sizeF = new SizeF( minDimension, minDimension );
                    arc = new RectangleF( baseRect.Location, sizeF );
                    path.AddArc( arc, 180, 180 );

                    arc.Y = baseRect.Bottom - minDimension;
                    path.AddArc( arc, 0, 180 );
                }
                else
                {
                    // Equal sides give a circle.
                    path.AddEllipse( baseRect );
                }
            }
            //fixes backgroundimage "generic error in plus"
            catch
            {
                // Any exception while adding arcs falls back to an ellipse over the same
                // rectangle.
                path.AddEllipse( baseRect );
            }
            finally
            {
                // Runs on every branch, so the figure is closed however it was built.
                path.CloseFigure();
            }

            return path;
        }

        public static void DrawRoundedRectangle( this Graphics graphics, Pen pen, float x, float y, float width, float height, float radius )
        {
            RectangleF rectangle = new RectangleF( x, y, width, height );
            GraphicsPath path = graphics.GenerateRoundedRectangle( rectangle, radius );
            // The caller's smoothing mode is saved and restored around the antialiased draw.
            SmoothingMode lastMode = graphics.SmoothingMode;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.DrawPath( pen, path );
            graphics.SmoothingMode = lastMode;
        }

        public static void DrawRoundedRectangle( this Graphics graphics, Pen pen, int x, int y, int width, int height, int radius )
        {
            graphics.DrawRoundedRectangle( pen, Convert.ToSingle( x ), Convert.ToSingle( y ), Convert.ToSingle( width ), Convert.ToSingle( height ), Convert.ToSingle( radius ) );
        }

        public static void FillRoundedRectangle( this Graphics graphics, Brush brush, float x, float y, float width, float height, float radius )
        {
            RectangleF rectangle = new RectangleF( x, y, width, height );
            GraphicsPath path = graphics.GenerateRoundedRectangle( rectangle, radius );
            SmoothingMode lastMode = graphics.SmoothingMode;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.FillPath( brush, path );
            graphics.SmoothingMode = lastMode;
        }

        public static void FillRoundedRectangle( this Graphics graphics, Brush brush, int x, int y, int width, int height, int radius )
        {
            graphics.FillRoundedRectangle( brush, Convert.ToSingle( x ), Convert.ToSingle( y ), Convert.ToSingle( width ), Convert.ToSingle( height ), Convert.ToSingle( radius ) );
        }
    }
}
