/*
 * Shows one picture held as raw bytes and lets the user replace it with a BMP or JPG file by
 * double-clicking. Pressing Save passes the picture bytes to SaveImage subscribers, and pressing
 * Clear passes them null. The current bytes live in _imageMs, a MemoryStream that GetImage, the
 * double-click loader and ClearImage close before they replace or drop it. ShowImage is the entry
 * point for stored bytes. Close releases the picture and stream and then only hides the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Priratec.Global;
namespace Priratec.Windows.Forms
{
    public class CMImageShow : CDetailBaseForm
    {
        #region 变量-----
        private CLabel cLabel1;
        private CButtonXP xpBtnSave;
        private CButtonXP xpBtnClose;
        private OpenFileDialog dialogPic;
        private CPictureBox cImage;
        private CButtonXP btnPicAll;
        private CButtonXP btnPicExtand;
        private CButtonXP btnPicCenter;
        private CButtonXP btnClear;
        /// <summary>
        /// Kept open while its picture is displayed, because an Image built with Image.FromStream
        /// needs its stream for the image's lifetime.
        /// </summary>
        private MemoryStream _imageMs;
        private bool _canSave = true;
        /// <summary>
        /// Backing delegate for SaveImage; it is null while nobody is subscribed.
        /// </summary>
        private ImageHandler bdh = null; // 声明delegate 
        #endregion

        #region 构造函数
        public CMImageShow()
        {          
            InitializeComponent();
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMImageShow));
            this.cImage = new Priratec.Windows.Forms.CPictureBox();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.xpBtnSave = new Priratec.Windows.Forms.CButtonXP();
            this.xpBtnClose = new Priratec.Windows.Forms.CButtonXP();
            this.dialogPic = new System.Windows.Forms.OpenFileDialog();
            this.btnPicAll = new Priratec.Windows.Forms.CButtonXP();
            this.btnPicExtand = new Priratec.Windows.Forms.CButtonXP();
            this.btnPicCenter = new Priratec.Windows.Forms.CButtonXP();
            this.btnClear = new Priratec.Windows.Forms.CButtonXP();

            this.palMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cImage)).BeginInit();
            this.SuspendLayout();
            // 
            // palMain
            // 
            this.palMain.Controls.Add(this.btnPicAll);
            this.palMain.Controls.Add(this.btnPicExtand);
            this.palMain.Controls.Add(this.btnPicCenter);
            this.palMain.Controls.Add(this.cImage);
            this.palMain.Controls.Add(this.xpBtnSave);
            this.palMain.Controls.Add(this.xpBtnClose);
            this.palMain.Controls.Add(this.cLabel1);
            this.palMain.Controls.Add(this.btnClear);
            resources.ApplyResources(this.palMain, "palMain");
            // 
            // cImage
            // 
            this.cImage.BackColor = System.Drawing.Color.White;
            this.cImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.cImage, "cImage");
            this.cImage.Name = "cImage";
            this.cImage.TabStop = false;
            this.cImage.DoubleClick += new System.EventHandler(this.cImage_DoubleClick);
            // 
            // cLabel1
            // 
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.DataMember = null;
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // xpBtnSave
            // 
            this.xpBtnSave.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.xpBtnSave, "xpBtnSave");
            this.xpBtnSave.Name = "xpBtnSave";
            this.xpBtnSave.Click += new System.EventHandler(this.xpBtnSave_Click);
            // 
            // xpBtnClose
            // 
            this.xpBtnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.xpBtnClose, "xpBtnClose");
            this.xpBtnClose.Name = "xpBtnClose";
            this.xpBtnClose.Click += new System.EventHandler(this.xpBtnClose_Click);
            // 
            // btnPicAll
            // 
            this.btnPicAll.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnPicAll, "btnPicAll");
            this.btnPicAll.Name = "btnPicAll";
            this.btnPicAll.Click += new System.EventHandler(this.btnPicAll_Click);
            // 
            // btnPicExtand
            // 
            this.btnPicExtand.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnPicExtand, "btnPicExtand");
            this.btnPicExtand.Name = "btnPicExtand";
            this.btnPicExtand.Click += new System.EventHandler(this.btnPicExtand_Click);
            // 
            // btnPicCenter
            // 
            this.btnPicCenter.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnPicCenter, "btnPicCenter");
            this.btnPicCenter.Name = "btnPicCenter";
            this.btnPicCenter.Click += new System.EventHandler(this.btnPicCenter_Click);
            // 
            // btnClear
            //
            this.btnClear.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);            
            // 
            // CMImageShow
            // 
            this.Name = "CMImageShow";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.FrmImage_Load);
            this.DoubleClick += new System.EventHandler(this.cImage_DoubleClick);
            this.palMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cImage)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion     

        #region 属性
        /// <summary>
        /// 是否可以保存图档
        /// </summary>
        public bool CanSave
        {
            get
            {
                return _canSave;
            }
            set
            {
                _canSave = value;
                // Read-only mode hides Clear and Save, and _canSave also blocks loading by
                // double-click.
                btnClear.Visible=_canSave;
                xpBtnSave.Visible = _canSave;
            }
        }
        #endregion
        #region 事件
        // 声明事件 
        public event ImageHandler SaveImage
        {
            // Combine with a null bdh returns the new handler, and removing the last handler
            // returns null, which OnSavePicture checks for.
            add { bdh = (ImageHandler)System.Delegate.Combine(bdh, value); }
            remove { bdh = (ImageHandler)System.Delegate.Remove(bdh, value); }
        }
        /// <summary>
        /// 保存图档
        /// </summary>
        /// <param name="e"></param>
        public void OnSavePicture(ImageEventArgs e)//参数e包含事件需要的数据
        {
            if (bdh != null) 
                bdh(this,e); 
        }
        #endregion

        #region 方法
        /// <summary>
        /// Expects img to be a byte[]; any other type, or bytes that are not an image, show the
        /// exception message and return null.
        /// </summary>
        private System.Drawing.Image GetImage(object img)
        {
            try
            {
                Image bmap = null;
                if (_imageMs != null)
                {
                    _imageMs.Close();
                    GC.Collect(GC.GetGeneration(_imageMs));
                }
                _imageMs = new MemoryStream((byte[])img);
                bmap = Image.FromStream(_imageMs);
                return bmap;
            }
            catch (Exception ex) { CMessageBox.Show(ex.Message.ToString()); }
            return null;
        }

        private void SetPosition()
        {
            // The form is centred in its parent, so Parent must be set before Load. For example, a
            // 800x600 parent and a 400x300 form give location (200,150).
            if (this.Parent.Parent != null)
            {
                this.Location = new Point(this.Parent.Width / 2 - this.Width / 2, this.Parent.Height / 2 - this.Height / 2);
            }
        }
        private void xpBtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void xpBtnSave_Click(object sender, EventArgs e)
        {
            if (_imageMs != null)
            {
                object img = null;
                // GetBuffer throws for a stream built over an existing array, as ShowImage's is;
                // the empty catch then leaves img null and no event is raised. For a file-loaded
                // stream, the buffer can be longer than the stream's Length.
                try{img = _imageMs.GetBuffer();}catch{}
                if (img != null)
                {
                    ImageEventArgs ex = new ImageEventArgs(img);
                    this.OnSavePicture(ex);
                    GC.Collect(GC.GetGeneration(img));
                    img = null;
                }

            }
        }
        /// <summary>
        /// Empties the display and raises SaveImage with a null CImage, so subscribers can clear
        /// their stored picture.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e) //赋空值
        {
            ClearImage();
            ImageEventArgs ex = new ImageEventArgs(null);
            this.OnSavePicture(ex);
        }
        private void cImage_DoubleClick(object sender, EventArgs e)
        {
            if (_canSave)
            {
                dialogPic.Filter = "All(*.BMP;*.JPG)|*.BMP;*.JPG" + "|JPEG(*.JPG)|*.JPG" + "|Binmaps(*.BMP)|*.BMP";
                if (dialogPic.ShowDialog() != DialogResult.OK) return;
                string filepath = dialogPic.FileName;
                if (!String.IsNullOrEmpty(filepath))
                {
                    FileInfo file = new FileInfo(filepath);
                    if (file.Exists)
                    {
                        // Image.FromFile keeps the file locked until img is disposed below.
                        Image img = Image.FromFile(filepath);
                        if (_imageMs != null)
                        {
                            _imageMs.Close();
                            GC.Collect(GC.GetGeneration(_imageMs));
                        }
                        _imageMs = new MemoryStream();
                        // Every source is re-encoded as JPEG, so the size limit applies to the
                        // JPEG output and not to the file on disk.
                        img.Save(_imageMs, ImageFormat.Jpeg);
                        // Output above 300000 bytes is rejected; for example, a 450000-byte
                        // encoding shows the hint and leaves _imageMs null, so Save then does
                        // nothing.
                        if (_imageMs.Length > 300000)
                        {
                            CMessageBox.Show(ResourceHelper.ResourceManager["SYS.HINT.SIZEERROR"]);
                            _imageMs.Close();
                            _imageMs = null;
                        }
                        else
                        {
                            // Save leaves the position at the end, so it is rewound before
                            // decoding.
                            _imageMs.Position = 0;
                            cImage.Image = Image.FromStream(_imageMs);
                        }
                        img.Dispose();
                        GC.Collect();
                    }
                }
            }
        }
        private void FrmImage_Load(object sender, EventArgs e)
        {
            SetPosition();
        }
        private void btnPicCenter_Click(object sender, EventArgs e)
        {
            cImage.SizeMode = PictureBoxSizeMode.CenterImage;
        }
        private void btnPicExtand_Click(object sender, EventArgs e)
        {
            cImage.SizeMode = PictureBoxSizeMode.StretchImage;
        }
        private void btnPicAll_Click(object sender, EventArgs e)
        {
            // The same Image instance is shown modally, and the viewer form is disposed when it
            // closes.
            using(CMImageMaxShow fr = new CMImageMaxShow())
            {
                fr.Image = cImage.Image;
                fr.ShowDialog();
            }
        }
        /// <summary>
        /// 显示图档
        /// </summary>
        /// <param name="img"></param>
        public void ShowImage(object img)
        {
            // Clears first, so a null img leaves the form empty.
            ClearImage();
            if (img != null)
                cImage.Image = GetImage(img);
        }
        public void ClearImage()
        {
            if (cImage.Image != null)
            {
                // The picture is detached before it is disposed, so the picture box never paints a
                // disposed image.
                Image tmp = cImage.Image;
                cImage.Image = null;
                tmp.Dispose();
                GC.Collect();
            }
            if (_imageMs != null)
            {
                _imageMs.Close();
                GC.Collect(GC.GetGeneration(_imageMs));
                _imageMs = null;
            }
        }
        /// <summary>
        /// This hides Form.Close rather than overriding it, so only calls through a CMImageShow
        /// reference, such as the Close button's, run this version.
        /// </summary>
        public new  void Close()
        {          
                ClearImage();           
                this.Visible = false;
            
        }

        #endregion
        /// <summary>
        /// 自定义事件，用于保存图档
        /// </summary>
        public class ImageEventArgs : EventArgs
        {
            /// <summary>
            /// Holds the picture bytes passed to SaveImage, or null for a clear.
            /// </summary>
            private object _img;      
            /// <summary>
            /// 构造函数中包含参数
            /// </summary>
            /// <param name="image"></param>
            public ImageEventArgs(object image)
            {
                _img = image;
            }

            public object CImage
            {
                get
                {
                    return _img;
                }
            }
        }

        public delegate void ImageHandler(object sender, ImageEventArgs e);//声明新的委托 
    }
}
