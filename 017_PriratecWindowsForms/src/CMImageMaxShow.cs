/*
 * Shows a caller-supplied image enlarged in a dialog and lets the user turn it a quarter turn at a
 * time. The Image property must be set before the form loads, because the load handler picks the
 * display mode only once. That mode is Zoom when the image is larger than the box, otherwise
 * Center. The close button and the form's CloseForm event both go through btnClose_Click.
 */
namespace Priratec.Windows.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class CMImageMaxShow : CForm
    {
        private CButtonXP btnClose;
        private CButtonXP btnLeft;
        private CButtonXP btnRight;
        private CPanel cPanel1;
        private CPanel cPanel2;
        private CPictureBox cPictureBox1;

        public CMImageMaxShow()
        {
            this.InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnLeft_Click(object sender, EventArgs e)
        {
            if (this.cPictureBox1.Image == null)
            {
                return;
            }
            // RotateFlip changes the bitmap itself, so Invalidate is needed to repaint it.
            this.cPictureBox1.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
            this.cPictureBox1.Invalidate();
        }

        private void btnRight_Click(object sender, EventArgs e)
        {
            if (this.cPictureBox1.Image == null)
            {
                return;
            }
            this.cPictureBox1.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
            this.cPictureBox1.Invalidate();
        }

        /// <summary>
        /// Example: a 2000x1000 image in an 800x600 box exceeds the width, so Zoom scales it down
        /// keeping its proportions. A 300x200 image fits and is centred at natural size. The mode
        /// is not re-chosen after a rotation swaps width and height.
        /// </summary>
        private void CMImageMaxShow_Load(object sender, EventArgs e)
        {
            if (this.cPictureBox1.Image != null)
            {
                if ((this.cPictureBox1.Width < this.cPictureBox1.Image.Width) || (this.cPictureBox1.Height < this.cPictureBox1.Image.Height))
                {
                    this.cPictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
                }
                else
                {
                    this.cPictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
                }
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CMImageMaxShow));
            this.cPanel1 = new CPanel();
            this.btnRight = new CButtonXP();
            this.btnLeft = new CButtonXP();
            this.btnClose = new CButtonXP();
            this.cPanel2 = new CPanel();
            this.cPictureBox1 = new CPictureBox();
            this.cPanel1.SuspendLayout();
            this.cPanel2.SuspendLayout();
            ((ISupportInitialize)this.cPictureBox1).BeginInit();
            base.SuspendLayout();
            this.cPanel1.BackColor = Color.FromArgb(0xf1, 0xf1, 0xf1);
            this.cPanel1.Controls.Add(this.btnRight);
            this.cPanel1.Controls.Add(this.btnLeft);
            this.cPanel1.Controls.Add(this.btnClose);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            this.btnRight.AdjustImageLocation = new Point(0, 0);
            resources.ApplyResources(this.btnRight, "btnRight");
            this.btnRight.Name = "btnRight";
            this.btnRight.UseVisualStyleBackColor = true;
            this.btnRight.Click += new EventHandler(this.btnRight_Click);
            this.btnLeft.AdjustImageLocation = new Point(0, 0);
            resources.ApplyResources(this.btnLeft, "btnLeft");
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.UseVisualStyleBackColor = true;
            this.btnLeft.Click += new EventHandler(this.btnLeft_Click);
            this.btnClose.AdjustImageLocation = new Point(0, 0);
            this.btnClose.BtnStyle = XPStyle.Green;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.BackColor = Color.FromArgb(0xf1, 0xf1, 0xf1);
            this.cPanel2.BorderStyle = BorderStyle.Fixed3D;
            this.cPanel2.Controls.Add(this.cPictureBox1);
            this.cPanel2.Name = "cPanel2";
            this.cPictureBox1.BackColor = Color.White;
            resources.ApplyResources(this.cPictureBox1, "cPictureBox1");
            this.cPictureBox1.Name = "cPictureBox1";
            this.cPictureBox1.TabStop = false;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.cPanel2);
            base.Controls.Add(this.cPanel1);
            base.Name = "CMImageMaxShow";
            base.ShowInTaskbar = false;
            base.CloseForm += new EventHandler(this.btnClose_Click);
            base.Load += new EventHandler(this.CMImageMaxShow_Load);
            this.cPanel1.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            ((ISupportInitialize)this.cPictureBox1).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Reads and writes the picture box's image directly.
        /// </summary>
        public Image Image
        {
            get
            {
                return this.cPictureBox1.Image;
            }
            set
            {
                this.cPictureBox1.Image = value;
            }
        }
    }
}
