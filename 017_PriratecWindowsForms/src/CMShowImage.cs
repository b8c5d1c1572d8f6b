/*
 * Shows one picture at a time from a table whose rows carry FILE_ID, FILE_NAME and CONTENT
 * columns, with CONTENT holding the image bytes. On Load, the row whose FILE_ID equals the FILE_ID
 * property is found and shown. The previous and next buttons then move by row index through
 * ShowPicture(int), which also sets the page label and decides which buttons are enabled.
 * ShowImage(object) is a separate path that shows a raw byte array through GetImage and keeps its
 * stream in _imageMs. ClearImage undoes both paths, and Close calls it before hiding the control.
 * FILE_ID and Pic_Data must be set before Load for a picture to appear.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using System.IO;
namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 浏览图像控件
    /// </summary>
    public class CMShowImage : Priratec.Windows.Forms.CDetailBaseForm
    {
        private string _file_id = string.Empty;

        Priratec.Common.CommonVar.PriratecDataSet _ds = new Priratec.Common.CommonVar.PriratecDataSet();
        Priratec.Common.CommonVar.PriratecDataSet _dsBilFile = new Priratec.Common.CommonVar.PriratecDataSet();
        System.Data.DataTable _dt;
        /// <summary>
        /// 文件编号
        /// </summary>
        public string FILE_ID
        {
            set { _file_id = value; }
            get { return _file_id; }
        }

        /// <summary>
        /// 图像源
        /// </summary>
        public System.Data.DataTable Pic_Data
        {
            set { _dt = value; }
            get { return _dt; }
        }
        /// <summary>
        /// Zero-based row index of the picture on screen; both ShowPicture overloads set it, and
        /// the previous and next buttons step from it.
        /// </summary>
        int _currentRowNo;
        /// <summary>
        /// Keeps the stream behind the image from GetImage open, since GDI+ needs it for as long as
        /// that Image is used; it is closed only when replaced or cleared.
        /// </summary>
        MemoryStream _imageMs;
        int _index;

        public CMShowImage()
        {
            InitializeComponent();
        }

        public void ShowImage()
        {
        }

        /// <summary>
        /// ClearImage leaves the navigation and rotate buttons disabled and the labels blank, and
        /// nothing here enables them again, so a picture shown this way has no page label or
        /// buttons.
        /// </summary>
        public void ShowImage(object img)
        {
            //清除上次图像
            this.ClearImage();
            if (img != null)
            {
                this.cImage.Image = this.GetImage(img);
            }
        }

        /// <summary>
        /// 清理控件
        /// </summary>
        public void ClearImage()
        {
            // The image is detached from the picture box before disposal so the box never paints a
            // disposed image.
            if (this.cImage.Image != null)
            {
                Image img = this.cImage.Image;
                this.cImage.Image = null;
                img.Dispose();
                GC.Collect();
            }
            if (this._imageMs != null)
            {
                this._imageMs.Close();
                GC.Collect(GC.GetGeneration(_imageMs));
            }

            this.btnUpper.Enabled = false;
            this.btnLower.Enabled = false;
            this.btnLeft.Enabled = false;
            this.btnRight.Enabled = false;
            this.btnMax.Enabled = false;
            this.lblFileName.Text = "";  
            this.lblPageNo.Text = "";
           
        }

        /// <summary>
        /// 取图像
        /// </summary>
        /// <param name="img"></param>
        /// <returns></returns>
        private Image GetImage(object img)
        {
            try
            {
                Image bt = null;
                if (this._imageMs != null)
                {
                    this._imageMs.Close();
                    GC.Collect(GC.GetGeneration(_imageMs));
                }
                // A non-byte[] argument throws InvalidCastException, and unreadable bytes make
                // Image.FromStream throw; both reach the catch, which shows the message and
                // returns null.
                this._imageMs = new System.IO.MemoryStream((byte[])img);
                bt = Image.FromStream(this._imageMs);
                return bt;
            }
            catch (Exception e)
            {
                CMessageBox.Show(e.Message.ToString());
            }

            return null;
        }

        private void cButtonXP1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Because this hides the base Close with new, it runs only when called through a
        /// CMShowImage reference; it empties the view and hides the control, so the same instance
        /// can be shown again.
        /// </summary>
        public new void Close()
        {
            this.ClearImage();
            this.Visible = false;
        }


        /// <summary>
        /// The same Image object goes to the full-size window, which is shown modally; the using
        /// block disposes that window once it returns.
        /// </summary>
        private void btnMax_Click(object sender, EventArgs e)
        {
            using (CMImageMaxShow f = new CMImageMaxShow())
            {
                f.Image = this.cImage.Image;
                f.WindowState = FormWindowState.Maximized;
                f.ShowDialog();
            }

        }
        /// <summary>
        /// 上一张图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpper_Click(object sender, EventArgs e)
        {
            // From row 0 this gives -1 and nothing happens; ShowPicture repeats the bounds check.
            int index = this._currentRowNo - 1  ;
            if (index >= 0)
                this.ShowPicture(index);
        }
        /// <summary>
        /// 下一张图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLower_Click(object sender, EventArgs e)
        {
            int index = this._currentRowNo + 1 ;
            if (index < Pic_Data.Rows.Count)
                this.ShowPicture(index);
        }

        private void btnRight_Click(object sender, EventArgs e)
        {
            // RotateFlip changes the bitmap itself, so the turn stays with it, also in the
            // full-size window, until another row loads; Invalidate forces a repaint because the
            // Image reference is unchanged.
            if (this.cImage.Image == null)
                return;
            this.cImage.Image.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
            this.cImage.Invalidate();
        }

        private void btnLeft_Click(object sender, EventArgs e)
        {
            if (this.cImage.Image == null)
                return;
            this.cImage.Image.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
            this.cImage.Invalidate();
        }

        private void CMloadFileImg_CloseForm(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.Close();
        }



        private void CMShowImage_Load(object sender, EventArgs e)
        {
            ShowPicture(this._file_id);
        }

        /// <summary>
        /// Buttons follow the index alone: with 3 rows and index 2, previous is on, next is off and
        /// the label reads "3/3". A row with empty CONTENT still moves _currentRowNo and the
        /// buttons but leaves the labels and image as they were.
        /// </summary>
        private void ShowPicture(int _index)
        {
            if (_index < 0 || _index >= Pic_Data.Rows.Count)
                return;
            this.btnUpper.Enabled = _index > 0;
            this.btnLower.Enabled = _index < Pic_Data.Rows.Count - 1;
            this.btnLeft.Enabled = true;
            this.btnRight.Enabled = true;
            this.btnMax.Enabled = true;

            this._currentRowNo = _index;
            System.Data.DataRow dr = Pic_Data.Rows[_index];

            if (dr["CONTENT"].ToString() != "")
            {
                this.lblFileName.Text = dr["FILE_NAME"].ToString();
                this.lblPageNo.Text = (this._currentRowNo + 1).ToString() + "/" + this.Pic_Data.Rows.Count;

                System.IO.MemoryStream imageMS = new MemoryStream((byte[])dr["CONTENT"]);
                Image img = (Image)System.Drawing.Image.FromStream(imageMS);
                Image oldImg = this.cImage.Image;
                this.cImage.Image = img;
                if (oldImg != null)
                    oldImg.Dispose();
            }
        }

        /// <summary>
        /// Scans rows in order and stops at the first FILE_ID whose string form matches exactly. An
        /// empty id, a null or empty table, or no match leaves the view unchanged.
        /// </summary>
        public void ShowPicture(string _file_id)
        {
            if (_file_id == "" || Pic_Data == null || Pic_Data.Rows.Count == 0)
                return;
            bool find = false;

            for (int i = 0; i < Pic_Data.Rows.Count; i++)
            {
                if (Pic_Data.Rows[i]["FILE_ID"].ToString() == _file_id)
                {
                    this._currentRowNo = i;
                    find = true;
                    break;
                }
            }
            if (!find)
                return;
            ShowPicture(_currentRowNo);
        }

        #region 设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// cImage is added to palMain first, so it docks last and fills only the space left by the
        /// top and bottom bars; StretchImage stretches every picture, including rotated ones, to
        /// that space.
        /// </summary>
        private void InitializeComponent()
        {
            this.cImage = new Priratec.Windows.Forms.CPictureBox();
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.btnMax = new Priratec.Windows.Forms.CButtonXP();
            this.btnRight = new Priratec.Windows.Forms.CButtonXP();
            this.btnLeft = new Priratec.Windows.Forms.CButtonXP();
            this.btnLower = new Priratec.Windows.Forms.CButtonXP();
            this.btnUpper = new Priratec.Windows.Forms.CButtonXP();
            this.lblFileName = new Priratec.Windows.Forms.CLabel();
            this.lblPageNo = new Priratec.Windows.Forms.CLabel();
            this.cPanel2 = new Priratec.Windows.Forms.CPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.palMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cImage)).BeginInit();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // palMain
            // 
            this.palMain.Controls.Add(this.cImage);
            this.palMain.Controls.Add(this.tableLayoutPanel1);
            this.palMain.Controls.Add(this.cPanel2);
            this.palMain.Size = new System.Drawing.Size(681, 416);
            // 
            // cImage
            // 
            this.cImage.BackColor = System.Drawing.Color.White;
            this.cImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.cImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cImage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cImage.Location = new System.Drawing.Point(0, 30);
            this.cImage.Name = "cImage";
            this.cImage.Size = new System.Drawing.Size(681, 348);
            this.cImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.cImage.TabIndex = 6;
            this.cImage.TabStop = false;
            // 
            // cPanel1
            // 
            this.cPanel1.AutoSize = true;
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.Controls.Add(this.btnMax);
            this.cPanel1.Controls.Add(this.btnRight);
            this.cPanel1.Controls.Add(this.btnLeft);
            this.cPanel1.Controls.Add(this.btnLower);
            this.cPanel1.Controls.Add(this.btnUpper);
            this.cPanel1.Location = new System.Drawing.Point(218, 3);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Padding = new System.Windows.Forms.Padding(3, 3, 16, 3);
            this.cPanel1.Size = new System.Drawing.Size(304, 32);
            this.cPanel1.TabIndex = 8;
            // 
            // btnMax
            // 
            this.btnMax.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnMax.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnMax.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnMax.Location = new System.Drawing.Point(234, 0);
            this.btnMax.Name = "btnMax";
            this.btnMax.Size = new System.Drawing.Size(51, 31);
            this.btnMax.TabIndex = 6;
            this.btnMax.Text = "100%";
            this.btnMax.Click += new System.EventHandler(this.btnMax_Click);
            // 
            // btnRight
            // 
            this.btnRight.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnRight.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnRight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRight.Location = new System.Drawing.Point(177, 1);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(51, 31);
            this.btnRight.TabIndex = 5;
            this.btnRight.Text = "右旋转";
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            // 
            // btnLeft
            // 
            this.btnLeft.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnLeft.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnLeft.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnLeft.Location = new System.Drawing.Point(120, 1);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(51, 31);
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
            this.btnLower.Location = new System.Drawing.Point(63, 0);
            this.btnLower.Name = "btnLower";
            this.btnLower.Size = new System.Drawing.Size(51, 31);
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
            this.btnUpper.Location = new System.Drawing.Point(6, 0);
            this.btnUpper.Name = "btnUpper";
            this.btnUpper.Size = new System.Drawing.Size(51, 31);
            this.btnUpper.TabIndex = 2;
            this.btnUpper.Text = "上一张";
            this.btnUpper.Click += new System.EventHandler(this.btnUpper_Click);
            // 
            // lblFileName
            // 
            this.lblFileName.BorderColor = System.Drawing.Color.Empty;
            this.lblFileName.Location = new System.Drawing.Point(3, 5);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(262, 23);
            this.lblFileName.TabIndex = 9;
            this.lblFileName.Text = "pic1.jpg";
            this.lblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFileName.UseCompatibleTextRendering = true;
            // 
            // lblPageNo
            // 
            this.lblPageNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPageNo.BorderColor = System.Drawing.Color.Empty;
            this.lblPageNo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPageNo.Location = new System.Drawing.Point(619, 5);
            this.lblPageNo.Name = "lblPageNo";
            this.lblPageNo.Size = new System.Drawing.Size(59, 23);
            this.lblPageNo.TabIndex = 10;
            this.lblPageNo.Text = "2/3";
            this.lblPageNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPageNo.UseCompatibleTextRendering = true;
            // 
            // cPanel2
            // 
            this.cPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel2.Controls.Add(this.lblFileName);
            this.cPanel2.Controls.Add(this.lblPageNo);
            this.cPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.cPanel2.Location = new System.Drawing.Point(0, 0);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(681, 30);
            this.cPanel2.TabIndex = 11;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 31.66775F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 68.33224F));
            this.tableLayoutPanel1.Controls.Add(this.cPanel1, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 378);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(681, 38);
            this.tableLayoutPanel1.TabIndex = 12;
            // 
            // CMShowImage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Name = "CMShowImage";
            this.Size = new System.Drawing.Size(683, 436);
            this.CloseForm += new System.ComponentModel.CancelEventHandler(this.CMloadFileImg_CloseForm);
            this.Load += new System.EventHandler(this.CMShowImage_Load);
            this.palMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cImage)).EndInit();
            this.cPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;

        #endregion

        private CPictureBox cImage;
        private CPanel cPanel1;
        private CButtonXP btnRight;
        private CButtonXP btnLeft;
        private CButtonXP btnLower;
        private CButtonXP btnUpper;
        private CButtonXP btnMax;
        private CLabel lblFileName;
        private CLabel lblPageNo;
        private CPanel cPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
