/*
 * Bordered secondary call-to-action button: a white body with green text, a light-green hover fill
 * and grey text when disabled, with ApplyProperties called once every colour is set.
 */
using System.Drawing;

namespace DraroTix.Controls.Buttons
{
    public class CTA_SecondaryButton : UButton
    {
        public CTA_SecondaryButton()
        {
            DoubleBuffered = true;
            ButtonParentColor = Color.White;
            HasBorder = true;
            ButtonForeColor = CytelioColors.Green1;
            ButtonBackColor = Color.White;
            ButtonMouseOverForeColor = CytelioColors.Green3;
            ButtonMouseOverBackColor = CytelioColors.LightGreen4;
            ButtonDisabledForeColor = CytelioColors.LightGrey1;
            ButtonDisabledBackColor = Color.White;
            ApplyProperties();
        }
        /// <summary>
        /// Replaces only the white ButtonParentColor from the constructor, without calling
        /// ApplyProperties again.
        /// </summary>
        public void SetBackgroundColor(Color color)
        {
            ButtonParentColor = color;
        }
    }
}
