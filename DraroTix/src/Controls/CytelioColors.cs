/*
 * Holds a fixed palette of opaque colors for the UI controls to share. Each field is a static
 * readonly System.Drawing.Color built with the three-argument Color.FromArgb, which sets alpha to
 * 255. Color is an immutable struct and the fields are readonly, so a reader gets its own copy and
 * no caller can change a palette entry for anyone else.
 */
using System.Drawing;

namespace DraroTix.Controls
{
    public static class CytelioColors
    {
        /// <summary>
        /// The numeric suffix only tells entries apart and does not track shade. For example,
        /// Green2 (111,153,29) is not between Green1 (21,136,100) and Green3 (56,154,123) in either
        /// red or blue.
        /// </summary>
        public static readonly Color Green1 = Color.FromArgb(21, 136, 100);
        public static readonly Color Green2 = Color.FromArgb(111, 153, 29);
        public static readonly Color Green3 = Color.FromArgb(56, 154, 123);
        public static readonly Color LightGreen1 = Color.FromArgb(221, 236, 193);
        public static readonly Color LightGreen2 = Color.FromArgb(231, 236, 192);
        public static readonly Color LightGreen3 = Color.FromArgb(203, 225, 160);
        public static readonly Color LightGreen4 = Color.FromArgb(231, 243, 239);

        public static readonly Color Grey1 = Color.FromArgb(157, 163, 173);
        public static readonly Color Grey2 = Color.FromArgb(138, 138, 138);
        public static readonly Color Grey3 = Color.FromArgb(196, 196, 196);

        public static readonly Color LightGrey1 = Color.FromArgb(211, 213, 214);
        public static readonly Color LightGrey2 = Color.FromArgb(189, 192, 194);
        public static readonly Color LightGrey3 = Color.FromArgb(237, 238, 240);
        public static readonly Color LightGrey4 = Color.FromArgb(250, 250, 250);

        public static readonly Color DarkGrey1 = Color.FromArgb(78, 86, 92);
        public static readonly Color DarkGrey2 = Color.FromArgb(81, 82, 81);

        public static readonly Color DarkBlue1 = Color.FromArgb(10, 24, 51);
        public static readonly Color DarkBlue2 = Color.FromArgb(34, 44, 51);
        public static readonly Color DarkBlue3 = Color.FromArgb(108, 116, 133);
        public static readonly Color DarkBlue4 = Color.FromArgb(59, 70, 92);
        public static readonly Color LightBlue1 = Color.FromArgb(0, 129, 165);

        public static readonly Color Red1 = Color.FromArgb(250, 88, 88);
        public static readonly Color Red2 = Color.FromArgb(211, 47, 47);

        public static readonly Color Orange1 = Color.FromArgb(251, 140, 0);
        public static readonly Color Orange2 = Color.FromArgb(248, 130, 5);

        /// <summary>
        /// At 253 on every channel this is just short of pure white, so it never equals Color.White
        /// and shows as off-white next to it.
        /// </summary>
        public static readonly Color White1 = Color.FromArgb(253, 253, 253);


        public static readonly Color GreenBannerBorderColor = Color.FromArgb(208, 231, 224);

        public static readonly Color SessionExpiresBannerColor = Color.FromArgb(255, 243, 224);

        public static readonly Color SessionExpiresBannerBorderColor = Color.FromArgb(255, 198, 114);

        /// <summary>
        /// Holds the same RGB (252,234,237) as RedBannerBackColor. The two are separate fields, so
        /// editing one leaves the other unchanged.
        /// </summary>
        public static readonly Color ErrorBannerColor = Color.FromArgb(252, 234, 237);

        public static readonly Color ErrorBannerBorderColor = Color.FromArgb(235, 51, 51);

        public static readonly Color UserInfoTextColor = Color.FromArgb(74, 74, 74);
        public static readonly Color UserInfoBackColor = Color.FromArgb(241, 241, 241);
        public static readonly Color RedBannerBackColor = Color.FromArgb(252, 234, 237);
    }
}
