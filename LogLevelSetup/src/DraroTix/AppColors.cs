/*
 * Holds the palette as static Color fields that controls read directly;
 * CytelioCheckButton.Selected takes SideBarSelected and SideBarNormal from here to tint its linked
 * panel.
 */
namespace DraroTix
{
    using System.Drawing;

    static class AppColors
    {
        /// <summary>
        /// The four-argument FromArgb takes alpha first, so both graph colors have alpha 200 of 255
        /// and let what lies behind them show through; every three-argument call below gives a
        /// fully opaque color.
        /// </summary>
        public static Color GraphRX = Color.FromArgb(200, 199, 236, 250);
        public static Color GraphTX = Color.FromArgb(200, 225, 237, 201);
        public static Color TopPanelDisconnected = Color.FromArgb(255, 227, 215);
        public static Color TopPanelDisconnectedText = Color.FromArgb(255, 115, 54);
        public static Color TopPanelConnectedText = Color.FromArgb(135, 188, 36);
        public static Color TopPanelConnected = Color.FromArgb(231, 242, 211);

        public static Color TextField = Color.FromArgb(113, 158, 31);
        public static Color HeaderPanelGreen = Color.FromArgb(121, 169, 32);
        public static Color HeaderPanelWhite = Color.FromArgb(232, 232, 232);
        public static Color GreenBackground = Color.FromArgb(135, 188, 36);
        public static Color DarkGreen = Color.FromArgb(107, 149, 29);
        public static Color ButtonTextWhite = Color.FromArgb(255, 255, 255);
        public static Color SideBarTextNormal = Color.FromArgb(81, 82, 81);
        public static Color SideBarNormal = Color.FromArgb(242, 242, 242);
        /// <summary>
        /// Same RGB as GreenBackground and TopPanelConnectedText but a separate field, so changing
        /// one leaves the others as they are.
        /// </summary>
        public static Color SideBarSelected = Color.FromArgb(135, 188, 36);
        public static Color SideBarPressed = Color.FromArgb(194, 194, 194);
        public static Color SideBarHover = Color.FromArgb(218, 218, 218);
        public static Color TextLightGreen = Color.FromArgb(213, 229, 190);
    }
}
