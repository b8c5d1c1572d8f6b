/*
 * Shows the images attached to one business document inside a detail panel, one at a time. The
 * caller sets BilId and BilNo and then calls ShowImage(), which loads every image row for that
 * document from the server and displays the first. The paging buttons move through those rows by
 * changing _index. The rotate buttons turn the displayed image in place. Each displayed image is
 * decoded from a MemoryStream kept in _imageMs, and ClearImage must run before an image is
 * replaced or the panel closes so the old image and its stream are released.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// CMloadFileImg 的摘要说明。
    /// </summary>
    public class CMloadFileImg : Priratec.Windows.Forms.CDetailBaseForm
    {
        private string _bilId; //单别
        private string _bilNo;//单号
        private string _bilItm = "0";//项次
        private string _srcBilNo = "";//来源单号
        private string _fileId; //档号
        private string _bilPgm; //上传单名
        private int _fileCount;//文件个数
        private string _isCancel;//作废标志
        private bool _hasCheck;//已经审核标志
        private System.ComponentModel.IContainer components;
        private CPictureBox cImage;
        private CLabel cLabel1;
        private CPanel cPanel1;
        private CButtonXP btnRight;
        private CButtonXP btnLeft;
        private CButtonXP btnLower;
        private CButtonXP btnUpper;
        /// <summary>
        /// Holds the rows fetched for the current document; each row's CONTENT column is expected
        /// to be a byte array, and the whole set is replaced on every reload.
        /// </summary>
        private Priratec.Common.CommonVar.PriratecDataSet _dsBilFile = new Priratec.Common.CommonVar.PriratecDataSet();//档案IMG
        /// <summary>
        /// The stream stays open while its image is shown, because an image decoded from a stream
        /// needs that stream for as long as the image is used.
        /// </summary>
        private System.IO.MemoryStream _imageMs;
        /// <summary>
        /// Zero-based position of the shown row in Tables[0]; it is valid only while that table has
        /// rows.
        /// </summary>
        private int _index;//图片序号
        private CButtonXP btnMax;


        #region 属性
        public string BilId
        {
            get { return _bilId; }
            set { _bilId = value; }
        }

        public string BilNo
        {
            get { return _bilNo; }
            set { _bilNo = value; }
        }

        public string BilItm
        {
            get { return _bilItm; }
            set { _bilItm = value; }
        }

        //来源单号
        public string SrcBilNo
        {
            get { return _srcBilNo; }
            set { _srcBilNo = value; }
        }

        //档号
        public string FileId
        {
            get { return _fileId; }
            set { _fileId = value; }
        }

        //上传单名
        public string BilPgm
        {
            get { return _bilPgm; }
            set { _bilPgm = value; }
        }

        //文件个数
        public int FileCount
        {
            get { return _fileCount; }
            set { _fileCount = value; }
        }

        //作废标志
        public string IsCancel
        {
            get { return _isCancel; }
            set { _isCancel = value; }
        }

        //已经审核标志
        public bool HasCheck
        {
            get { return _hasCheck; }
            set { _hasCheck = value; }
        }
        #endregion

        public CMloadFileImg()
        {
            InitializeComponent();
        }

        #region 显示档案图片
        //显示档案图片
        public void ShowImage()
        {
            // Refetches from the server each time, so a repeated call always starts again at the
            // first image.
            ReloadDataGrid();
        }

        //显示档案图片
        public void ShowImage(object img)
        {
            ClearImage();
            if (img != null)
            {
                this.cImage.Image = GetImage(img);
            }
        }

        #endregion

        #region 重载datagrid数据
        //重载datagrid数据
        private void ReloadDataGrid()
        {
            Dictionary<string, object> p = new Dictionary<string, object>();
            // Only the document type and number go into the request; the other properties are not
            // sent.
            p["GET_FILE"] = "T";
            p["BIL_ID"] = _bilId;
            p["BIL_NO"] = _bilNo;
            _dsBilFile = CDataSetDataManager.GetDataSet("MONBX.rem", p);
            _index = 0;
            // With no rows the previous image is cleared and all buttons are disabled.
            if (_dsBilFile.Tables[0].Rows.Count > 0)
            {
                ShowImage(_dsBilFile.Tables[0].Rows[_index]["CONTENT"]);
                btnLeft.Enabled = true;
                btnRight.Enabled = true;
                btnMax.Enabled = true;
                // Paging is only enabled when there is more to page through: with exactly one row,
                // rotate and full size work but the previous and next buttons stay disabled.
                if (_dsBilFile.Tables[0].Rows.Count > 1)
                {
                    btnUpper.Enabled = true;
                    btnLower.Enabled = true;
                }
            }
            else
            {
                ClearImage();
                btnLeft.Enabled = false;
                btnRight.Enabled = false;
                btnMax.Enabled = false;
                btnUpper.Enabled = false;
                btnLower.Enabled = false;
            }
        }
        #endregion

        #region 清空档案图片内存
        //清空档案图片内存
        public void ClearImage()
        {
            if (this.cImage.Image != null)
            {
                // The image is detached from the picture box before it is disposed, so the control
                // never paints an image that has already been disposed.
                Image cacheImage = this.cImage.Image;
                this.cImage.Image = null;
                cacheImage.Dispose();
                GC.Collect();
            }
            if (_imageMs != null)
            {
                _imageMs.Close();
                GC.Collect(GC.GetGeneration(_imageMs));
            }
        }
        #endregion

        #region 获得图片数据
        //获得图片数据
        private Image GetImage(object img)
        {
            try
            {
                Image cacheImage = null;
                // Closes the stream behind the previous image before it is replaced; ShowImage has
                // already disposed that image through ClearImage.
                if (_imageMs != null)
                {
                    _imageMs.Close();
                    GC.Collect(GC.GetGeneration(_imageMs));
                }
                _imageMs = new System.IO.MemoryStream((byte[])img);
                // A CONTENT value that is not a byte array or is not valid image data throws here
                // and is caught below.
                cacheImage = Image.FromStream(_imageMs);
                return cacheImage;
            }
            catch (Exception ex)
            {
                CMessageBox.Show(ex.Message.ToString());
                // A decode failure leaves the picture box empty and only shows a message.
                return null;
            }
        }
        #endregion

        #region 关闭
        private void cButtonXP1_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        //关闭
        public void Close()
        {
            // Hides the panel and releases the image memory, but keeps the panel so it can be
            // shown again.
            ClearImage();
            this.Visible = false;
        }
        #endregion

        #region 设置图片最大化显示
        private void btnMax_Click(object sender, EventArgs e)
        {
            using (CMImageMaxShow cImageMax = new CMImageMaxShow())
            {
                // Passes the image currently displayed, including any rotation applied to it.
                cImageMax.Image = this.cImage.Image;
                cImageMax.ShowDialog();
            }
        }
        #endregion

        #region 图片上移
        private void btnUpper_Click(object sender, EventArgs e)
        {
            if (_index == 0)
            {
                CMessageBox.Show("已经是第一张图片！");
                return;
            }
            // The new image is shown before _index moves. For example, at index 2 a click shows
            // row 1 and then sets _index to 1.
            ShowImage(_dsBilFile.Tables[0].Rows[_index - 1]["CONTENT"]);
            _index--;
        }
        #endregion

        #region 图片下移
        private void btnLower_Click(object sender, EventArgs e)
        {
            // At the last row, for example index 4 of 5 rows, the click stops and shows a message.
            if (_index == (_dsBilFile.Tables[0].Rows.Count - 1))
            {
                CMessageBox.Show("已经是最后一张图片！");
                return;
            }
            ShowImage(_dsBilFile.Tables[0].Rows[_index + 1]["CONTENT"]);
            _index++;
        }
        #endregion

        #region 图片右转
        private void btnRight_Click(object sender, EventArgs e)
        {
            Image image = this.cImage.Image;
            if (image == null) return;
            this.cImage.SizeMode = PictureBoxSizeMode.CenterImage;
            // RotateFlip changes the bitmap itself, so the rotation stays until another image is
            // loaded. CenterImage shows it at its own size instead of stretching it.
            image.RotateFlip(RotateFlipType.Rotate90FlipNone);
            // Assigning the image again makes the picture box redraw with the new size.
            this.cImage.Image = image;
        }
        #endregion

        #region 图片左转
        private void btnLeft_Click(object sender, EventArgs e)
        {
            Image image = this.cImage.Image;
            if (image == null) return;
            this.cImage.SizeMode = PictureBoxSizeMode.CenterImage;
            // Rotate270 turns the image a quarter turn counter-clockwise, which undoes one right
            // turn.
            image.RotateFlip(RotateFlipType.Rotate270FlipNone);
            this.cImage.Image = image;
        }
        #endregion

        #region 窗体关闭时执行
        private void CMloadFileImg_CloseForm(object sender, CancelEventArgs e)
        {
            this.Close();
            // The buttons are disabled again so the next load enables only the buttons that its
            // row count allows.
            btnLeft.Enabled = false;
            btnRight.Enabled = false;
            btnMax.Enabled = false;
            btnUpper.Enabled = false;
            btnLower.Enabled = false;
        }
        #endregion

        #region 資源釋放
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The current image and its stream are released by Close and ClearImage, not here.
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.cImage = new CPictureBox();
            this.cLabel1 = new CLabel();
            this.cPanel1 = new CPanel();
            this.btnMax = new CButtonXP();
            this.btnRight = new CButtonXP();
            this.btnLeft = new CButtonXP();
            this.btnLower = new CButtonXP();
            this.btnUpper = new CButtonXP();
            this.palMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.cImage).BeginInit();
            this.cPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // palMain
            // 
            this.palMain.Controls.Add(this.cPanel1);
            this.palMain.Controls.Add(this.cImage);
            this.palMain.Controls.Add(this.cLabel1);
            this.palMain.Size = new System.Drawing.Size(681, 407);
            // 
            // cImage
            // 
            this.cImage.BackColor = System.Drawing.Color.White;
            this.cImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.cImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cImage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cImage.Location = new System.Drawing.Point(0, 33);
            this.cImage.Name = "cImage";
            this.cImage.Size = new System.Drawing.Size(681, 374);
            this.cImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.cImage.TabIndex = 6;
            this.cImage.TabStop = false;
            // 
            // cLabel1
            // 
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.DataMember = null;
            this.cLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.cLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cLabel1.Location = new System.Drawing.Point(0, 0);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(681, 33);
            this.cLabel1.TabIndex = 7;
            this.cLabel1.Text = "显示图片";
            this.cLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.btnMax);
            this.cPanel1.Controls.Add(this.btnRight);
            this.cPanel1.Controls.Add(this.btnLeft);
            this.cPanel1.Controls.Add(this.btnLower);
            this.cPanel1.Controls.Add(this.btnUpper);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cPanel1.Location = new System.Drawing.Point(0, 358);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Padding = new System.Windows.Forms.Padding(3, 3, 16, 3);
            this.cPanel1.Size = new System.Drawing.Size(681, 49);
            this.cPanel1.TabIndex = 8;
            // 
            // btnMax
            // 
            this.btnMax.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnMax.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnMax.Enabled = false;
            this.btnMax.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnMax.Location = new System.Drawing.Point(413, 9);
            this.btnMax.Name = "btnMax";
            this.btnMax.Size = new System.Drawing.Size(55, 35);
            this.btnMax.TabIndex = 6;
            this.btnMax.Text = "100%";
            this.btnMax.Click += new System.EventHandler(this.btnMax_Click);
            // 
            // btnRight
            // 
            this.btnRight.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnRight.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnRight.Enabled = false;
            this.btnRight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRight.Location = new System.Drawing.Point(356, 9);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(55, 35);
            this.btnRight.TabIndex = 5;
            this.btnRight.Text = "右旋转";
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            // 
            // btnLeft
            // 
            this.btnLeft.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnLeft.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnLeft.Enabled = false;
            this.btnLeft.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnLeft.Location = new System.Drawing.Point(299, 9);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(55, 35);
            this.btnLeft.TabIndex = 4;
            this.btnLeft.Text = "左旋转";
            this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            // 
            // btnLower
            // 
            this.btnLower.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnLower.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnLower.Enabled = false;
            this.btnLower.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnLower.Location = new System.Drawing.Point(242, 9);
            this.btnLower.Name = "btnLower";
            this.btnLower.Size = new System.Drawing.Size(55, 35);
            this.btnLower.TabIndex = 3;
            this.btnLower.Text = "下一张";
            this.btnLower.Click += new System.EventHandler(this.btnLower_Click);
            // 
            // btnUpper
            // 
            this.btnUpper.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnUpper.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnUpper.Enabled = false;
            this.btnUpper.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnUpper.Location = new System.Drawing.Point(185, 9);
            this.btnUpper.Name = "btnUpper";
            this.btnUpper.Size = new System.Drawing.Size(55, 35);
            this.btnUpper.TabIndex = 2;
            this.btnUpper.Text = "上一张";
            this.btnUpper.Click += new System.EventHandler(this.btnUpper_Click);
            // 
            // CMloadFileImg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "CMloadFileImg";
            this.Size = new System.Drawing.Size(683, 436);
            this.CloseForm += new System.ComponentModel.CancelEventHandler(this.CMloadFileImg_CloseForm);
            this.palMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.cImage).EndInit();
            this.cPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
