/*
 * Loads four embedded font resources into private font collections and hands their families out
 * through a static lookup. The private constructor copies each resource's bytes into unmanaged
 * memory and adds them to the collection matching its enum value. GetFontFamily maps an enum value
 * back to that collection, so callers never create the class themselves.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Text;
using DraroTix.Properties;

namespace DraroTix.Controls
{
    /// <summary>
    /// Loads the embedded typefaces once, on first use of the static instance, with one collection
    /// per face.
    /// </summary>
    public class CustomFonts
    {
        #region Constuctor
        /// <summary>
        /// Instance is built during the type's static initialization, which runs before
        /// GetFontFamily first reads it. Reading the DefaultFont constant does not trigger that
        /// initialization.
        /// </summary>
        static CustomFonts Instance { get; } = new CustomFonts();
        private CustomFonts()
        {
            // The four collections come from field initializers, which run before this constructor
            // body, so each one exists when its font is added.
            LoadPrivateFont(CustomFontFamily.Roboto_Light, Resources.Roboto_Light);
            LoadPrivateFont(CustomFontFamily.Roboto_Regular, Resources.Roboto_Regular);
            LoadPrivateFont(CustomFontFamily.Roboto_Medium, Resources.Roboto_Medium);
            LoadPrivateFont(CustomFontFamily.Roboto_Bold, Resources.Roboto_Bold);
        }
        #endregion

        #region Defintions
        public enum CustomFontFamily
        {
            Roboto_Light, 
            Roboto_Regular, 
            Roboto_Medium, 
            Roboto_Bold, 
        }

        private PrivateFontCollection pfc_light = new PrivateFontCollection(); 
        private PrivateFontCollection pfc_regular = new PrivateFontCollection();
        private PrivateFontCollection pfc_medium = new PrivateFontCollection(); 
        private PrivateFontCollection pfc_bold = new PrivateFontCollection(); 

        /// <summary>
        /// This is a system font name kept apart from the embedded faces, and this class never
        /// loads it.
        /// </summary>
        public const string DefaultFont = "Segoe UI";
        #endregion

        #region Methods
        /// <summary>
        /// The unmanaged copy is never freed, so the memory the font was added from stays valid for
        /// as long as the collection is used.
        /// </summary>
        private void LoadPrivateFont(CustomFontFamily family, byte[] fnt)
        {
            IntPtr ptrData = Marshal.AllocCoTaskMem(fnt.Length);

            Marshal.Copy(fnt, 0, ptrData, fnt.Length);

            // The enum value picks which collection receives the font. Any value outside the four
            // cases falls to default and adds no font.
            switch (family)
            {
                case CustomFontFamily.Roboto_Light:
                    pfc_light.AddMemoryFont(ptrData, fnt.Length);
                    break;
                case CustomFontFamily.Roboto_Medium:
                    pfc_medium.AddMemoryFont(ptrData, fnt.Length);
                    break;
                case CustomFontFamily.Roboto_Regular:
                    pfc_regular.AddMemoryFont(ptrData, fnt.Length);
                    break;
                case CustomFontFamily.Roboto_Bold:
                    pfc_bold.AddMemoryFont(ptrData, fnt.Length);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Each collection holds one font, so Families[0] is its only family.
        /// </summary>
        public static FontFamily GetFontFamily(CustomFontFamily family)
        {
            switch (family)
            {
                case CustomFontFamily.Roboto_Light:
                    return Instance.pfc_light.Families[0];
                case CustomFontFamily.Roboto_Medium:
                    return Instance.pfc_medium.Families[0];
                case CustomFontFamily.Roboto_Regular:
                    return Instance.pfc_regular.Families[0];
                case CustomFontFamily.Roboto_Bold:
                    return Instance.pfc_bold.Families[0];
                default:
                    // This is reached by a value outside the four cases, such as an integer cast
                    // to the enum, instead of returning a family.
                    throw new Exception($"CustomFonts does not contains {family}");
            }
        }
        #endregion
    }

}
