/*
 * Shows one saved template as a clickable tile and passes the template's rebuilt data set to a
 * callback. InitData stores the raw content, fills the title and info labels, and decodes the
 * content once to preview up to four non-empty fields of the first row of table 0. Every click, on
 * the tile or any of its labels, decodes the content again through GetContent. oClickCallBack is
 * called only when decoding succeeded and a callback is set.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Priratec.Common.CommonVar;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// One template tile of CMBilMbSelector (240×115): the template's title (REM), its owner and
    /// number, and the first fields of its master row as a preview. A click rebuilds the template's
    /// data set from CONTENT ("data|***|schema" bytes written by CMBillCopy) and hands it to
    /// oClickCallBack.
    /// </summary>
    public class CMbPicSelector : UserControl
    {
        private Label lblTitle;
        private Label lblInfo;
        private Label lblPreview;
        private object _content;
        private Action<PriratecDataSet> _clickCallBack;

        public CMbPicSelector()
        {
            this.Size = new Size(240, 115);
            this.BorderStyle = BorderStyle.FixedSingle;
            this.BackColor = Color.White;
            this.Cursor = Cursors.Hand;
            lblTitle = new Label { Dock = DockStyle.Top, Height = 22, Font = new Font(this.Font, FontStyle.Bold), TextAlign = ContentAlignment.MiddleLeft };
            lblInfo = new Label { Dock = DockStyle.Top, Height = 18, ForeColor = Color.DimGray };
            lblPreview = new Label { Dock = DockStyle.Fill, ForeColor = Color.DarkSlateGray };
            // Docking lays out the last added control first, so adding the Fill label first and
            // the title last stacks title, info and preview from the top down.
            this.Controls.Add(lblPreview);
            this.Controls.Add(lblInfo);
            this.Controls.Add(lblTitle);
            // The labels cover the whole tile, so their clicks are wired as well; otherwise only
            // the border would react.
            foreach (Control c in this.Controls)
                c.Click += delegate { OnPicClick(); };
            this.Click += delegate { OnPicClick(); };
        }

        public Action<PriratecDataSet> oClickCallBack
        {
            get { return _clickCallBack; }
            set { _clickCallBack = value; }
        }

        public void InitData(string usr, string pgm, int itm, string rem, object content)
        {
            _content = content;
            lblTitle.Text = rem;
            // For pgm "SO", itm 2 and usr "ADMIN" this gives "SO #2  ADMIN".
            lblInfo.Text = pgm + " #" + itm + "  " + usr;
            lblPreview.Text = string.Empty;
            PriratecDataSet ds = GetContent();
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                DataRow row = ds.Tables[0].Rows[0];
                int shown = 0;
                foreach (DataColumn col in ds.Tables[0].Columns)
                {
                    if (row.IsNull(col) || row[col].ToString().Length == 0)
                        continue;
                    sb.AppendLine(col.ColumnName + ": " + row[col]);
                    // Only shown fields are counted, so null or empty columns do not use up the
                    // four slots.
                    if (++shown == 4)
                        break;
                }
                lblPreview.Text = sb.ToString();
            }
        }

        private PriratecDataSet GetContent()
        {
            byte[] bytes = _content as byte[];
            if (bytes == null || bytes.Length == 0)
                return null;
            try
            {
                // Bytes are read with the system's default code page. Any exception yields null,
                // so the tile then shows no preview and ignores clicks.
                return CBilCopyBase.ConvertXMLToDataSet(Encoding.Default.GetString(bytes));
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void OnPicClick()
        {
            PriratecDataSet ds = GetContent();
            if (ds != null && _clickCallBack != null)
                _clickCallBack(ds);
        }
    }
}
