/*
 * Preset call-to-action button: the constructor fills the inherited colour properties with a
 * dark-blue body, white text, no border and a darker blue fill on mouse-over.
 */
using System.Drawing;

namespace DraroTix.Controls.Buttons
{
    public class CTA_DownloadButton : UButton
    {
        public CTA_DownloadButton()
        {
            ButtonParentColor = CytelioColors.Green1;

            HasBorder = false;
            ButtonForeColor = Color.White;
            ButtonBackColor = CytelioColors.DarkBlue1;
            ButtonMouseOverForeColor = Color.White;
            ButtonMouseOverBackColor = CytelioColors.DarkBlue4;
        }
    }
}
