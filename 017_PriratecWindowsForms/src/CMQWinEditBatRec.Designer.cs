namespace Priratec.Windows.Forms
{
    partial class CMQWinEditBatRec
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMQWinEditBatRec));
            this.SuspendLayout();
            // 
            // pnlTopCondition
            // 
            resources.ApplyResources(this.pnlTopCondition, "pnlTopCondition");
            // 
            // CMQWinEditBatRec
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ButtonAddVisiable = false;
            this.ButtonEditVisiable = false;
            this.CkbResourceID = "";
            resources.ApplyResources(this, "$this");
            this.ConditionDisplay = "BAT_NO\nNAME\nPRD_NO\nPRD_MARK\nVALID_DD\nWH\nQTY\nQTY_USE";
            this.Name = "CMQWinEditBatRec";
            this.ResourceID = "SYS";
            this.OnDataGridAfterRefresh += new CMQwinEdit.QwinEditDataGridEventHandler(this.CMQWinEditPrdt_OnDataGridAfterRefresh);
            this.OnDataGridLoadCustomFields += new CMQwinEdit.QwinEditDataGridEventHandler(this.CMQWinEditPrdt_OnDataGridLoadCustomFields);
            this.OnBeforeBindData += new CMQwinEdit.QwinEditEventHandler(this.CMQWinEditPrdt_OnBeforeBindData);
            this.ResumeLayout(false);
        }
    }
}
