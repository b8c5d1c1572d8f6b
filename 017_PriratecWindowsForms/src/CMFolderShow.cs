/*
 * Loads the current user's document folders from the "KM.rem" remoting call and lets the user pick
 * one. The tree builds its hierarchy from FD_ID keys and UP parent links in the KM_FD table and
 * shows NAME. A double-click on a tagged node stores that tag's text in folderID and sets
 * DialogResult to OK, which ends a modal ShowDialog.
 */
namespace Priratec.Windows.Forms
{
    using Priratec.Common.CommonVar;
    using Priratec.Global;
    using Priratec.RemotingManagement.Data;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class CMFolderShow : CForm
    {
        private CTreeView cTreeView1;
        private Container components;
        public string folderID;

        public CMFolderShow()
        {
            this.InitializeComponent();
        }

        private void cTreeView1_DoubleClick(object sender, EventArgs e)
        {
            // Untagged or missing selections are ignored, so folderID stays unchanged and the
            // dialog stays open.
            if ((this.cTreeView1.SelectedNode == null) || (this.cTreeView1.SelectedNode.Tag == null))
            {
                return;
            }
            this.folderID = this.cTreeView1.SelectedNode.Tag.ToString();
            base.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cTreeView1 = new CTreeView();
            base.SuspendLayout();
            this.cTreeView1.AutoRefresh = false;
            this.cTreeView1.DataGrid = null;
            this.cTreeView1.DataMember = "KM_FD";
            this.cTreeView1.DataSource = null;
            this.cTreeView1.DisplayField = "NAME";
            this.cTreeView1.DisplayFormat = "";
            this.cTreeView1.Dock = DockStyle.Fill;
            this.cTreeView1.Location = new Point(0, 0);
            this.cTreeView1.Name = "cTreeView1";
            this.cTreeView1.PKField = "FD_ID";
            this.cTreeView1.RelationField = "UP";
            this.cTreeView1.Size = new Size(0x124, 0x175);
            this.cTreeView1.TabIndex = 1;
            this.cTreeView1.DoubleClick += new EventHandler(this.cTreeView1_DoubleClick);
            base.ClientSize = new Size(0x124, 0x175);
            base.Controls.Add(this.cTreeView1);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "CMFolderShow";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "CMFolderShow";
            base.Load += new EventHandler(this.KMFolderTree_Load);
            base.ResumeLayout(false);
        }

        private void KMFolderTree_Load(object sender, EventArgs e)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            // The server is asked for folders of the logged-in user only.
            parameters["USERID"] = LoginUserHelper.USERID;
            parameters["LOAD_FLAG"] = "FOLDER";
            parameters["FD_ID"] = "";
            PriratecDataSet dataset = CRemotingDataManager.Load("KM.rem", parameters);
            // DataMember and key fields were set in InitializeComponent, so DataBind can build the
            // tree right after the source is assigned.
            this.cTreeView1.DataSource = dataset;
            this.cTreeView1.DataBind();
        }
    }
}
