/*
 * Static handlers for Windows Forms Binding Format and Parse events, converting values between a
 * data source and a bound control. Most handlers first check DesiredType and leave the value alone
 * when the target type differs, then map DBNull or empty input to a fixed default before
 * converting. Several handlers form pairs that run in opposite directions, for example "T"/"F" or
 * "Y"/"N" text against bool, and a one-based stored number against a zero-based ComboBox index.
 * Some handlers cast sender to the Binding so they can inspect its control: its format, its combo
 * items or its audit picture. No state is kept between calls.
 */
using System;
using System.Windows.Forms;
using Priratec.Windows.Forms.Interface;
using System.Drawing; 
namespace Priratec.Windows.Forms.Helpers
{
    /// <summary>
    /// 转换辅助类
    /// </summary>
    public static class CConvertHelper
    {
        /// <summary>
        /// Trims surrounding whitespace, then upper-cases using the current culture; for example "
        /// abc " becomes "ABC".
        /// </summary>
        public static string DecorateString(string source)
        {

            return source.Trim().ToUpper();
              
        }
        /// <summary>
        /// 将数字转换为字符串
        /// </summary>
        public static void DecimalToString(object sender, ConvertEventArgs cevent)
        {
            //检查是否需要格式转换
            if (cevent.DesiredType != typeof(string))
            {
                return;
            }
            //如果值为空，则设定默认值
            if (cevent.Value is DBNull)
            {
                cevent.Value = string.Empty;
                return;
            }
            // The sender is the Binding that raised the event, and its Control decides which
            // format string is used.
            Binding bin = sender as Binding;
            //如果是实现了ITextControl接口的控件，则按照格式显示
            ITextControl textControl = bin.Control as ITextControl;
            if (textControl != null)
            {
                cevent.Value = ((decimal)cevent.Value).ToString(textControl.Format);
            }
            else
            {
                // The fallback gives two fixed decimals, so 3.14159m becomes "3.14" and 5m becomes
                // "5.00".
                cevent.Value = ((decimal)cevent.Value).ToString("F2");
            }
        }

        /// <summary>
        /// 将字符串转换为数字
        /// </summary>
        public static void StringToDecimal(object sender, ConvertEventArgs cevent)
        {
            if (cevent.DesiredType != typeof(decimal))
            {
                return;
            }
            // Blank or whitespace-only text is stored as DBNull instead of being parsed, so
            // clearing the box empties the field.
            if ((cevent.Value != null) && cevent.Value.ToString().Trim().Length == 0)
            {
                cevent.Value = DBNull.Value;
                return;
            }
            // NumberStyles.Currency accepts the current culture's currency symbol, thousands
            // separators and parentheses, and a null provider means the current culture; for
            // example "1,234.50" becomes 1234.50m.
            cevent.Value=decimal.Parse(cevent.Value.ToString(),System.Globalization.NumberStyles.Currency,null);
        }


        public static void StringToBoolean(object sender, ConvertEventArgs cevent)
        {
            if (cevent.DesiredType != typeof(bool))
            {
                return;
            }
            if (cevent.Value is DBNull)
            {
                cevent.Value = false;
                return;
            }
            // The comparison is exact and case-sensitive, so only "T" gives true, while "t" or
            // "True" give false.
            cevent.Value = cevent.Value.ToString().Equals("T") ? true : false;
        }
        public static void StringToBoolean1(object sender, ConvertEventArgs cevent)
        {
            if (cevent.DesiredType != typeof(bool))
            {
                return;
            }
            if (cevent.Value is DBNull)
            {
                cevent.Value = false;
                return;
            }
            // Same rule as above but with "Y", so "y" or "Yes" give false.
            cevent.Value = cevent.Value.ToString().Equals("Y") ? true : false;
        }
        public static void BooleanToString(object sender, ConvertEventArgs cevent)
        {
            if (cevent.DesiredType != typeof(string))
            {
                return;
            }
            // Counterpart of StringToBoolean, writing true back as "T" and false as "F".
            if((bool)cevent.Value)
                cevent.Value="T";
            else
                cevent.Value="F";
        }

        public static void BooleanToString1(object sender, ConvertEventArgs cevent)
        {
            if (cevent.DesiredType != typeof(string))
            {
                return;
            }
            // Counterpart of StringToBoolean1, writing "Y" or "N".
            if ((bool)cevent.Value)
                cevent.Value = "Y";
            else
                cevent.Value = "N";
        }
        public static void IntegerToDecimal(object sender, ConvertEventArgs cevent)
        {
            // Null, DBNull and empty text all become a boxed int 0 rather than a decimal.
            if (cevent.Value == null || cevent.Value is DBNull || cevent.Value.ToString().Length == 0)
            {
                cevent.Value = 0;
                return;
            }
            cevent.Value = Convert.ToDecimal(cevent.Value);
        }
        public static void DecimalToInteger(object sender, ConvertEventArgs cevent)
        {
            // Values that convert to zero or less are stored as DBNull. Convert.ToInt32 rounds to
            // the nearest integer with ties to even, so 0.4m stores DBNull and 7.6m stores 8.
            if (cevent.Value == null || Convert.ToInt32(cevent.Value) <= 0)
            {
                cevent.Value = DBNull.Value;
                return;
            }
            cevent.Value = Convert.ToInt32(cevent.Value);
        }

        public static void IntegerToString(object sender, ConvertEventArgs cevent)
        {
            if (cevent.Value is DBNull || cevent.Value.ToString().Length == 0)
            {
                cevent.Value = string.Empty;
                return;
            }
            // ChangeType targets whatever DesiredType the binding requests, so this handler is not
            // limited to string output.
            cevent.Value = Convert.ChangeType(cevent.Value, cevent.DesiredType);
        }
        public static void StringToInteger(object sender, ConvertEventArgs cevent)
        {
            // Empty text is stored as DBNull; any other text is converted by ChangeType.
            if(cevent.Value==null || cevent.Value.ToString().Length==0)
            {
                cevent.Value = DBNull.Value;
                return;
            }
            cevent.Value = Convert.ChangeType(cevent.Value, cevent.DesiredType);
        }
        public static void SetComboIndex1(object sender, ConvertEventArgs cevent)
        {
            ComboBox cmb = (sender as Binding).Control as ComboBox;
            if (cmb != null && cmb.Items != null)
            {
                for (int i = 0; i < cmb.Items.Count; i++)
                {
					// Matches on item text, and the first match wins, so duplicate item texts
					// resolve to the lower index.
					if(cmb.Items[i].ToString() == Convert.ToString(cevent.Value))
					{
                        cevent.Value = i;
                        return;
                    }
                }
            }
            // No match, or no ComboBox, gives -1, which means nothing is selected.
            cevent.Value = -1;
        }
        public static void GetComboIndex1(object sender, ConvertEventArgs cevent)
        {
            ComboBox cmb = (sender as Binding).Control as ComboBox;
            // When nothing is selected, the value is left unchanged.
            if (cmb != null && cmb.SelectedItem != null)
            {
                cevent.Value = cmb.SelectedItem.ToString();
            }
        }
        public static void SetComboIndex(object sender, ConvertEventArgs cevent)
        {
            if (cevent.DesiredType != typeof(int)) return;
            
            if (cevent.Value is DBNull || cevent.Value.ToString().Length==0)
            {
                cevent.Value = -1;
                return;
            }
            // The stored value is one-based, so "3" selects index 2 and "0" gives -1.
            int indexValue = Convert.ToInt32(cevent.Value.ToString())-1;
            Binding binding = sender as Binding;
            if (binding != null)
            {
                if (binding.Control is ComboBox)
                {
                    // An index past the last item falls back to -1; for example, with 3 items a
                    // stored "5" gives index 4, which is greater than 2, so the result is -1.
                    if( (binding.Control as ComboBox).Items.Count-1<indexValue) indexValue=-1;
                }
            }
            cevent.Value = indexValue;
        }
        public static void GetComboIndex(object sender, ConvertEventArgs cevent)
        {
            if (cevent.DesiredType != typeof(string)) return;
            // Reverses SetComboIndex: index 2 is stored as "3", and index -1 is stored as "0".
            cevent.Value = Convert.ToString((int)cevent.Value + 1);
        }

        public static void BytesToImage(object sender, ConvertEventArgs cevent)
        {
            if (cevent.DesiredType != typeof(Image))
            {
                return;
            }
            if (cevent.Value is DBNull)
            {
                // DBNull becomes a 1x1 bitmap, so the control still receives an Image.
                cevent.Value = new Bitmap(1, 1);
            }
            else
            {
                byte[] imageBytes = (byte[])cevent.Value;
                if (imageBytes.Length > 0)
                {
                    using (System.IO.MemoryStream mstream = new System.IO.MemoryStream(imageBytes, true))
                    {
                        // The stream already wraps the array, so this write puts the same bytes
                        // back. Rewinding the position afterwards lets FromStream read from the
                        // start.
                        mstream.Write(imageBytes, 0, imageBytes.Length);
                        mstream.Position = 0;
                        using (Image streamImage = Image.FromStream(mstream))
                        {
                            // The image is copied into a new Bitmap because an image loaded from a
                            // stream needs that stream to stay open; the copy survives when both
                            // the stream and streamImage are disposed.
                            cevent.Value = new Bitmap(streamImage);
                        }
                    }
                } 
            }
        }
        public static void ImageToBytes(object sender, ConvertEventArgs cevent)
        {
            // A null value becomes a one-byte array even before the type check.
            if (cevent.Value == null)
            {
                cevent.Value = new Byte[1];
                return;
            }
            if (cevent.DesiredType != typeof(byte[]))
            {
                return;
            }
            if(cevent.Value == null)
            {
                cevent.Value= new Byte[1];
                return;
            }
            if (cevent.Value is Bitmap)
            {
              cevent.Value=cevent.Value;
            }
            else
            {
                cevent.Value = (byte[])cevent.Value;
            }
        }
        public static void AuditTextToImage(object sender, ConvertEventArgs e)
        {
            Binding auditBinding = sender as Binding;
            bool showImage=false;
            // DBNull or empty text counts as not audited; any text other than "F" counts as
            // audited.
            if(e.Value is DBNull || e.Value.ToString().Length==0) 
            {
                showImage=false;
            }
            else
            {
                showImage=(e.Value.ToString()!="F");
            }
            if (!showImage)
            {
                // The value passed on is the inverse of showImage: true when not audited, and
                // false in the other branch.
                e.Value = true;
                CAuditPicture auditPic = auditBinding.Control as CAuditPicture;
                if (auditPic != null)
                {                    
                    if (!auditPic.ExternalBinding)//如果不是外接图片，则清空绑定内容，显示控件上的图片
                    {                        
                        (auditBinding.Control as PictureBox).Image = null;                        
                    }
                }
            }
            else
            {
                CAuditPicture auditPic = auditBinding.Control as CAuditPicture;
                if (auditPic != null)
                {
                    // In the audited state the control displays its ShowImage picture.
                    auditPic.Image = auditPic.ShowImage;                   
                }
                e.Value = false;
            }                      
        }
    }
}
