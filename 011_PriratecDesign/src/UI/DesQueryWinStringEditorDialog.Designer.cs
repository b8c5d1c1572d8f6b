namespace Priratec.Design.UI
{
    partial class DesQueryWinStringEditorDialog
    {
        private System.ComponentModel.IContainer components = null;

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
            this.panBottom = new System.Windows.Forms.Panel();
            this.btnSubmit = new FlatButton();
            this.btnCancel = new FlatButton();
            this.lblSearchColumn = new System.Windows.Forms.Label();
            this.txtSearchColumn = new System.Windows.Forms.TextBox();
            this.lblListColumn = new System.Windows.Forms.Label();
            this.txtDisplayColumn = new System.Windows.Forms.TextBox();
            this.txtSql = new System.Windows.Forms.TextBox();
            this.lblSearchSql = new System.Windows.Forms.Label();
            this.lblReturnColumn = new System.Windows.Forms.Label();
            this.txtColumnRelation = new System.Windows.Forms.TextBox();
            this.lblPgm = new System.Windows.Forms.Label();
            this.txtJumpPgm = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.pageSearch = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnDisplayColumn = new System.Windows.Forms.Button();
            this.btnSearchColumn = new System.Windows.Forms.Button();
            this.lblHelper3 = new System.Windows.Forms.LinkLabel();
            this.lblHelper2 = new System.Windows.Forms.LinkLabel();
            this.lblHelper1 = new System.Windows.Forms.LinkLabel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnColumnRelation = new System.Windows.Forms.Button();
            this.lblHelper5 = new System.Windows.Forms.LinkLabel();
            this.lblHelper4 = new System.Windows.Forms.LinkLabel();
            this.txtTableRelation = new System.Windows.Forms.TextBox();
            this.lblReturnSql = new System.Windows.Forms.Label();
            this.pageJump = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblKeys = new System.Windows.Forms.Label();
            this.btnJumpPgm = new System.Windows.Forms.Button();
            this.lblHelper6 = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtAttRelation = new System.Windows.Forms.TextBox();
            this.panBottom.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.pageSearch.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.pageJump.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.panBottom.Controls.Add(this.btnSubmit);
            this.panBottom.Controls.Add(this.btnCancel);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 425);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(483, 32);
            this.panBottom.TabIndex = 0;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(164, 3);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 26);
            this.btnSubmit.TabIndex = 2;
            this.btnSubmit.Text = "F8 确定";
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(244, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 26);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Esc 取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblSearchColumn
            // 
            this.lblSearchColumn.AutoSize = true;
            this.lblSearchColumn.Location = new System.Drawing.Point(9, 99);
            this.lblSearchColumn.Name = "lblSearchColumn";
            this.lblSearchColumn.Size = new System.Drawing.Size(53, 12);
            this.lblSearchColumn.TabIndex = 2;
            this.lblSearchColumn.Text = "条件栏位";
            // 
            // txtSearchColumn
            // 
            this.txtSearchColumn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSearchColumn.Location = new System.Drawing.Point(9, 114);
            this.txtSearchColumn.Name = "txtSearchColumn";
            this.txtSearchColumn.ReadOnly = true;
            this.txtSearchColumn.Size = new System.Drawing.Size(433, 21);
            this.txtSearchColumn.TabIndex = 4;
            // 
            // lblListColumn
            // 
            this.lblListColumn.AutoSize = true;
            this.lblListColumn.Location = new System.Drawing.Point(9, 138);
            this.lblListColumn.Name = "lblListColumn";
            this.lblListColumn.Size = new System.Drawing.Size(53, 12);
            this.lblListColumn.TabIndex = 5;
            this.lblListColumn.Text = "显示栏位";
            // 
            // txtDisplayColumn
            // 
            this.txtDisplayColumn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDisplayColumn.Location = new System.Drawing.Point(9, 153);
            this.txtDisplayColumn.Name = "txtDisplayColumn";
            this.txtDisplayColumn.ReadOnly = true;
            this.txtDisplayColumn.Size = new System.Drawing.Size(433, 21);
            this.txtDisplayColumn.TabIndex = 6;
            // 
            // txtSql
            // 
            this.txtSql.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSql.Location = new System.Drawing.Point(9, 32);
            this.txtSql.Multiline = true;
            this.txtSql.Name = "txtSql";
            this.txtSql.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSql.Size = new System.Drawing.Size(457, 63);
            this.txtSql.TabIndex = 8;
            // 
            // lblSearchSql
            // 
            this.lblSearchSql.AutoSize = true;
            this.lblSearchSql.Location = new System.Drawing.Point(9, 17);
            this.lblSearchSql.Name = "lblSearchSql";
            this.lblSearchSql.Size = new System.Drawing.Size(71, 12);
            this.lblSearchSql.TabIndex = 7;
            this.lblSearchSql.Text = "速查Sql语句";
            // 
            // lblReturnColumn
            // 
            this.lblReturnColumn.AutoSize = true;
            this.lblReturnColumn.Location = new System.Drawing.Point(12, 105);
            this.lblReturnColumn.Name = "lblReturnColumn";
            this.lblReturnColumn.Size = new System.Drawing.Size(77, 12);
            this.lblReturnColumn.TabIndex = 9;
            this.lblReturnColumn.Text = "返回对应栏位";
            // 
            // txtColumnRelation
            // 
            this.txtColumnRelation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtColumnRelation.Location = new System.Drawing.Point(9, 120);
            this.txtColumnRelation.Multiline = true;
            this.txtColumnRelation.Name = "txtColumnRelation";
            this.txtColumnRelation.Size = new System.Drawing.Size(433, 21);
            this.txtColumnRelation.TabIndex = 10;
            // 
            // lblPgm
            // 
            this.lblPgm.AutoSize = true;
            this.lblPgm.Location = new System.Drawing.Point(3, 13);
            this.lblPgm.Name = "lblPgm";
            this.lblPgm.Size = new System.Drawing.Size(53, 12);
            this.lblPgm.TabIndex = 11;
            this.lblPgm.Text = "程序代号";
            // 
            // txtJumpPgm
            // 
            this.txtJumpPgm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtJumpPgm.Location = new System.Drawing.Point(62, 8);
            this.txtJumpPgm.Name = "txtJumpPgm";
            this.txtJumpPgm.Size = new System.Drawing.Size(375, 21);
            this.txtJumpPgm.TabIndex = 12;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(483, 425);
            this.panel1.TabIndex = 13;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.pageSearch);
            this.tabControl1.Controls.Add(this.pageJump);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(483, 425);
            this.tabControl1.TabIndex = 15;
            // 
            // pageSearch
            // 
            this.pageSearch.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pageSearch.Controls.Add(this.groupBox2);
            this.pageSearch.Controls.Add(this.groupBox3);
            this.pageSearch.Location = new System.Drawing.Point(4, 22);
            this.pageSearch.Name = "tabPage1";
            this.pageSearch.Padding = new System.Windows.Forms.Padding(3);
            this.pageSearch.Size = new System.Drawing.Size(475, 399);
            this.pageSearch.TabIndex = 0;
            this.pageSearch.Text = "速查窗口";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnDisplayColumn);
            this.groupBox2.Controls.Add(this.btnSearchColumn);
            this.groupBox2.Controls.Add(this.lblHelper3);
            this.groupBox2.Controls.Add(this.lblHelper2);
            this.groupBox2.Controls.Add(this.lblHelper1);
            this.groupBox2.Controls.Add(this.txtSql);
            this.groupBox2.Controls.Add(this.txtSearchColumn);
            this.groupBox2.Controls.Add(this.txtDisplayColumn);
            this.groupBox2.Controls.Add(this.lblListColumn);
            this.groupBox2.Controls.Add(this.lblSearchSql);
            this.groupBox2.Controls.Add(this.lblSearchColumn);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "gbSearch";
            this.groupBox2.Size = new System.Drawing.Size(469, 180);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "速查窗口设定";
            // 
            // btnDisplayColumn
            // 
            this.btnDisplayColumn.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDisplayColumn.Location = new System.Drawing.Point(442, 153);
            this.btnDisplayColumn.Name = "btnDisplayColumn";
            this.btnDisplayColumn.Size = new System.Drawing.Size(27, 21);
            this.btnDisplayColumn.TabIndex = 13;
            this.btnDisplayColumn.Text = "...";
            this.btnDisplayColumn.UseVisualStyleBackColor = true;
            this.btnDisplayColumn.Click += new System.EventHandler(this.btnDisplayColumn_Click);
            // 
            // btnSearchColumn
            // 
            this.btnSearchColumn.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSearchColumn.Location = new System.Drawing.Point(442, 114);
            this.btnSearchColumn.Name = "btnSearchColumn";
            this.btnSearchColumn.Size = new System.Drawing.Size(27, 21);
            this.btnSearchColumn.TabIndex = 12;
            this.btnSearchColumn.Text = "...";
            this.btnSearchColumn.UseVisualStyleBackColor = true;
            this.btnSearchColumn.Click += new System.EventHandler(this.btnSearchColumn_Click);
            // 
            // lblHelper3
            // 
            this.lblHelper3.AutoSize = true;
            this.lblHelper3.Location = new System.Drawing.Point(442, 138);
            this.lblHelper3.Name = "lblHelper3";
            this.lblHelper3.Size = new System.Drawing.Size(29, 12);
            this.lblHelper3.TabIndex = 11;
            this.lblHelper3.TabStop = true;
            this.lblHelper3.Text = "帮助";
            this.lblHelper3.Visible = false;
            this.lblHelper3.Click += new System.EventHandler(this.lbl_Helper_Click);
            // 
            // lblHelper2
            // 
            this.lblHelper2.AutoSize = true;
            this.lblHelper2.Location = new System.Drawing.Point(440, 99);
            this.lblHelper2.Name = "lblHelper2";
            this.lblHelper2.Size = new System.Drawing.Size(29, 12);
            this.lblHelper2.TabIndex = 10;
            this.lblHelper2.TabStop = true;
            this.lblHelper2.Text = "帮助";
            this.lblHelper2.Visible = false;
            this.lblHelper2.Click += new System.EventHandler(this.lbl_Helper_Click);
            // 
            // lblHelper1
            // 
            this.lblHelper1.AutoSize = true;
            this.lblHelper1.Location = new System.Drawing.Point(442, 17);
            this.lblHelper1.Name = "lblHelper1";
            this.lblHelper1.Size = new System.Drawing.Size(29, 12);
            this.lblHelper1.TabIndex = 9;
            this.lblHelper1.TabStop = true;
            this.lblHelper1.Text = "帮助";
            this.lblHelper1.Click += new System.EventHandler(this.lbl_Helper_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtAttRelation);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.btnColumnRelation);
            this.groupBox3.Controls.Add(this.lblHelper5);
            this.groupBox3.Controls.Add(this.lblHelper4);
            this.groupBox3.Controls.Add(this.txtTableRelation);
            this.groupBox3.Controls.Add(this.lblReturnSql);
            this.groupBox3.Controls.Add(this.txtColumnRelation);
            this.groupBox3.Controls.Add(this.lblReturnColumn);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox3.Location = new System.Drawing.Point(3, 189);
            this.groupBox3.Name = "gbReturn";
            this.groupBox3.Size = new System.Drawing.Size(469, 207);
            this.groupBox3.TabIndex = 14;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "返回栏位设定";
            // 
            // btnColumnRelation
            // 
            this.btnColumnRelation.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnColumnRelation.Location = new System.Drawing.Point(442, 120);
            this.btnColumnRelation.Name = "btnColumnRelation";
            this.btnColumnRelation.Size = new System.Drawing.Size(27, 21);
            this.btnColumnRelation.TabIndex = 17;
            this.btnColumnRelation.Text = "...";
            this.btnColumnRelation.UseVisualStyleBackColor = true;
            this.btnColumnRelation.Click += new System.EventHandler(this.btnColumnRelation_Click);
            // 
            // lblHelper5
            // 
            this.lblHelper5.AutoSize = true;
            this.lblHelper5.Location = new System.Drawing.Point(442, 105);
            this.lblHelper5.Name = "lblHelper5";
            this.lblHelper5.Size = new System.Drawing.Size(29, 12);
            this.lblHelper5.TabIndex = 16;
            this.lblHelper5.TabStop = true;
            this.lblHelper5.Text = "帮助";
            this.lblHelper5.Visible = false;
            this.lblHelper5.Click += new System.EventHandler(this.lbl_Helper_Click);
            // 
            // lblHelper4
            // 
            this.lblHelper4.AutoSize = true;
            this.lblHelper4.Location = new System.Drawing.Point(442, 17);
            this.lblHelper4.Name = "lblHelper4";
            this.lblHelper4.Size = new System.Drawing.Size(29, 12);
            this.lblHelper4.TabIndex = 15;
            this.lblHelper4.TabStop = true;
            this.lblHelper4.Text = "帮助";
            this.lblHelper4.Click += new System.EventHandler(this.lbl_Helper_Click);
            // 
            // txtTableRelation
            // 
            this.txtTableRelation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTableRelation.Location = new System.Drawing.Point(9, 37);
            this.txtTableRelation.Multiline = true;
            this.txtTableRelation.Name = "txtTableRelation";
            this.txtTableRelation.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtTableRelation.Size = new System.Drawing.Size(457, 63);
            this.txtTableRelation.TabIndex = 14;
            // 
            // lblReturnSql
            // 
            this.lblReturnSql.AutoSize = true;
            this.lblReturnSql.Location = new System.Drawing.Point(12, 21);
            this.lblReturnSql.Name = "lblReturnSql";
            this.lblReturnSql.Size = new System.Drawing.Size(71, 12);
            this.lblReturnSql.TabIndex = 13;
            this.lblReturnSql.Text = "来源Sql语句";
            // 
            // pageJump
            // 
            this.pageJump.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.pageJump.Controls.Add(this.panel3);
            this.pageJump.Controls.Add(this.panel2);
            this.pageJump.Location = new System.Drawing.Point(4, 22);
            this.pageJump.Name = "tabPage2";
            this.pageJump.Padding = new System.Windows.Forms.Padding(3);
            this.pageJump.Size = new System.Drawing.Size(475, 342);
            this.pageJump.TabIndex = 1;
            this.pageJump.Text = "单据跳转";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dataGridView1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 54);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(469, 285);
            this.panel3.TabIndex = 20;
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(469, 285);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView1_DataBindingComplete);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblKeys);
            this.panel2.Controls.Add(this.lblPgm);
            this.panel2.Controls.Add(this.btnJumpPgm);
            this.panel2.Controls.Add(this.lblHelper6);
            this.panel2.Controls.Add(this.txtJumpPgm);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(469, 51);
            this.panel2.TabIndex = 19;
            // 
            // lblKeys
            // 
            this.lblKeys.AutoSize = true;
            this.lblKeys.Location = new System.Drawing.Point(3, 32);
            this.lblKeys.Name = "lblKeys";
            this.lblKeys.Size = new System.Drawing.Size(77, 12);
            this.lblKeys.TabIndex = 19;
            this.lblKeys.Text = "主键栏位设定";
            // 
            // btnJumpPgm
            // 
            this.btnJumpPgm.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnJumpPgm.Location = new System.Drawing.Point(437, 8);
            this.btnJumpPgm.Name = "btnJumpPgm";
            this.btnJumpPgm.Size = new System.Drawing.Size(27, 21);
            this.btnJumpPgm.TabIndex = 18;
            this.btnJumpPgm.Text = "...";
            this.btnJumpPgm.UseVisualStyleBackColor = true;
            this.btnJumpPgm.Click += new System.EventHandler(this.btnJumpPgm_Click);
            // 
            // lblHelper6
            // 
            this.lblHelper6.AutoSize = true;
            this.lblHelper6.Location = new System.Drawing.Point(435, 32);
            this.lblHelper6.Name = "lblHelper6";
            this.lblHelper6.Size = new System.Drawing.Size(29, 12);
            this.lblHelper6.TabIndex = 17;
            this.lblHelper6.TabStop = true;
            this.lblHelper6.Text = "帮助";
            this.lblHelper6.Visible = false;
            this.lblHelper6.Click += new System.EventHandler(this.lbl_Helper_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 146);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 12);
            this.label1.TabIndex = 18;
            this.label1.Text = "来源附件Sql语句";
            // 
            // txtAttRelation
            // 
            this.txtAttRelation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAttRelation.Location = new System.Drawing.Point(9, 162);
            this.txtAttRelation.Multiline = true;
            this.txtAttRelation.Name = "txtAttRelation";
            this.txtAttRelation.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtAttRelation.Size = new System.Drawing.Size(457, 40);
            this.txtAttRelation.TabIndex = 19;
            // 
            // DesQueryWinStringEditorDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(241, 241, 241);
            this.ClientSize = new System.Drawing.Size(483, 457);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panBottom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DesQueryWinStringEditorDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "速查视窗编辑器";
            this.panBottom.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.pageSearch.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.pageJump.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panBottom;
        private FlatButton btnSubmit;
        private System.Windows.Forms.Label lblSearchColumn;
        private System.Windows.Forms.TextBox txtSearchColumn;
        private System.Windows.Forms.Label lblListColumn;
        private System.Windows.Forms.TextBox txtDisplayColumn;
        private System.Windows.Forms.TextBox txtSql;
        private System.Windows.Forms.Label lblSearchSql;
        private System.Windows.Forms.Label lblReturnColumn;
        private System.Windows.Forms.TextBox txtColumnRelation;
        private System.Windows.Forms.Label lblPgm;
        private System.Windows.Forms.TextBox txtJumpPgm;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txtTableRelation;
        private System.Windows.Forms.Label lblReturnSql;
        private System.Windows.Forms.GroupBox groupBox2;
        private FlatButton btnCancel;
        private System.Windows.Forms.LinkLabel lblHelper6;
        private System.Windows.Forms.LinkLabel lblHelper5;
        private System.Windows.Forms.LinkLabel lblHelper4;
        private System.Windows.Forms.LinkLabel lblHelper3;
        private System.Windows.Forms.LinkLabel lblHelper2;
        private System.Windows.Forms.LinkLabel lblHelper1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage pageSearch;
        private System.Windows.Forms.TabPage pageJump;
        private System.Windows.Forms.Button btnSearchColumn;
        private System.Windows.Forms.Button btnDisplayColumn;
        private System.Windows.Forms.Button btnColumnRelation;
        private System.Windows.Forms.Button btnJumpPgm;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label lblKeys;
        private System.Windows.Forms.TextBox txtAttRelation;
        private System.Windows.Forms.Label label1;
    }
}
