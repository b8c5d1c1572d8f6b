using System.Windows.Forms;
namespace Priratec.Design.UI
{
    using System;
    using System.Windows.Forms;
    using Priratec.Design.ResourceMng;
    using Priratec.Design.Controls;

    using Priratec.Design.Data;

    public partial class DesDataMemberEditorDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panBottom = new System.Windows.Forms.Panel();
            this.btnSubmit = new FlatButton();
            this.panMain = new System.Windows.Forms.Panel();
            this.gbColumns = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lstColumns = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtKeyWord = new System.Windows.Forms.TextBox();
            this.lblKeyWord = new System.Windows.Forms.Label();
            this.panTop = new System.Windows.Forms.Panel();
            this.cbRelationName = new System.Windows.Forms.ComboBox();
            this.rbRelationName = new System.Windows.Forms.RadioButton();
            this.rbTableName = new System.Windows.Forms.RadioButton();
            this.cbTableName = new System.Windows.Forms.ComboBox();
            this.lblTableName = new System.Windows.Forms.Label();
            this.panBottom.SuspendLayout();
            this.panMain.SuspendLayout();
            this.gbColumns.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.panBottom.Controls.Add(this.btnSubmit);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 272);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(323, 32);
            this.panBottom.TabIndex = 0;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(240, 4);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 26);
            this.btnSubmit.TabIndex = 2;
            this.btnSubmit.Text = "F8 确定";
            this.btnSubmit.Click += new System.EventHandler(this.SubmitClick);
            // 
            // panMain
            // 
            this.panMain.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.panMain.Controls.Add(this.gbColumns);
            this.panMain.Controls.Add(this.panTop);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Size = new System.Drawing.Size(323, 272);
            this.panMain.TabIndex = 1;
            // 
            // gbColumns
            // 
            this.gbColumns.Controls.Add(this.panel2);
            this.gbColumns.Controls.Add(this.panel1);
            this.gbColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbColumns.Location = new System.Drawing.Point(0, 60);
            this.gbColumns.Name = "gbColumns";
            this.gbColumns.Size = new System.Drawing.Size(323, 212);
            this.gbColumns.TabIndex = 1;
            this.gbColumns.TabStop = false;
            this.gbColumns.Text = "栏位";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lstColumns);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 46);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(317, 163);
            this.panel2.TabIndex = 5;
            // 
            // lstColumns
            // 
            this.lstColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstColumns.ItemHeight = 16;
            this.lstColumns.Location = new System.Drawing.Point(0, 0);
            this.lstColumns.Name = "lstColumns";
            this.lstColumns.Size = new System.Drawing.Size(317, 163);
            this.lstColumns.TabIndex = 3;
            this.lstColumns.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.AddColumn);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtKeyWord);
            this.panel1.Controls.Add(this.lblKeyWord);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 18);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(317, 28);
            this.panel1.TabIndex = 4;
            // 
            // txtKeyWord
            // 
            this.txtKeyWord.Location = new System.Drawing.Point(72, 3);
            this.txtKeyWord.Name = "txtKeyWord";
            this.txtKeyWord.Size = new System.Drawing.Size(233, 22);
            this.txtKeyWord.TabIndex = 1;
            this.txtKeyWord.TextChanged += new System.EventHandler(this.TextValueChanged);
            // 
            // lblKeyWord
            // 
            this.lblKeyWord.AutoSize = true;
            this.lblKeyWord.Location = new System.Drawing.Point(3, 6);
            this.lblKeyWord.Name = "lblKeyWord";
            this.lblKeyWord.Size = new System.Drawing.Size(56, 16);
            this.lblKeyWord.TabIndex = 0;
            this.lblKeyWord.Text = "关键字";
            // 
            // panTop
            // 
            this.panTop.Controls.Add(this.cbRelationName);
            this.panTop.Controls.Add(this.rbRelationName);
            this.panTop.Controls.Add(this.rbTableName);
            this.panTop.Controls.Add(this.cbTableName);
            this.panTop.Controls.Add(this.lblTableName);
            this.panTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panTop.Location = new System.Drawing.Point(0, 0);
            this.panTop.Name = "panTop";
            this.panTop.Size = new System.Drawing.Size(323, 60);
            this.panTop.TabIndex = 0;
            // 
            // cbRelationName
            // 
            this.cbRelationName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRelationName.FormattingEnabled = true;
            this.cbRelationName.Location = new System.Drawing.Point(97, 32);
            this.cbRelationName.Name = "cbRelationName";
            this.cbRelationName.Size = new System.Drawing.Size(185, 24);
            this.cbRelationName.TabIndex = 4;
            // 
            // rbRelationName
            // 
            this.rbRelationName.AutoSize = true;
            this.rbRelationName.Location = new System.Drawing.Point(12, 33);
            this.rbRelationName.Name = "rbRelationName";
            this.rbRelationName.Size = new System.Drawing.Size(74, 20);
            this.rbRelationName.TabIndex = 3;
            this.rbRelationName.TabStop = true;
            this.rbRelationName.Text = "关联名";
            this.rbRelationName.UseVisualStyleBackColor = true;
            // 
            // rbTableName
            // 
            this.rbTableName.AutoSize = true;
            this.rbTableName.Location = new System.Drawing.Point(12, 10);
            this.rbTableName.Name = "rbTableName";
            this.rbTableName.Size = new System.Drawing.Size(58, 20);
            this.rbTableName.TabIndex = 2;
            this.rbTableName.TabStop = true;
            this.rbTableName.Text = "表名";
            this.rbTableName.UseVisualStyleBackColor = true;
            // 
            // cbTableName
            // 
            this.cbTableName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTableName.FormattingEnabled = true;
            this.cbTableName.Location = new System.Drawing.Point(97, 6);
            this.cbTableName.Name = "cbTableName";
            this.cbTableName.Size = new System.Drawing.Size(185, 24);
            this.cbTableName.TabIndex = 1;
            this.cbTableName.SelectedIndexChanged += new System.EventHandler(this.SelectedTableChanged);
            // 
            // lblTableName
            // 
            this.lblTableName.AutoSize = true;
            this.lblTableName.Location = new System.Drawing.Point(30, 9);
            this.lblTableName.Name = "lblTableName";
            this.lblTableName.Size = new System.Drawing.Size(40, 16);
            this.lblTableName.TabIndex = 0;
            this.lblTableName.Text = "表名";
            // 
            // DesDataMemberEditorDialog
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.ClientSize = new System.Drawing.Size(323, 304);
            this.Controls.Add(this.panMain);
            this.Controls.Add(this.panBottom);
            this.Font = new System.Drawing.Font("Arial", 9.5F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DesDataMemberEditorDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "数据源选择器";
            this.Load += new System.EventHandler(this.OnLoad);
            this.panBottom.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.gbColumns.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panBottom;
        private System.Windows.Forms.Panel panMain;
        private System.Windows.Forms.Panel panTop;
        private System.Windows.Forms.GroupBox gbColumns;
        private System.Windows.Forms.ListBox lstColumns;
        private FlatButton btnSubmit;
        private System.Windows.Forms.Label lblTableName;
        private System.Windows.Forms.ComboBox cbTableName;
        private System.Windows.Forms.RadioButton rbTableName;
        private System.Windows.Forms.RadioButton rbRelationName;
        private System.Windows.Forms.ComboBox cbRelationName;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtKeyWord;
        private System.Windows.Forms.Label lblKeyWord;
    }
}
