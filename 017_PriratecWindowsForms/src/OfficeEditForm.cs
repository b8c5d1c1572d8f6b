/*
 * The editor window of a shared Office document (opened by OfficeEditContainer). The document is
 * opened in the program Windows associates with its type. ProtectType decides what the user may
 * do: ReadOnly opens a read-only copy; Revise and NoProtect allow editing after the OnEdit handler
 * accepts a Modify/Revise request (it takes the server lock). Editing works on the copy
 * "<FilePath>_1", which Upload sends back. Unlock (shown when ShowUnLockButton is set) and closing
 * the window are reported through OnEdit too.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public class OfficeEditForm : Form
    {
        private Label lblFile;
        private Button btnOpen;
        private Button btnEdit;
        private Button btnUpload;
        private Button btnUnLock;
        private bool _editing;

        public event OfficeEventHandler OnEdit;

        public string FilePath { get; set; }

        public EProtectType ProtectType { get; set; }

        public bool ShowUnLockButton { get; set; }

        public OfficeEditForm()
        {
            this.lblFile = new Label();
            this.btnOpen = new Button();
            this.btnEdit = new Button();
            this.btnUpload = new Button();
            this.btnUnLock = new Button();
            this.SuspendLayout();
            this.lblFile.Location = new Point(12, 12);
            this.lblFile.Size = new Size(456, 40);
            this.btnOpen.Location = new Point(12, 60);
            this.btnOpen.Size = new Size(105, 26);
            this.btnOpen.Text = "打开";
            this.btnOpen.Click += new EventHandler(btnOpen_Click);
            this.btnEdit.Location = new Point(129, 60);
            this.btnEdit.Size = new Size(105, 26);
            this.btnEdit.Text = "编辑";
            this.btnEdit.Click += new EventHandler(btnEdit_Click);
            this.btnUpload.Location = new Point(246, 60);
            this.btnUpload.Size = new Size(105, 26);
            this.btnUpload.Text = "上传";
            this.btnUpload.Enabled = false;
            this.btnUpload.Click += new EventHandler(btnUpload_Click);
            this.btnUnLock.Location = new Point(363, 60);
            this.btnUnLock.Size = new Size(105, 26);
            this.btnUnLock.Text = "解锁";
            this.btnUnLock.Click += new EventHandler(btnUnLock_Click);
            this.ClientSize = new Size(480, 100);
            this.Controls.AddRange(new Control[] { this.lblFile, this.btnOpen, this.btnEdit, this.btnUpload, this.btnUnLock });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "OfficeEditForm";
            this.ResumeLayout(false);
        }

        private string EditPath
        {
            get { return this.FilePath + "_1"; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.Text = Path.GetFileName(this.FilePath);
            this.lblFile.Text = this.FilePath;
            this.btnEdit.Enabled = this.ProtectType != EProtectType.ReadOnly;
            this.btnUnLock.Visible = this.ShowUnLockButton;
        }

        /// <summary>Raises OnEdit; false when the handler cancelled the operation.</summary>
        private bool RaiseEdit(EOperationType type)
        {
            OfficeEventArgs args = new OfficeEventArgs(type);
            if (this.OnEdit != null)
            {
                this.OnEdit(this, args);
            }
            return !args.Cancel;
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // Outside edit mode the downloaded file is shown read-only; in edit mode the working copy.
            if (_editing)
            {
                Process.Start(this.EditPath);
                return;
            }
            File.SetAttributes(this.FilePath, File.GetAttributes(this.FilePath) | FileAttributes.ReadOnly);
            Process.Start(this.FilePath);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            EOperationType type = this.ProtectType == EProtectType.Revise ? EOperationType.Revise : EOperationType.Modify;
            if (!RaiseEdit(type))
            {
                return;
            }
            if (!_editing)
            {
                if (File.Exists(this.EditPath))
                {
                    File.SetAttributes(this.EditPath, FileAttributes.Archive);
                }
                File.Copy(this.FilePath, this.EditPath, true);
                File.SetAttributes(this.EditPath, FileAttributes.Archive);
                _editing = true;
            }
            this.btnUpload.Enabled = true;
            Process.Start(this.EditPath);
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            RaiseEdit(EOperationType.Upload);
        }

        private void btnUnLock_Click(object sender, EventArgs e)
        {
            RaiseEdit(EOperationType.UnLock);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            RaiseEdit(EOperationType.Close);
            base.OnFormClosed(e);
        }
    }
}
