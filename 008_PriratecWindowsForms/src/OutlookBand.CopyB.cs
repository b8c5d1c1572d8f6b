/*
 * Builds one group header for the side menu: a bordered panel with a title label, a caption, a PGM
 * value, an icon name and a list of OutlookItem entries. Callers fill Items and set IsCurrent.
 * Calling Refresh walks the list so each item re-applies its current or normal styling. The band
 * then repaints itself with a raised 3D border.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Priratec.Common.Utility;

namespace Priratec.Windows.Forms
{
    public class OutlookBand : System.Windows.Forms.Panel
    {
        private string pgm = "";
        /// <summary>
        /// Holds the caption as passed in, without the padding added to the label text, so changing
        /// it later does not update lbltitle.
        /// </summary>
        private string text = "";
        private string icon = "";
        private List<OutlookItem> items;
        public Label lbltitle;
        public List<OutlookItem> Items
        {
            get { return items; }
        }
        public string PGM
        {
            get { return pgm; }
            set { pgm = value; }
        }
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        public string Icon
        {
            get { return icon; }
            set { icon = value; }
        }
        private bool isCurrent = false;
        public bool IsCurrent
        {
            get { return isCurrent; }
            set { isCurrent = value; }
        }
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="text">项目组文本</param>
        /// <param name="pgm">项目组程序代码</param>
        /// <param name="img">项目组图标</param>
        public OutlookBand(string text, string pgm, Image img)
        {
            items = new List<OutlookItem>();
            lbltitle = new Label();
            lbltitle.Left = 10;
            lbltitle.Dock = System.Windows.Forms.DockStyle.None;
            lbltitle.AutoSize =false ;
            lbltitle.Font = new System.Drawing.Font("宋体", 9F);
            lbltitle.Image = img;
            lbltitle.Width =  145;
            lbltitle.Height = 30;
            lbltitle.TextAlign = ContentAlignment.MiddleLeft;
            lbltitle.ImageAlign = ContentAlignment.MiddleLeft;

            lbltitle.CreateGraphics().Dispose();
            // Seven leading spaces make the caption start to the right of the left-aligned image;
            // for example "Sales" (5 chars) becomes 12 chars, seven spaces and then the word.
            lbltitle.Text = text.PadLeft(text.Length + 7);
            this.Height = 35;
            this.Width = 159;
            this.BorderStyle = BorderStyle.FixedSingle;
            lbltitle.MouseHover += new EventHandler(lbltitle_MouseHover);
            lbltitle.MouseLeave += new EventHandler(lbltitle_MouseLeave);
            this.Controls.Add(lbltitle);
            this.text = text;
            this.pgm = pgm;
            this.BackColor = System.Drawing.Color.FromArgb(223,240,250);
        }
        /// <summary>
        /// A band with the caption only: no program code and no image.
        /// </summary>
        public OutlookBand(string text)
            : this(text, "", null)
        {
            this.text = text;
        }
        void lbltitle_MouseHover(object sender, EventArgs e)
        {
            (sender as Label).Cursor = Cursors.Hand;
        }
        void lbltitle_MouseLeave(object sender, EventArgs e)
        {
            (sender as Label).Cursor = Cursors.Default;
        }
        #endregion

        #region UI相关 和刷新
        public override void Refresh()
        {
            // Items restyle before the band repaints, so a changed IsCurrent on any item shows up
            // after a single Refresh call.
            SetUI();
            base.Refresh();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            System.Drawing.Rectangle r = this.ClientRectangle;
            // Draws the raised frame over the whole client area before the base paint raises Paint
            // to any handlers.
            ControlPaint.DrawBorder3D(e.Graphics, r, Border3DStyle.Raised);
            base.OnPaint(e);
        }
        /// <summary>
        /// 刷新UI
        /// </summary>
        private void SetUI()
        {
            foreach (OutlookItem item in items)
            {
                item.Refresh();
            }

        }
        #endregion
    }
}
