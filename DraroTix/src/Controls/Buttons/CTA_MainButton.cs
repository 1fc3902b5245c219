/*
 * Primary green call-to-action button; the constructor sets the normal, hover and disabled colours
 * and calls ApplyProperties only after every value is assigned.
 */
using System.Drawing;

namespace DraroTix.Controls.Buttons
{
    public class CTA_MainButton : UButton
    {
        public CTA_MainButton()
        {
            DoubleBuffered = true;
            ButtonParentColor = Color.White;
            HasBorder = false;
            ButtonForeColor = Color.White;
            ButtonBackColor = CytelioColors.Green1;
            ButtonMouseOverForeColor = Color.White;
            ButtonMouseOverBackColor = CytelioColors.Green3;
            ButtonDisabledForeColor = Color.White;
            ButtonDisabledBackColor = CytelioColors.LightGrey1;
            ApplyProperties();
        }
        /// <summary>
        /// Replaces the white ButtonParentColor set in the constructor; ApplyProperties is not
        /// called again here.
        /// </summary>
        public void SetBackgroundColor(Color color)
        {
            ButtonParentColor = color;
        }
    }
}
