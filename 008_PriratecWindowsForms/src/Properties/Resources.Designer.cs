/*
 * Stands in for the generated strongly typed class over Resources.resx, whose art is not in the
 * folder: every image the code names is embedded from the blank placeholder Blank.png (the login
 * backgrounds from the one-colour LoginBG.png, so that the white labels stay readable). Menu1..12,
 * MenuArrow and Menusw (each with an "_1" hover twin) are read by name through ResourceManager.
 */
namespace Priratec.Windows.Forms.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Priratec.Windows.Forms.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap BG
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("BG", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Card
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Card", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Card_1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Card_1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Close
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Close", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Close_1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Close_1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Def
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Def", resourceCulture); }
        }

        internal static System.Drawing.Bitmap DEF_1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("DEF_1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap IC
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("IC", resourceCulture); }
        }

        internal static System.Drawing.Bitmap IC_1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("IC_1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap JB
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("JB", resourceCulture); }
        }

        internal static System.Drawing.Bitmap JB_1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("JB_1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Member
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Member", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Member_1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Member_1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap PC
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("PC", resourceCulture); }
        }

        internal static System.Drawing.Bitmap PC_1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("PC_1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap POSSale
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("POSSale", resourceCulture); }
        }

        internal static System.Drawing.Bitmap POSSale_1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("POSSale_1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap SB
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SB", resourceCulture); }
        }

        internal static System.Drawing.Bitmap SB_1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SB_1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Touch
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Touch", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Touch_1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Touch_1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Group_cn
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Group_cn", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Group_en
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Group_en", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Group_tw
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Group_tw", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Groupico
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Groupico", resourceCulture); }
        }

        internal static System.Drawing.Bitmap LoginBG_0
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("LoginBG_0", resourceCulture); }
        }

        internal static System.Drawing.Bitmap LoginBG_1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("LoginBG_1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap LoginBG_2
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("LoginBG_2", resourceCulture); }
        }

        internal static System.Drawing.Bitmap MenuArrowDown
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MenuArrowDown", resourceCulture); }
        }

        internal static System.Drawing.Bitmap MenuArrowDown_1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MenuArrowDown_1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap MenuArrowRight
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MenuArrowRight", resourceCulture); }
        }

        internal static System.Drawing.Bitmap MenuArrowRight_1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MenuArrowRight_1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap keyboard
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("keyboard", resourceCulture); }
        }
    }
}
