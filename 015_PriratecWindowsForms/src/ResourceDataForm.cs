/*
 * Shows the Resource table of a given PriratecDataSet in a read-only grid with a single Close
 * button. The constructor stores the dataset and sets the localized captions. Load binds the grid
 * to the Resource table, and the grid's AfterRefresh event then sets fixed widths for four named
 * columns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Windows.Forms;
using Priratec.Windows.Forms.ResourceMng;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 显示资源信息Form
    /// </summary>
    internal class ResourceDataForm : CForm
    {
        #region -----局部变量-----

        /// <summary>
        /// 资源数据集
        /// </summary>
        private PriratecDataSet dsSource;
        private IContainer components;
        #endregion

        #region -----建构函式-----
        /// <summary>
        /// 建构函式
        /// </summary>
        public ResourceDataForm(PriratecDataSet ds)
        {
            // Kept until Load, which does the binding.
            dsSource = ds;

            this.InitializeComponent();           
            
            // Captions are set after InitializeComponent, because its ApplyResources calls could
            // otherwise overwrite them with the designer texts.
            this.btnClose.Text = CResourceManager.GetValue("CPRINTPREVIEWDIALOG.CLOSE");
            this.Text = CResourceManager.GetValue("CRESOURCEDATAFORM.RESINFO");
        }
        #endregion

        #region -----控件事件-----
        /// <summary>
        /// 关闭按钮
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 加载事件
        /// </summary>
        private void CResourceDataForm_Load(object sender, EventArgs e)
        {
            // DataMember must name the table before RefreshDBGrid binds the dataset, and ReadOnly
            // is applied once binding is done.
            this.cDataGrid1.DataMember = "Resource";
            this.cDataGrid1.RefreshDBGrid(dsSource);
            this.cDataGrid1.ReadOnly = true;
        }

        /// <summary>
        /// 数据赋值结束
        /// </summary>
        private void cDataGrid1_AfterRefresh(object sender, EventArgs e)
        {
            //Init DBGrid
            cDataGrid1.DBGridTableStyle.GridColumnStyles["ResModuleID"].Width = 80;
            // These widths, together with the ResModuleID line above, run after each refresh, once
            // the table style exists. They assume the bound table has these exact column names.
            cDataGrid1.DBGridTableStyle.GridColumnStyles["ResPageID"].Width = 150;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["ResItemID"].Width = 120;
            cDataGrid1.DBGridTableStyle.GridColumnStyles["Text"].Width = 150;
        }
            
        #endregion

        #region -----清除系统资源-----
        /// <summary>
        /// 清除系统资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// btnClose is both the CancelButton and a button with a Cancel DialogResult, so Esc and a
        /// click close the window the same way.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ResourceDataForm));
            this.panel1 = new Priratec.Windows.Forms.CPanel();
            this.cDataGrid1 = new Priratec.Windows.Forms.CDataGrid();
            this.panel2 = new Priratec.Windows.Forms.CPanel();
            this.btnClose = new Priratec.Windows.Forms.CButtonXP();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panel1.Controls.Add(this.cDataGrid1);
            resources.ApplyResources(this.panel1, "cPanel1");
            this.panel1.Name = "cPanel1";
            // 
            // cDataGrid1
            // 
            this.cDataGrid1.AllowNavigation = false;
            this.cDataGrid1.AllowSorting = false;
            this.cDataGrid1.AutoFillWidth = false;
            this.cDataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.cDataGrid1.CaptionVisible = false;
            this.cDataGrid1.DBGridTableStyle = null;
            this.cDataGrid1.DisableGetColumnStylesInfo = false;
            resources.ApplyResources(this.cDataGrid1, "cDataGrid1");
            this.cDataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.cDataGrid1.InCellAutoComplete = false;
            this.cDataGrid1.InitWidth = true;
            this.cDataGrid1.Name = "cDataGrid1";
            this.cDataGrid1.RowHeaderWidth = 44;
            this.cDataGrid1.AfterRefresh += new System.EventHandler(this.cDataGrid1_AfterRefresh);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panel2.Controls.Add(this.btnClose);
            resources.ApplyResources(this.panel2, "cPanel2");
            this.panel2.Name = "cPanel2";
            // 
            // btnClose
            // 
            this.btnClose.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnClose.BtnStyle = Priratec.Windows.Forms.XPStyle.Primary;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // CResourceDataForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btnClose;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CResourceDataForm";
            this.Load += new System.EventHandler(this.CResourceDataForm_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cDataGrid1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private CPanel panel1;
        private CPanel panel2;
        private CDataGrid cDataGrid1;
        private CButtonXP btnClose;
    }
}
