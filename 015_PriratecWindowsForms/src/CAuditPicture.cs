/*
 * Shows a stamp image for an audit state by loading a PNG embedded in the assembly. The resource
 * name combines the PictureType with a suffix for the current UI collation. Setting PictureType,
 * or constructing the control outside design mode, calls SetImage, which releases the previous
 * bitmap and keeps the new one in imageBitmap, exposed through ShowImage. DataMember and
 * ExternalBinding only store values here.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Priratec.Global;
using Priratec.Windows.Forms.Helpers;

namespace Priratec.Windows.Forms
{
    [ToolboxItem(true), DesignTimeVisible(true)]
    [ToolboxBitmap(typeof(PictureBox))]
    public class CAuditPicture : PictureBox
    {
        #region Fields

        private string _DataParent = string.Empty;
        private EAuditPictureType _PictureType;
        internal Bitmap imageBitmap;
        private string _Text;
        private bool _ExternalBinding;

        #endregion

        #region Properties

        public bool ExternalBinding
        {
            get { return _ExternalBinding; }
            set { _ExternalBinding = value; }
        }


        /// <summary>
        /// Declared with the same name as Control.Text, so access through this type reads and
        /// writes the private field and not the base control's text.
        /// </summary>
        [Browsable(false)]
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
        
        /// <summary>
        /// Holds the bitmap last loaded by SetImage, which is null after the Custom type is chosen.
        /// </summary>
        [Browsable(false)]
        public Bitmap ShowImage
        {
            get { return imageBitmap; }
            set { imageBitmap = value; }
        }

        /// <summary>
        /// 数据成员( 格式为: 关系名.字段名 ).
        /// </summary>
        [Category("OnlineERP"), Description("数据成员(格式为: 关系名.字段名)"),
        DefaultValue(""), Browsable(true)]
        public string DataMember
        {
            get { return _DataParent; }
            set { _DataParent = value; }
        }

        [Category("OnlineERP"), Description("图像类型(Approved:已审核, Posted:已过账)"),
        DefaultValue(""), Browsable(true)]
        public EAuditPictureType PictureType
        {
            get { return _PictureType; }
            set 
            { 
                // The new type takes effect at once, because SetImage reloads the bitmap.
                _PictureType = value;
                SetImage();
            }
        }

        #endregion

        public CAuditPicture()
        {
            //default size
            this.Size = new Size(89, 36);

            if (!this.DesignMode)
            {
                SetImage();
            }
        }

        public void SetImage()
        {
            string imageFilePrefix = string.Empty;
            // Default and EnUS give the suffix _0, ZhCN gives _1 and ZhTW gives _2. Any other
            // collation leaves the suffix empty, so the name ends in e.g. Approved.png.
            switch (CollationHelper.UICollation)
            { 
                case Priratec.Global.ECollation.Default:
                case Priratec.Global.ECollation.EnUS:
                    imageFilePrefix = "_0";
                    break;
                case Priratec.Global.ECollation.ZhCN:
                    imageFilePrefix = "_1";
                    break;
                case Priratec.Global.ECollation.ZhTW:
                    imageFilePrefix = "_2";
                    break;
            }

            // The old bitmap is disposed unless it is the one currently assigned to Image, which
            // the control still draws.
            if (imageBitmap != null && imageBitmap != this.Image)
            {
                imageBitmap.Dispose();
                imageBitmap = null;
            }

            // For example, ZhCN with Posted loads
            // Priratec.Windows.Forms.EmbeddedImages.Posted_1.png, resolved against this type's
            // assembly.
            switch (_PictureType)
            { 
                case EAuditPictureType.Approved:
                    imageBitmap = CEmbedResourceHelper.LoadBitmap(Type.GetType("Priratec.Windows.Forms.CAuditPicture"),
                           string.Format("Priratec.Windows.Forms.EmbeddedImages.Approved{0}.png", imageFilePrefix));
                    break;
                case EAuditPictureType.Posted:
                    imageBitmap = CEmbedResourceHelper.LoadBitmap(Type.GetType("Priratec.Windows.Forms.CAuditPicture"),
                           string.Format("Priratec.Windows.Forms.EmbeddedImages.Posted{0}.png", imageFilePrefix));
                    break;
                case EAuditPictureType.Invalid:
                    imageBitmap = CEmbedResourceHelper.LoadBitmap(Type.GetType("Priratec.Windows.Forms.CAuditPicture"),
                           string.Format("Priratec.Windows.Forms.EmbeddedImages.Invalid{0}.png", imageFilePrefix));
                    break;
                case EAuditPictureType.Custom:
                    // Custom loads nothing, so any image for it must come through ShowImage.
                    imageBitmap = null;
                    break;
            }

          
        }
    }
}
