/*
 * Builds one clickable entry in a side-menu group: a panel holding a padded label with an image,
 * plus a caption, a PGM value and an IsCurrent flag. The label's look follows two states: normal
 * (no border, black) and current (3D border, blue). Hovering adds a single border and red text
 * until the mouse leaves. Refresh reapplies the state from IsCurrent, so setting the flag alone
 * changes nothing on screen.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Priratec.Common.Utility;

namespace Priratec.Windows.Forms
{
    public class OutlookItem : Panel
    {
        private string text = "";
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        private Image img;
        private bool isCurrent = false;
        public bool IsCurrent
        {
            get { return isCurrent; }
            set { isCurrent = value; }
        }
        private string href = "";
        public Label lbltitle;
        public Image Image
        {
            get { return img; }
            set { img = value; }
        }
        private string m_PGM;
        public string PGM 
        {
            get { return m_PGM; }
            set { m_PGM = value; }
        }
        public OutlookItem(string text, Image img)
        {
            lbltitle = new Label();
            lbltitle.Left = 10;
            lbltitle.Dock = DockStyle.None;
            // Only the label width goes through ScareDpiHelp.ChangToScale, while the panel's width
            // and height stay fixed.
            lbltitle.Width = ScareDpiHelp.ChangToScale(139);
            lbltitle.Font = new System.Drawing.Font("宋体", 9F);
            // Four leading spaces keep the caption clear of the left-aligned image; for example
            // "Orders" becomes ten characters.
            lbltitle.Text = text.PadLeft(text.Length + 4);
            lbltitle.TextAlign = ContentAlignment.MiddleLeft;
            lbltitle.Image = img;
            lbltitle.ImageAlign = ContentAlignment.MiddleLeft;
            this.Height = 22;
            this.Width = 159;
            lbltitle.MouseHover += new EventHandler(lbltitle_MouseHover);
            lbltitle.MouseLeave += new EventHandler(lbltitle_MouseLeave);
            this.Controls.Add(lbltitle);
            this.text = text;
        }
        void lbltitle_MouseHover(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            // Skips restyling when the label already has the single border, so only the cursor
            // changes.
            if (lbl.BorderStyle != BorderStyle.FixedSingle)
            {
                lbl.BorderStyle = BorderStyle.FixedSingle;
                lbl.ForeColor = Color.Red;
            }
            (sender as Label).Cursor = Cursors.Hand;
        }
        void lbltitle_MouseLeave(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            // Restores the same styling SetUI picks, so both leaving the mouse and calling Refresh
            // end in the state that IsCurrent names.
            if (!IsCurrent)
            {
                lbl.BorderStyle = BorderStyle.None;
                lbl.ForeColor = Color.Black;
            }
            else
            {
                lbl.BorderStyle = BorderStyle.Fixed3D;
                lbl.ForeColor = Color.Blue;
            
            }
            (sender as Label).Cursor = Cursors.Default;
        }
        #region 刷新和UI方法
        public override void Refresh()
        {
            SetUI();
            base.Refresh();
        }
        /// <summary>
        /// Adds no drawing of its own, and the label paints itself.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
        private void SetUI()
        {
            if (isCurrent)
            {
                lbltitle.BorderStyle = BorderStyle.Fixed3D;
                lbltitle.ForeColor = Color.Blue;
            }
            else
            {
                lbltitle.BorderStyle = BorderStyle.None;
                lbltitle.ForeColor = Color.Black;
            }
        }
        #endregion
    }
}
