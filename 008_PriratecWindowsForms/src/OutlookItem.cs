/*
 * Builds one clickable menu entry: a 28-pixel-high panel holding a label whose text is painted by
 * hand. SetStyle picks the colors and image from the selection flag, so setting IsCurrent is what
 * switches an entry between its normal and highlighted look. The pointer changes only the cursor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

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
        private string href = "";
        private bool isCurrent = false;

        /// <summary>
        /// Image1 is shown while the entry is not selected and Image2 while it is; changing either
        /// through its property leaves the label unchanged until IsCurrent is set again.
        /// </summary>
        private Image img1;
        private Image img2;
        public Label lbltitle;

        public bool IsCurrent
        {
            get { return isCurrent; }
            set
            {
                isCurrent = value;
                SetStyle();
            }
        }
        public Image Image1
        {
            get { return img1; }
            set { img1 = value; }
        }
        public Image Image2
        {
            get { return img2; }
            set { img2 = value; }
        }
        private string m_PGM;
        public string PGM
        {
            get { return m_PGM; }
            set { m_PGM = value; }
        }

        public OutlookItem(string text, Image img1,Image img2)
        {
            lbltitle = new Label();
            lbltitle.Left = ScareDpiHelp.ChangToScaleByRato(20, 0.3f);
            lbltitle.Top = 2;
            lbltitle.Dock = DockStyle.None;
            lbltitle.Width = ScareDpiHelp.ChangToScale(139);
            lbltitle.Font = AppTheme.Font;
            lbltitle.TextAlign = ContentAlignment.MiddleLeft;
            lbltitle.Image = img1;
            lbltitle.ImageAlign = ContentAlignment.MiddleLeft;
            lbltitle.Paint += new PaintEventHandler(lbltitle_Paint);
            this.Height = 28;
            this.Width =  ScareDpiHelp.ChangToScaleByRato(159, 0.3f);

            lbltitle.MouseHover += new EventHandler(lbltitle_MouseHover);
            lbltitle.MouseLeave += new EventHandler(lbltitle_MouseLeave);


            this.Controls.Add(lbltitle);
            this.text = text;
            // Both images are stored before SetStyle runs so it can choose between them; a new
            // entry starts unselected and so shows img1 on the pale blue background.
            this.Image1 = img1;
            this.Image2 = img2;
            SetStyle();
       
        }

        private void lbltitle_Paint(object sender, PaintEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(lbltitle.ForeColor))
            {
                // The label's ForeColor is used, which SetStyle switches between white and black,
                // so the text stays readable on the darker selected blue.
                e.Graphics.DrawString(text, lbltitle.Font, brush,
                    16,4);
            }
        }





        /// <summary>
        /// Unlike OutlookBand there is no hover flag here, so hovering triggers no repaint.
        /// </summary>
        private void lbltitle_MouseHover(object sender, EventArgs e)
        {
            Label lb = sender as Label;
            lb.Cursor = Cursors.Hand;

        }

        private void lbltitle_MouseLeave(object sender, EventArgs e)
        {
            Label lb = sender as Label;
            lb.Cursor = Cursors.Default;

        }


        public override void Refresh()
        {
            SetUI();
            base.Refresh();
        }
        private void SetStyle()
        {
            

            // Selected means a blue background, white text and Image2; not selected means a pale
            // blue background, black text and Image1.
            this.BackColor = isCurrent ? Color.FromArgb(72, 148, 224) : Color.FromArgb(200, 225, 250);
            lbltitle.ForeColor = isCurrent ? Color.White:Color.Black;
            lbltitle.Image = isCurrent ? img2 : img1;
       
        }

        private void SetUI()
        {
            if (isCurrent)
            {
                lbltitle.BorderStyle = BorderStyle.None;
            }
            else
            {
                lbltitle.BorderStyle = BorderStyle.None;
            }
        }

    }
}
