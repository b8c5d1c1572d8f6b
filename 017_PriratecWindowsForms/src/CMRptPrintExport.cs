/*
 * Collects export options for a report, which the caller reads through the three properties after
 * the dialog closes with OK. Loading ensures a format is selected and defaults the path to the
 * desktop; each format change rewrites the path's extension, and browsing filters the save dialog
 * by that format.
 */
using System;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    //报表打印导出界面
    public partial class CMRptPrintExport : CMForm
    {
        public CMRptPrintExport()
        {
            InitializeComponent();
        }

        public bool OpenAtOnce { get { return chkOpen.Checked; } }

        public string FileName { get { return txtFileName.Text; } }

        /// <summary>
        /// Needs a selection, which Load ensures; setting it before showing keeps the caller's
        /// choice, and empty values are ignored.
        /// </summary>
        public string ExportType { get { return cbExportType.SelectedItem.ToString(); }
            set {
                if (!string.IsNullOrEmpty(value))
                    cbExportType.SelectedItem = value;
            }
        }
        /// <summary>
        /// 浏览 存放路径
        /// </summary>
        private void btnBrower_Click(object sender, EventArgs e)
        {
            saveFileDialog1.InitialDirectory = "c:\\";

            // The format doubles as the first filter's extension.
            saveFileDialog1.Filter = string.Format("{0} files (*.{0})|*.{0}|All files (*.*)|*.*", cbExportType.SelectedItem);
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = false;
            saveFileDialog1.CheckFileExists = false;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtFileName.Text = saveFileDialog1.FileName;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        //修改默认保存路径（保存到桌面上）
        private void CMRptPrintExport_Load(object sender, EventArgs e)
        {
            if (cbExportType.SelectedIndex == -1)
            {
                // This fires the format handler while the text is still empty, so nothing is
                // rewritten.
                cbExportType.SelectedIndex = 0;
            }
            txtFileName.Text = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\DRP_REPORT." + cbExportType.SelectedItem.ToString();
        }

        //修改报表打印导出选项，使它能同步被选择的报表导出格式。
        private void cbExportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtFileName.Text))
            {
                int position = txtFileName.Text.LastIndexOf('.');
                if (position > txtFileName.Text.LastIndexOfAny(new[] { '\\', '/' }))
                {
                    // Keeps text through the last dot, e.g. "D:\a\rep.old" with format F becomes
                    // "D:\a\rep.F"; with no dot in the file name, nothing changes.
                    txtFileName.Text = txtFileName.Text.Substring(0, position + 1) + cbExportType.SelectedItem.ToString(); 
                }
            }
        }
    }
}
