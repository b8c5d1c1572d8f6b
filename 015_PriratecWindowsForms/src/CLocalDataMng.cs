/*
 * User control for managing locally stored data sets. It draws one group box for each
 * LocalDataHelper item, with a checkbox and a condition textbox for each query item, both bound to
 * that QueryItem. A bottom button reloads every local file through CLocalDataManager. The noFace
 * constructor skips building the UI, so only DownloadFiles stays usable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Priratec.Global;
using System.Data;
using Priratec.Windows.Forms.ResourceMng;

namespace Priratec.Windows.Forms
{
    [DesignTimeVisible(true)]
    [ToolboxItem(true)]
    public class CLocalDataMng : UserControl
    {
        const int ITEMHEIGHT = 22;
        private CPanel panBottom;
        private CButtonXP btnLoad;
        private CPanel panMain;
        private CPanel panControls;

        public CLocalDataMng():this(false)
        {
        }

        /// <summary>
        /// With noFace true, neither the child controls nor the Load handler are created, so
        /// nothing is drawn and btnLoad stays null.
        /// </summary>
        public CLocalDataMng(bool noFace)
        {
            if (!noFace)
            {
                InitializeComponent();
            }
        }

        private void InitializeComponent()
        {
            this.panBottom = new CPanel();
            this.btnLoad = new CButtonXP();
            this.panMain = new CPanel();
            this.panControls = new CPanel();
            this.panBottom.SuspendLayout();
            this.panMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panBottom.Controls.Add(this.btnLoad);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 496);
            this.panBottom.Name = "panBottom";
            this.panBottom.Padding = new System.Windows.Forms.Padding(8, 8, 24, 8);
            this.panBottom.Size = new System.Drawing.Size(904, 40);
            this.panBottom.TabIndex = 1;
            // 
            // btnLoad
            // 
            this.btnLoad.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnLoad.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnLoad.Location = new System.Drawing.Point(719, 8);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(161, 24);
            this.btnLoad.TabIndex = 0;
            this.btnLoad.Text = "重载所有本地文件";
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // panMain
            // 
            this.panMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panMain.Controls.Add(this.panControls);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Size = new System.Drawing.Size(904, 496);
            this.panMain.TabIndex = 2;
            // 
            // panControls
            // 
            this.panControls.AutoScroll = true;
            this.panControls.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.panControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panControls.Location = new System.Drawing.Point(0, 0);
            this.panControls.Name = "panControls";
            this.panControls.Size = new System.Drawing.Size(904, 496);
            this.panControls.TabIndex = 1;
            // 
            // CLocalDataMng
            // 
            this.Controls.Add(this.panMain);
            this.Controls.Add(this.panBottom);
            this.Name = "CLocalDataMng";
            this.Size = new System.Drawing.Size(904, 536);
            this.Load += new System.EventHandler(this.CLocalDataMng_Load);
            this.panBottom.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public void DownloadFiles()
        {
            // Does nothing when there are no items, so no local data is deleted or reloaded.
            if (LocalDataHelper.LocalDataItems != null && LocalDataHelper.LocalDataItems.Count>0)
            {
                try
                {
                    CLocalDataManager.DeleteAllLocalDataItem();
                    CLocalDataManager.LoadLocalFile();
                    CMessageBox.Show(CResourceManager.GetValue("CLOCALDATAMNG.SAVESUC"));
                }
                catch (Exception ex)
                {
                    // On any failure the whole local file directory is removed recursively. The
                    // error is then rethrown as a DataException with a localized message and the
                    // original exception as inner exception.
                    string filePath = CLocalDataManager.GetFilePath();
                    if (System.IO.Directory.Exists(filePath))
                        System.IO.Directory.Delete(filePath, true);
                    throw new DataException(CResourceManager.GetValue("CLOCALDATAMNG.SAVEFAIL"), ex);
                }
            }
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            this.DownloadFiles();
        }

        private void CLocalDataMng_Load(object sender, EventArgs e)
        {
            this.btnLoad.Text = CResourceManager.GetValue("CLOCALDATAMNG.BTNLOAD");

            // Drawing is skipped at design time, so the designer shows only the empty panels.
            if (!this.DesignMode)
            {
                //绘制界面
                if (LocalDataHelper.LocalDataItems.Count > 0)
                {
                    foreach (KeyValuePair<string, LocalDataItem> pair in LocalDataHelper.LocalDataItems)
                    {
                        LocalDataItem item = pair.Value;
                        Draw(item, panControls);
                    }
                }
            }
        }

        private void Draw(LocalDataItem item, CPanel pan)
        {
            // The group caption is the data set's resource text followed by a shared suffix
            // resource.
            string grpName = ResourceHelper.ResourceManager["CLOCALDATAMNG." + item.DataSetName, false];
            grpName += ResourceHelper.ResourceManager["CLOCALDATAMNG.DATAMNG", false];

            CGroupBox grp = new CGroupBox();
            grp.Name = "grp" + item.DataSetName;
            // Allows one ITEMHEIGHT row per query item plus one extra row: 3 items give (3 + 1) *
            // 22 = 88 pixels.
            grp.Height = (item.QueryItems.Count + 1) * ITEMHEIGHT;
            grp.Dock = DockStyle.Top;
            grp.Text = grpName;
            for (int i = 0; i < item.QueryItems.Count; i++)
            {
                QueryItem qItem = (QueryItem)item.QueryItems[i];
                CTextBox txtCondition = new CTextBox();
                txtCondition.Name = "txt" + qItem.LocalDataID;
                txtCondition.Width = 320;
                // These bindings write the typed condition and the checkbox state back into the
                // QueryItem.
                txtCondition.DataBindings.Add("Text", qItem, "Condition");
                txtCondition.ShowHint += new HintEventHandler(txtCondition_ShowHint);

                string text = ResourceHelper.ResourceManager["CLOCALDATAMNG." + qItem.LocalDataID, false];
                CCheckBox ckb = new CCheckBox();
                ckb.Name = "chk" + qItem.LocalDataID;
                // Falls back to the raw LocalDataID when the resource text is empty.
                ckb.Text = string.IsNullOrEmpty(text) ? qItem.LocalDataID : text;
                ckb.Width = 250;
                ckb.DataBindings.Add("Checked", qItem, "IsSelected");
                
                grp.Controls.Add(ckb);
                grp.Controls.Add(txtCondition);
                // Rows start 15 pixels down and step by ITEMHEIGHT. The textbox sits to the right
                // of the 250-wide checkbox and one pixel lower, so row 2 puts the checkbox at (16,
                // 59) and the textbox at (266, 60).
                ckb.Location = new Point(16, i * ITEMHEIGHT + 15);
                txtCondition.Location = new Point(16 + ckb.Width, i * ITEMHEIGHT + 15 + 1);
            }
            pan.Controls.Add(grp);
        }

        void txtCondition_ShowHint(object sender, HintEventArgs e)
        {
            e.Hint = CResourceManager.GetValue("CLOCALDATAMNG.CONDITION");
        }
    }
}
