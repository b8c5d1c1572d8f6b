using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
    public partial class CMUpLoadForm
    {
        //以下變數有外部設定
        private string _tableName;//表名
        private string _columeName;//二進位欄位名
        private string _fileNameColumeName;//文件名欄位名
        private string _sqlWhere;//SQL條件
        private Dictionary<string, object> _dictPara = new Dictionary<string, object>();//類型為NVARCHAR的欄位鍵值對
        private int _bufferLength = 102400;//讀取流的長度
        private string _filterFix = "WORD文件(*.doc,*.docx)|*.doc;*.docx";//開起文件對話方塊設定
        private string _remStr = "SYSBIDDOC.rem";

        //以下變數在過程中產生
        private string _fileName;//文件名欄位值

        /// <summary>
        /// 構造函數
        /// </summary>
        public CMUpLoadForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 表名
        /// </summary>
        public string TableName
        {
            get
            {
                return _tableName;
            }
            set
            {
                _tableName = value;
            }
        }

        /// <summary>
        /// 二進位欄位名
        /// </summary>
        public string ColumeName
        {
            get
            {
                return _columeName;
            }
            set
            {
                _columeName = value;
            }
        }

        /// <summary>
        /// 文件名欄位名
        /// </summary>
        public string FileNameColumeName
        {
            get
            {
                return _fileNameColumeName;
            }
            set
            {
                _fileNameColumeName = value;
            }
        }

        /// <summary>
        /// SQL條件
        /// </summary>
        public string SQLWhere
        {
            get
            {
                return _sqlWhere;
            }
            set
            {
                _sqlWhere = value;
            }
        }

        /// <summary>
        /// 類型為NVARCHAR的欄位鍵值對
        /// </summary>
        public Dictionary<string, object> DictPara
        {
            get
            {
                return _dictPara;
            }
            set
            {
                _dictPara = value;
            }
        }

        /// <summary>
        /// 讀取流的長度(預設100K)
        /// </summary>
        public int BufferLength
        {
            get
            {
                return _bufferLength;
            }
            set
            {
                _bufferLength = value;
            }
        }

        /// <summary>
        /// 上傳文件所屬的文件絕對路徑(DialogResult.OK情況下才有值)
        /// </summary>
        public string FileName
        {
            get
            {
                return _fileName;
            }
        }

        /// <summary>
        /// 開起文件對話方塊設定(只有指定WORD文件WORD類別文件)
        /// </summary>
        public string FilterFix
        {
            get
            {
                return _filterFix;
            }
            set
            {
                _filterFix = value;
            }
        }

        /// <summary>
        /// 對應Rem的名稱
        /// </summary>
        public string RemStr
        {
            get
            {
                return _remStr;
            }
            set
            {
                _remStr = value;
            }
        }

        #region Rem相關

        private byte[] GetPointer()
        {
            Dictionary<string, object> dictPara = new Dictionary<string, object>();
            dictPara.Add("CHECKCANUPLOADPUBLIC", "T");
            dictPara.Add("TABLENAEM", _tableName);
            dictPara.Add("COLUMENAME", _columeName);
            dictPara.Add("SQLWhere", _sqlWhere);
            dictPara.Add("DICT", _dictPara);
            string str = CStringDataManager.GetString(RemStr, dictPara);
            if (!string.IsNullOrEmpty(str))
            {
                return Convert.FromBase64String(str);
            }
            return null;
        }
        #endregion

        #region 按鈕點擊事件

        #region 瀏覽后設置文件路徑
        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = FilterFix;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txtPath.Text = dialog.FileName;
            }
        }
        #endregion

        #region 確定
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtPath.Text))//指定路徑
            {
                try
                {
                    this.btnOK.Enabled = false;
                    this.btnCancel.Enabled = false;
                    //先增加文件名欄位值
                    if (!string.IsNullOrEmpty(_fileNameColumeName))
                    {
                        _dictPara[_fileNameColumeName] = txtPath.Text.Substring(txtPath.Text.LastIndexOf(@"\") + 1);//文件名只要文件名
                    }
                    //讀取指針
                    byte[] bPointer = GetPointer();
                    if (bPointer != null)
                    {
                        //創建文件讀取對象
                        StreamReader streamReader = new StreamReader(txtPath.Text);
                        BinaryReader binaryReader = new BinaryReader(streamReader.BaseStream);
                        try
                        {
                        //文件長度
                        long lngLength = streamReader.BaseStream.Length;
                        //先讀取第一次數據
                        byte[] bFile = binaryReader.ReadBytes(_bufferLength);
                        //寫入偏移量
                        int offset = 0;
                        //後台更新數據字典
                        Dictionary<string, object> dictPara = new Dictionary<string, object>();
                        dictPara.Add("UPLOAD", "T");
                        dictPara.Add("POINTER", bPointer);
                        //設置進度條
                        this.cProcessBar1.Minimum = 0;
                        this.cProcessBar1.Maximum = Convert.ToInt32(Math.Ceiling(lngLength / Convert.ToDecimal(_bufferLength)));
                        Application.DoEvents();
                        #region 分批上傳文件
                        while (bFile.Length > 0)
                        {
                            dictPara["OFFSET"] = offset;
                            dictPara["FILEARY"] = bFile;
                            CStringDataManager.UpdateString(RemStr, null, dictPara);
                            offset += bFile.Length;
                            //讀取下一次數據
                            bFile = binaryReader.ReadBytes(_bufferLength);
                            this.cProcessBar1.Value += 1;
                            Application.DoEvents();
                        }
                        if (offset == 0)//空文件
                        {
                            dictPara["OFFSET"] = 0;
                            dictPara["FILEARY"] = binaryReader.ReadBytes(1);
                            CStringDataManager.UpdateString(RemStr, null, dictPara);
                        }
                        #endregion
                        }
                        finally
                        {
                            binaryReader.Close();
                        }
                        CMessageBox.Show(ResourceCenter.ResourceManager["SYS.HINT.ALERTUPSUCCESS"]);//"询问上传文件成功"
                        //成功后關閉
                        _fileName = txtPath.Text;
                        this.cProcessBar1.Value = 0;//進度條清零
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else//禁止上傳
                    {
                        CMessageBox.Show(ResourceCenter.ResourceManager["INV.TF_XPMB.CANNOTSTOP"]);//"禁止上傳(或無上傳權限)."
                    }
                }
                catch (Exception exp)
                {
                    CMessageBox.Show(exp.Message);
                }
                finally
                {
                    this.btnOK.Enabled = true;
                    this.btnCancel.Enabled = true;
                }
            }
            else//未指定路徑
            {
                CMessageBox.Show(ResourceCenter.ResourceManager["INV.SYSBIDDOC.UPLOADFIRT"]);//"上傳文件請選擇路徑."
            }
        }
        #endregion

        #region 取消
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion

        #endregion

        /// <summary>
        /// 清理所有正在使用的資源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMUpLoadForm));
            this.cTabControl1 = new Priratec.Windows.Forms.CTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cLabel1 = new Priratec.Windows.Forms.CLabel();
            this.cLabel2 = new Priratec.Windows.Forms.CLabel();
            this.cLabel5 = new Priratec.Windows.Forms.CLabel();
            this.cLabel7 = new Priratec.Windows.Forms.CLabel();
            this.btnBrowse = new Priratec.Windows.Forms.CButtonXP();
            this.btnOK = new Priratec.Windows.Forms.CButtonXP();
            this.btnCancel = new Priratec.Windows.Forms.CButtonXP();
            this.cLabel3 = new Priratec.Windows.Forms.CLabel();
            this.cLabel4 = new Priratec.Windows.Forms.CLabel();
            this.cLabel6 = new Priratec.Windows.Forms.CLabel();
            this.txtPath = new Priratec.Windows.Forms.CTextBox();
            this.cProcessBar1 = new Priratec.Windows.Forms.CProcessBar();
            this.cTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cTabControl1
            // 
            this.cTabControl1.Controls.Add(this.tabPage1);
            resources.ApplyResources(this.cTabControl1, "cTabControl1");
            this.cTabControl1.Name = "cTabControl1";
            this.cTabControl1.SelectedIndex = 0;
            this.cTabControl1.TabStop = false;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.tabPage1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            // The column and row counts stood in the form resources (LayoutSettings), which Mono cannot apply; cProcessBar1 (column 4, span 6) wraps to row 9.
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.RowCount = 10;
            this.tableLayoutPanel1.Controls.Add(this.cLabel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cLabel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel5, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cLabel7, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.btnBrowse, 5, 5);
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 4, 7);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 5, 7);
            this.tableLayoutPanel1.Controls.Add(this.cLabel3, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cLabel4, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cLabel6, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtPath, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.cProcessBar1, 4, 8);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cLabel1
            // 
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel1.SetColumnSpan(this.cLabel1, 2);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // 
            // cLabel2
            // 
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // 
            // cLabel5
            // 
            resources.ApplyResources(this.cLabel5, "cLabel5");
            this.cLabel5.BorderColor = System.Drawing.Color.Empty;
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.UseCompatibleTextRendering = true;
            // 
            // cLabel7
            // 
            resources.ApplyResources(this.cLabel7, "cLabel7");
            this.cLabel7.BorderColor = System.Drawing.Color.Empty;
            this.cLabel7.Name = "cLabel7";
            this.cLabel7.UseCompatibleTextRendering = true;
            // 
            // btnBrowse
            // 
            this.btnBrowse.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnOK
            // 
            this.btnOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BtnStyle = XPStyle.Overcast;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cLabel3
            // 
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel1.SetColumnSpan(this.cLabel3, 5);
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // 
            // cLabel4
            // 
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel1.SetColumnSpan(this.cLabel4, 5);
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // 
            // cLabel6
            // 
            resources.ApplyResources(this.cLabel6, "cLabel6");
            this.cLabel6.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel1.SetColumnSpan(this.cLabel6, 5);
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.UseCompatibleTextRendering = true;
            // 
            // txtPath
            // 
            resources.ApplyResources(this.txtPath, "txtPath");
            this.txtPath.BorderColor = System.Drawing.Color.Empty;
            this.tableLayoutPanel1.SetColumnSpan(this.txtPath, 4);
            this.txtPath.Enter2Tab = true;
            this.txtPath.FormatNullText = true;
            this.txtPath.Name = "txtPath";
            // 
            // cProcessBar1
            // 
            resources.ApplyResources(this.cProcessBar1, "cProcessBar1");
            this.cProcessBar1.BackColor = System.Drawing.SystemColors.Control;
            this.cProcessBar1.BorderColor = System.Drawing.Color.Empty;
            this.cProcessBar1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tableLayoutPanel1.SetColumnSpan(this.cProcessBar1, 6);
            this.cProcessBar1.Maximum = 100;
            this.cProcessBar1.Minimum = 0;
            this.cProcessBar1.Name = "cProcessBar1";
            this.cProcessBar1.ProcessBarColor = System.Drawing.Color.IndianRed;
            this.cProcessBar1.Style = Priratec.Windows.Forms.ProcessBarStyle.System;
            this.cProcessBar1.UseCompatibleTextRendering = true;
            this.cProcessBar1.Value = 0;
            // 
            // CMUpLoadForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cTabControl1);
            this.Name = "CMUpLoadForm";
            this.cTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }




        #region 界面控件

        private System.ComponentModel.IContainer components = null;

        #region tab1

        private CTabControl cTabControl1;
        private System.Windows.Forms.TabPage tabPage1;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CLabel cLabel1;
        private CLabel cLabel2;
        private CLabel cLabel3;
        private CLabel cLabel4;
        private CLabel cLabel5;
        private CLabel cLabel6;
        private CLabel cLabel7;
        private CTextBox txtPath;
        private CButtonXP btnBrowse;
        private CButtonXP btnOK;
        private CButtonXP btnCancel;
        private CProcessBar cProcessBar1;
        #endregion


        #endregion
    }
}
