/*
 * Builds a resizable SQL editor inside the base dialog's panMain and panButton panels and exposes
 * the text box content as SQL. OK and Cancel close the dialog through their DialogResult values,
 * so the caller reads SQL after ShowDialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// SQL text editor dialog: FieldEditor passes the field's CTRL_SQL in SQL and takes it back when
    /// the dialog returns OK.
    /// </summary>
    public class CMSqlForm : CDialogForm
    {
        private CTextBox txtSql;
        private CButtonXP btnOk;
        private CButtonXP btnCancel;

        public CMSqlForm()
        {
            txtSql = new CTextBox();
            txtSql.Multiline = true;
            txtSql.ScrollBars = ScrollBars.Both;
            txtSql.WordWrap = false;
            // Enter and Tab go into the text instead of moving focus or pressing a form button.
            txtSql.AcceptsReturn = true;
            txtSql.AcceptsTab = true;
            txtSql.Font = new Font(FontFamily.GenericMonospace, 10f);
            txtSql.Dock = DockStyle.Fill;

            btnOk = new CButtonXP();
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;
            btnCancel = new CButtonXP();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;

            FlowLayoutPanel pnlButtons = new FlowLayoutPanel();
            // Right-to-left flow with Cancel added first puts Cancel at the right edge and OK to
            // its left.
            pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            pnlButtons.Dock = DockStyle.Fill;
            pnlButtons.Controls.Add(btnCancel);
            pnlButtons.Controls.Add(btnOk);

            // CDialogForm's own work area and button strip.
            panMain.Controls.Add(txtSql);
            panButton.Height = 34;
            panButton.Controls.Add(pnlButtons);
            // Cleared so that Enter stays a new line in the editor and never closes the dialog.
            AcceptButton = null;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.Sizable;
            ClientSize = new Size(640, 420);
            Text = "SQL";
        }

        /// <summary>The SQL text being edited.</summary>
        public string SQL
        {
            get { return txtSql.Text; }
            set { txtSql.Text = value; }
        }
    }
}
