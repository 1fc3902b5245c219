/*
 * A borderless white button styled as a text link: the constructor sets single-line, vertically
 * centred text, blue text colours that stay the same on hover, and a bold font plus a bold
 * underlined hover font. Each focus and mouse override runs the base handler first and then adds a
 * repaint, so the base class's hover or focus change shows at once.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace DraroTix.Controls.Buttons
{
    public class CTA_LinkButton : UButton
    {
        public CTA_LinkButton()
        {
            DoubleBuffered = true;
            Flags = TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter |
                    TextFormatFlags.WordBreak;

            ButtonParentColor = Color.White;

            HasBorder = false;
            ButtonForeColor = CytelioColors.LightBlue1;
            ButtonBackColor = Color.White;
            ButtonMouseOverForeColor = CytelioColors.LightBlue1;
            ButtonMouseOverBackColor = Color.White;

            // Both fonts are 13 in GraphicsUnit.Pixel, so their size is fixed in device pixels
            // rather than scaled like a point size.
            ButtonFont = new Font(CustomFonts.GetFontFamily(CustomFonts.CustomFontFamily.Roboto_Regular), 13, FontStyle.Bold, GraphicsUnit.Pixel);
            ButtonFontHover = new Font(CustomFonts.GetFontFamily(CustomFonts.CustomFontFamily.Roboto_Regular), 13, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Pixel);
        }

        protected override void OnEnter(System.EventArgs e)
        {
            Log.WriteLineEx(PrinoRixMainForm.TraceControls, TraceLevel.Verbose, "OnEnter " + Name);
            base.OnEnter(e);
            Invalidate();
        }

        protected override void OnMouseHover(System.EventArgs e)
        {
            base.OnMouseHover(e);
            Invalidate();
        }

        protected override void OnLeave(System.EventArgs e)
        {
            base.OnLeave(e);
            Invalidate();
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            Invalidate();
        }
    }
}
