/*
 * Shows one record's attached files in a paged viewer. On load it asks the MultiUploadFile.rem
 * service for the rows named by FileList in the table given by TableName, adds two in-memory
 * columns, and shows the first row. Each row's thumbnail or full content is fetched only when
 * needed and cached as a Base64 string in those columns, so a row that loaded successfully makes
 * no further call when revisited. Every access re-sorts the rows by FILE_DD, and _currentRowNo
 * indexes that sorted order. TableName and FileList must be set before the form loads.
 */
namespace Priratec.Windows.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.IO;
    using Priratec.Common.Utility;
    using Priratec.Common.CommonVar;
    using Priratec.RemotingManagement.Data;

    public partial class CMViewImage : CMDialogForm
    {
        /// <summary>
        /// Table that is queried and cached into; every Select reads it too, so it must match the
        /// table name in the data set the service returns.
        /// </summary>
        private string _tableName = "BIL_FILE";
        public string TableName { set { _tableName = value; } }

        /// <summary>
        /// Passed to the server unchanged as FILE_LIST; when empty, the dialog loads nothing and
        /// disables all buttons.
        /// </summary>
        private string _fileList = string.Empty;
        public string FileList { set { _fileList = value; } }

        /// <summary>
        /// When false, GetImage always takes the full-content branch.
        /// </summary>
        private bool _hasThumbnail = true;
        /// <summary>
        /// 当前行号
        /// </summary>
        private int _currentRowNo;

        /// <summary>
        /// 传过来的对象表数据集(数据及结构已定，仅为获取图片数据及自定义控件功能)
        /// </summary>
        private PriratecDataSet _ds = new PriratecDataSet();

        public CMViewImage()
            : base()
        {
            InitializeComponent();
        }

        #region 窗体事件
        private void CMViewImage_Load(object sender, EventArgs e)
        {
            lblFileName.Text = string.Empty;
            // With no file list there is nothing to request, so every button is disabled and the
            // service is never called.
            if (string.IsNullOrEmpty(_fileList))
            {
                this.btnPrev.Enabled = false;
                this.btnNext.Enabled = false;
                this.btnLeft.Enabled = false;
                this.btnRight.Enabled = false;
                this.btnZoom.Enabled = false;
                return;
            }
            Dictionary<string, object> ipar;
            ipar=new Dictionary<string, object>();
            ipar["GET_IMAGE_LIST"] = "T";
            ipar["TABLE_NAME"] = _tableName;
            ipar["FILE_LIST"] = _fileList;
            // Replaces the empty data set created at field initialization with the server result.
            _ds = CDataSetDataManager.GetDataSet("MultiUploadFile.rem", ipar);
            // Cache columns filled by GetImage; they hold Base64 text, and an empty or DBNull
            // value means not yet loaded or failed.
            _ds.Tables[_tableName].Columns.Add("THUMBNAIL");//缩略图列
            _ds.Tables[_tableName].Columns.Add("CONTENT");//原图列
            // Sorting by FILE_DD here, in GetImage and in btnZoom_Click keeps row indexes
            // consistent across calls.
            DataRow[] rows = _ds.Tables[_tableName].Select("", "FILE_DD");
            if (rows.Length > 0)
            {
                // Shows the first sorted row; the buttons stay enabled only on this path.
                this.GetImage(0, true);
            }
            else
            {
                this.btnPrev.Enabled = false;
                this.btnNext.Enabled = false;
                this.btnLeft.Enabled = false;
                this.btnRight.Enabled = false;
                this.btnZoom.Enabled = false;
            }
        }
        #endregion

        /// <summary>
        /// 获取图片，先级：缩略图(当HasThumbnail为false则忽略这一步)--原图
        /// </summary>
        /// <param name="rowNo"></param>
        private void GetImage(int rowNo,bool isThumbnail)
        {
            // Row indexes refer to this FILE_DD-sorted array, which is rebuilt on each call.
            DataRow[] rows = _ds.Tables[_tableName].Select("", "FILE_DD");
            string fileNo = rows[rowNo]["FILE_NO"].ToString();
            //文件默认下载大小
            int maxFileLength = 1024 * 100;
            //打开文件条件
            Dictionary<string, object> ipar;
            //可以从字段中判断文件类型是否为图片
            //但即使为图片，也不一定都有缩略图
            //如果没有缩略图，则获取原图
            string columnName = "THUMBNAIL";
            try
            {
                // The thumbnail path is used only when a thumbnail is requested and the row has no
                // FILE_NO. Rows with a FILE_NO, and zoom requests, go to the full-content branch,
                // which reads FILE_NO rows from KM_FILE.
                if (_hasThumbnail && isThumbnail!=false && string.IsNullOrEmpty(fileNo))
                {
                    //显示缩略图
                    if (string.IsNullOrEmpty(rows[rowNo][columnName].ToString()))
                    {
                        ipar = new Dictionary<string, object>();
                        ipar["FILE_DOWNLOAD"] = "T";
                        ipar["TABLE_NAME"] = _tableName;
                        ipar["FILE_ID"] = rows[rowNo]["FILE_ID"].ToString();
                        // An empty reply is stored as DBNull, so the display below clears the
                        // picture box, and a later visit requests it again because the cell still
                        // reads empty.
                        string rtn=CStringDataManager.GetString("MultiUploadFile.rem", ipar);
                        if (string.IsNullOrEmpty(rtn))
                        {
                            rows[rowNo][columnName] = DBNull.Value;
                        }
                        else
                        {
                            rows[rowNo][columnName] = rtn;
                        }
                    }
                }
                else
                {
                    columnName = "CONTENT";
                    if (string.IsNullOrEmpty(rows[rowNo][columnName].ToString()))
                    {
                        //显示原图
                        //第一次下载指定长度
                        ipar = new Dictionary<string, object>();
                        // The first request returns the file's total size, a POINTER used for the
                        // follow-up reads, and up to maxFileLength bytes of content.
                        ipar["ENTER_DOWNLOAD"] = "T";
                        if (string.IsNullOrEmpty(fileNo))
                        {
                            ipar["TABLE_NAME"] = _tableName;
                            ipar["FILE_ID"] = rows[rowNo]["FILE_ID"].ToString();
                        }
                        else
                        {
                            ipar["TABLE_NAME"] = "KM_FILE";
                            ipar["FILE_ID"] = fileNo;
                        }
                        ipar["FILE_LENGTH"] = maxFileLength;
                        PriratecDataSet dsFile = CDataSetDataManager.GetDataSet("MultiUploadFile.rem", ipar);
                        int fileSize = Convert.ToInt32(dsFile.ExtendedProperties["FILE_SIZE"]);
                        string pointer = dsFile.ExtendedProperties["POINTER"].ToString();
                        // The whole file is assembled in one array sized from FILE_SIZE before it
                        // is encoded.
                        byte[] fileContent = new byte[fileSize];
                        byte[] buffer = Convert.FromBase64String(dsFile.ExtendedProperties["FILE_CONTENT"].ToString());
                        buffer.CopyTo(fileContent, 0);
                        // Example with maxFileLength 102400 and fileSize 250000: the loop asks for
                        // offset 102400 with length 102400, then offset 204800 with length 45200,
                        // then stops at 307200; each chunk is copied at its own offset.
                        if (fileSize > maxFileLength)
                        {
                            //文件较大，分段下载，放在集合里最后一起拼装，防止分段下载有数据通讯问题
                            ipar = new Dictionary<string, object>();
                            ipar["FRAGMENT_DOWNLOAD"] = "T";
                            if (string.IsNullOrEmpty(fileNo))
                            {
                                ipar["TABLE_NAME"] = _tableName;
                            }
                            else
                            {
                                ipar["TABLE_NAME"] = "KM_FILE";
                            }
                            ipar["POINTER"] = pointer;
                            for (int i = maxFileLength; i < fileSize; i += maxFileLength)
                            {
                                //指定开始位置
                                ipar["OFFSET"] = i;
                                //减去初始下载长度
                                //指定下载长度
                                if (i + maxFileLength > fileSize)
                                    ipar["FILE_LENGTH"] = fileSize - i;
                                else
                                    ipar["FILE_LENGTH"] = maxFileLength;
                                dsFile = CDataSetDataManager.GetDataSet("MultiUploadFile.rem", ipar);
                                buffer = Convert.FromBase64String(dsFile.ExtendedProperties["FILE_CONTENT"].ToString());
                                buffer.CopyTo(fileContent, i);
                            }
                        }
                        // Stored only after every chunk has arrived, so a failed fragment leaves
                        // no partial content cached.
                        rows[rowNo][columnName] = Convert.ToBase64String(fileContent);
                    }
                }
                // Reached only when no exception occurred, so a failed load keeps the previous
                // current row.
                _currentRowNo = rowNo;
            }
            catch
            {
                // Any failure in the requests or in decoding clears the cell being filled, and the
                // labels below are still updated.
                rows[rowNo][columnName] = DBNull.Value;
            }
            // Zoom calls pass false, which only fills CONTENT and leaves the current display
            // untouched.
            if (isThumbnail)
            {
                //echo filename
                lblFileName.Text = rows[rowNo]["FILE_NAME"].ToString();
                // One-based position in sorted order; for example, the first of three rows shows
                // 1/3.
                lblPageNo.Text = (rowNo + 1).ToString() + "/" + rows.Length.ToString();
                if (string.IsNullOrEmpty(rows[rowNo][columnName].ToString()))
                {
                    Image shownImage = cPictureBox1.Image;
                    cPictureBox1.Image = null;
                    if (shownImage != null)
                    {
                        shownImage.Dispose();
                    }
                    return;
                }
                MemoryStream fs = new MemoryStream(Convert.FromBase64String(rows[rowNo][columnName].ToString()));
                Image newImage;
                try
                {
                    newImage = LoadImage(fs);
                }
                catch (ArgumentException)
                {
                    fs.Close();
                    newImage = null;
                }
                Image oldImage = this.cPictureBox1.Image;
                this.cPictureBox1.Image = newImage;
                if (oldImage != null)
                {
                    oldImage.Dispose();
                }
                if (newImage == null)
                {
                    return;
                }
                // Images larger than the box in either dimension are scaled to fit; smaller ones
                // are shown centered at natural size.
                if (cPictureBox1.Width < cPictureBox1.Image.Width
                    || cPictureBox1.Height < cPictureBox1.Image.Height)
                {
                    cPictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
                }
                else
                {
                    cPictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
                }
                fs.Close();
            }
        }

        private static Image LoadImage(Stream stream)
        {
            using (Image source = Image.FromStream(stream))
            {
                return new Bitmap(source);
            }
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            // There is no wrap-around, so on the first row the click does nothing.
            int prevRow = _currentRowNo - 1;
            if (prevRow >= 0)
            {
                this.GetImage(prevRow, true);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            int nextRow = _currentRowNo + 1;
            // Bounded by the table's row count, which equals the length of the sorted array.
            if (nextRow < _ds.Tables[_tableName].Rows.Count)
            {
                this.GetImage(nextRow, true);
            }
        }

        private void btnLeft_Click(object sender, EventArgs e)
        {
            if (cPictureBox1.Image == null)
            {
                return;
            }
            // RotateFlip changes the displayed Image in place, so Invalidate is needed to repaint.
            // The cached Base64 is untouched, so revisiting the row shows the original
            // orientation.
            cPictureBox1.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
            cPictureBox1.Invalidate();
        }

        private void btnRight_Click(object sender, EventArgs e)
        {
            if (cPictureBox1.Image == null)
            {
                return;
            }
            cPictureBox1.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
            cPictureBox1.Invalidate();
        }

        private void btnZoom_Click(object sender, EventArgs e)
        {
            // Makes sure the CONTENT cell is downloaded, or cleared on failure, before it is read.
            this.GetImage(_currentRowNo, false);
            //显示原图
            DataRow[] rows = _ds.Tables[_tableName].Select("", "FILE_DD");
            // Nothing opens when the content could not be loaded.
            if (!string.IsNullOrEmpty(rows[_currentRowNo]["CONTENT"].ToString()))
            {
                MemoryStream fs = new MemoryStream(Convert.FromBase64String(rows[_currentRowNo]["CONTENT"].ToString()));
                Image image;
                try
                {
                    image = LoadImage(fs);
                }
                catch (ArgumentException)
                {
                    fs.Close();
                    return;
                }
                fs.Close();

                // The maximized viewer is shown modally and disposed when closed.
                using (CMImageMaxShow imageShow = new CMImageMaxShow())
                {
                    imageShow.Image = image;
                    imageShow.WindowState = FormWindowState.Maximized;
                    imageShow.ShowDialog();
                }
            }
        }
    }

}
