/*
 * Builds one collapsible menu group: a 40-pixel-high panel holding a single label whose arrow and
 * title are painted by hand rather than by the label itself. Mouse enter and leave flip a hover
 * flag and invalidate the label, so the Paint handler redraws the arrow from the selection and
 * hover state. Callers fill Items with OutlookItem entries, and Refresh passes down to each of
 * them before the band repaints.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    public class OutlookBand : Panel
    {
        private Image image1;
        private Image image2;

        private List<OutlookItem> items;
        public Label lbltitle;

        private bool isCurrent = false;
        /// <summary>
        /// Set by MouseEnter and cleared by MouseLeave; lbltitle_Paint reads it to pick between the
        /// two variants of each arrow.
        /// </summary>
        private bool isMouseOver = false;

        public List<OutlookItem> Items
        {
            get { return items; }
        }
        private string pgm = "";
        /// <summary>
        /// 程式應用名稱
        /// </summary>
        public string PGM
        {
            get { return pgm; }
            set { pgm = value; }
        }
        /// <summary>
        /// The constructor leaves the label's own Text empty, so this field reaches the screen
        /// through lbltitle_Paint.
        /// </summary>
        private string text = "";
        /// <summary>
        /// 標題
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        private string icon = "";
        public string Icon
        {
            get { return icon; }
            set { icon = value; }
        }
        /// <summary>
        /// 判斷是否被選中
        /// </summary>
        public bool IsCurrent
        {
            get { return isCurrent; }
            // Setting this re-runs SetStyle, whose colors and image are the same either way; the
            // selection shows through the arrow drawn on the next paint.
            set
            {
                isCurrent = value;
                SetStyle();
            }
        }

        public OutlookBand(string text, string pgm, Image img1, Image img2)
        {
            items = new List<OutlookItem>();



            lbltitle = new Label();
            lbltitle.Left = ScareDpiHelp.ChangToScaleByRato(10, 0.3f);
            lbltitle.Dock = DockStyle.None;
            lbltitle.AutoSize = false;
            lbltitle.Font = AppTheme.Font;
            lbltitle.Width = ScareDpiHelp.ChangToScaleByRato(145, 0.3f);
            lbltitle.Height = 40;
            lbltitle.TextAlign = ContentAlignment.MiddleLeft;
            lbltitle.ImageAlign = ContentAlignment.MiddleLeft;
            lbltitle.CreateGraphics().Dispose();
            lbltitle.Paint += new PaintEventHandler(lbltitle_Paint);
            this.Height = 40;
            this.Width = ScareDpiHelp.ChangToScaleByRato(159, 0.3f);

            this.BorderStyle = BorderStyle.None;

            lbltitle.MouseHover += new EventHandler(lbltitle_MouseHover);
            lbltitle.MouseEnter += new EventHandler(lbltitle_MouseEnter);
            lbltitle.MouseLeave += new EventHandler(lbltitle_MouseLeave);

            this.Controls.Add(lbltitle);

            // These fields are stored after the label exists, because SetStyle below assigns
            // lbltitle.Image.
            this.text = text;
            this.pgm = pgm;
            image1 = img1;
            image2 = img2;

            SetStyle();
        }

        private void lbltitle_Paint(object sender, PaintEventArgs e)
        {
            Image image = null;
            // Four cases: a selected band shows a down arrow and an unselected one a right arrow,
            // each using the resource without the _1 suffix while the pointer is over the label
            // and the _1 resource otherwise.
            if (isCurrent)
            {
                if (isMouseOver)
                    image = global::Priratec.Windows.Forms.Properties.Resources.MenuArrowDown;
                else
                    image = global::Priratec.Windows.Forms.Properties.Resources.MenuArrowDown_1;
            }
            else
            {
                if (isMouseOver)
                    image = global::Priratec.Windows.Forms.Properties.Resources.MenuArrowRight;
                else
                    image = global::Priratec.Windows.Forms.Properties.Resources.MenuArrowRight_1;

            }
            // The arrow goes at a scaled x and a fixed y of 14; the title follows at x 30, y 12 in
            // the band's ForeColor, which SetStyle makes black.
            e.Graphics.DrawImage(image,
            ScareDpiHelp.ChangToScaleByRato(120, 0.3f),
                14);

            using (SolidBrush brush = new SolidBrush(this.ForeColor))
            {
                e.Graphics.DrawString(text, lbltitle.Font, brush, 30, 12);
            }
        }

        public OutlookBand(string text)
            : this(text, "", null, null)
        {
            this.text = text;
        }

        private void lbltitle_MouseEnter(object sender, EventArgs e)
        {
            isMouseOver = true;
            // Invalidate makes lbltitle_Paint run again, so the arrow switches to its hover image
            // at once.
            lbltitle.Invalidate();
        }

        private void lbltitle_MouseHover(object sender, EventArgs e)
        {
            Label lb = sender as Label;
            lb.Cursor = Cursors.Hand;

        }

        private void lbltitle_MouseLeave(object sender, EventArgs e)
        {
            Label lb = sender as Label;
            lb.Cursor = Cursors.Default;
            isMouseOver = false;
            lbltitle.Invalidate();
        }


        /// <summary>
        /// Items are refreshed before the band itself repaints.
        /// </summary>
        public override void Refresh()
        {
            SetUI();
            base.Refresh();
        }

        /// <summary>
        /// 設定物件顯示的色彩總體設定
        /// </summary>
        private void SetStyle()
        {
            this.BackColor = Color.FromArgb(230, 236, 242);
            this.ForeColor = Color.Black;
            lbltitle.Image = image1;
        }

        private void SetUI()
        {
            foreach (OutlookItem item in items)
            {
                item.Refresh();
            }
        }


    }
}
