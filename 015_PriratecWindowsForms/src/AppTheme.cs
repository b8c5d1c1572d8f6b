/*
 * Holds the shared look of the forms library as static values: fonts in four size tiers, each in
 * an Arial and a 宋体 form, and fixed colours for buttons, grids, inputs and pickers. Font is the
 * only field that can be reassigned. IsSmall, IsNormal, IsLarge and IsExtraLarge read it each time
 * they are called, and ControlHeight builds on them, so assigning a new Font changes every one of
 * these results.
 */
using System.Drawing;

namespace Priratec.Windows.Forms
{
    public static class AppTheme
    {
        /// <summary>
        /// 是否使用新版本的主题
        /// </summary>
        public readonly static bool NewStyle = true;
        //原来UI的主题色
        public readonly static Color BackColorOld = Color.FromArgb(189, 222, 231);
        /// <summary>
        /// The current font, which callers may replace. It starts with the same description as
        /// NormalFont, so by default IsNormal is true and ControlHeight returns 22. A font that
        /// matches none of the eight presets below leaves every Is* check false.
        /// </summary>
        public static Font Font = new Font("Arial", 9.5f);
        /// <summary>
        /// The Arial presets step up by one point per tier, from 8.5 to 11.5.
        /// </summary>
        public static readonly Font SmallFont = new Font("Arial", 8.5f);
        public static readonly Font NormalFont = new Font("Arial", 9.5f);
        public static readonly Font LargeFont = new Font("Arial", 10.5f);
        public static readonly Font ExtraLargeFont = new Font("Arial", 11.5f);
        //中文字体
        public static readonly Font SmallFont_TW = new Font("宋体", 9.5f);
        /// <summary>
        /// Each 宋体 preset is one point larger than the Arial preset of its tier. SmallFont_TW at
        /// 9.5 therefore has the same size as NormalFont, and only the family name tells them
        /// apart.
        /// </summary>
        public static readonly Font NormalFont_TW = new Font("宋体", 10.5f);
        public static readonly Font LargeFont_TW = new Font("宋体", 11.5f);
        public static readonly Font ExtraLargeFont_TW = new Font("宋体", 12.5f);

        public static int ControlHeight
        {
            get
            {
                // The tiers are checked from small to extra large, and the first match wins.
                // Within a tier the 宋体 font gets one more than the Arial font. Example: with Font
                // set to a new 宋体 9.5 font, IsSmall is true and Font matches SmallFont_TW, so the
                // result is 22.
                if (IsSmall)
                    return Font.ToString() == SmallFont_TW.ToString() ? 22 : 21;

                if (IsNormal)
                    return Font.ToString() == NormalFont_TW.ToString() ? 23 : 22;

                if (IsLarge)
                    return Font.ToString() == LargeFont_TW.ToString() ? 25 : 24;

                // The extra large tier returns 25 for both families. The final 22 covers any font
                // that matches no preset.
                if (IsExtraLarge)
                    return 25;

                return 22;
            }
        }

        public static bool IsSmall
        {
            get
            {
                // Fonts are compared through their ToString text, not by reference, so a
                // separately created Font with the same description still counts as a match.
                return Font.ToString() == SmallFont.ToString() || Font.ToString() == SmallFont_TW.ToString();
            }
        }

        public static bool IsNormal
        {
            get
            {
                return Font.ToString() == NormalFont.ToString() || Font.ToString() == NormalFont_TW.ToString();
            }
        }

        public static bool IsLarge
        {
            get
            {
                return Font.ToString() == LargeFont.ToString() || Font.ToString() == LargeFont_TW.ToString();
            }
        }

        public static bool IsExtraLarge
        {
            get
            {
                return Font.ToString() == ExtraLargeFont.ToString() || Font.ToString() == ExtraLargeFont_TW.ToString();
            }
        }

        #region 界面配色
        //大界面背景
        public readonly static Color BackColor = Color.FromArgb(241, 241, 241);
        //控件线条颜色
        public readonly static Color BorderColor = Color.FromArgb(194, 199, 204);
        //RGB(21,97,173)
        public readonly static Color ButtonPrimaryNormalBackColor = Color.FromArgb(21, 97, 173);
        public readonly static Color ButtonPrimaryHoverBackColor = Color.FromArgb(133, 194, 255);
        /// <summary>
        /// A pressed primary button uses the same colour as its normal state; only hover uses the
        /// lighter blue.
        /// </summary>
        public readonly static Color ButtonPrimaryPressedBackColor = Color.FromArgb(21, 97, 173);
        public readonly static Color ButtonPrimaryDisableBackColor = Color.FromArgb(223, 229, 235);
        public readonly static Color ButtonPrimaryForeColor = Color.White;

        //RGB(21,97,173),白底按钮
        public readonly static Color ButtonDefaultNormalBackColor = Color.FromArgb(255, 255, 255);
        /// <summary>
        /// Default, small and material buttons share the same hover colour and the same pressed
        /// colour. They differ in their normal and disabled backgrounds.
        /// </summary>
        public readonly static Color ButtonDefaultHoverBackColor = Color.FromArgb(200, 225, 250);
        public readonly static Color ButtonDefaultPressedBackColor = Color.FromArgb(223, 229, 235);
        /// <summary>
        /// A disabled default button is grey, while the primary and small styles both use
        /// 223,229,235 when disabled.
        /// </summary>
        public readonly static Color ButtonDefaultDisableBackColor = Color.FromArgb(158, 158, 158);
        public readonly static Color ButtonDefaultBorderColor = Color.FromArgb(21, 97, 173);
        public readonly static Color ButtonDefaultForeColor = Color.FromArgb(21, 97, 173);

        //RGB(21,97,173),浅蓝底按钮
        public readonly static Color ButtonSmallNormalBackColor = Color.FromArgb(230, 240, 250);
        public readonly static Color ButtonSmallHoverBackColor = Color.FromArgb(200, 225, 250);
        public readonly static Color ButtonSmallPressedBackColor = Color.FromArgb(223, 229, 235);
        public readonly static Color ButtonSmallDisableBackColor = Color.FromArgb(223, 229, 235);
        public readonly static Color ButtonSmallForeColor = Color.FromArgb(21, 97, 173);

        //透明按钮
        public readonly static Color ButtonMaterialNormalBackColor = Color.Transparent;
        public readonly static Color ButtonMaterialHoverBackColor = Color.FromArgb(200, 225, 250);
        public readonly static Color ButtonMaterialPressedBackColor = Color.FromArgb(223, 229, 235);
        public readonly static Color ButtonMaterialDisableBackColor = Color.FromArgb(241, 241, 241);
        /// <summary>
        /// Color.Empty is the "no colour" value (its IsEmpty is true). It is a different value from
        /// the Color.Transparent used for the normal background.
        /// </summary>
        public readonly static Color ButtonMaterialBorderColor = Color.Empty;
        public readonly static Color ButtonMaterialForeColor = Color.Black;

        //表格表头底色
        public readonly static Color GridHeaderBackColor = Color.FromArgb(230, 236, 242);
        //表格表头文字颜色
        public readonly static Color GridHeaderForeColor = Color.Black;
        //表格底色
        public readonly static Color GridBackColor = Color.White;
        //表格网线颜色
        public readonly static Color GridLineColor = Color.FromArgb(204, 204, 204);
        //表格选中底色
        public readonly static Color GridSelectionBackColor = Color.FromArgb(72, 148, 224);
        //表格选中文字颜色
        public readonly static Color GridSelectionForeColor = Color.White;
        //表格选中文字颜色(只读)
        public readonly static Color GridSelectionForeColorReadOnly = Color.Black;
        //表格交错行颜色
        public readonly static Color GridAlternatingBackColor = Color.FromArgb(235, 245, 255);

        //文本输入的disable背景色
        public readonly static Color TextBoxDisableBackColor = Color.FromArgb(229, 229, 229);

        //多选框-外框颜色
        public readonly static Color CheckBoxBorderColor = Color.FromArgb(21, 97, 173);
        //多选框-选中框颜色
        public readonly static Color CheckBoxCheckColor = Color.FromArgb(21, 97, 173);

        //单选框-外框颜色
        public readonly static Color RadioBoxBorderColor = Color.FromArgb(21, 97, 173);
        //单选框-选中框颜色
        public readonly static Color RadioBoxCheckColor = Color.FromArgb(21, 97, 173);

        //进度条-进度颜色
        public readonly static Color ProgressBarColor = Color.FromArgb(0, 176, 255);

        //日期选择框-上方导航背景色
        public readonly static Color DataTimePickerBackColor = Color.FromArgb(21, 97, 173);
        //日期选择框-日历title背景色
        public readonly static Color DataTimePickerCalendarTitleBackColor = Color.White;

        #endregion
    }
}
