using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Priratec.Windows.Forms
{
    /// <summary>Animated "busy" bar: a block runs across the bar every Interval ms.</summary>
    public class CWaitingBar : Label
    {
        private readonly Timer _timer = new Timer();
        private int _position;
        private Color _processBarColor = Color.SteelBlue;
        private Color _borderColor = Color.Gray;
        private string _dataMember = string.Empty;

        public CWaitingBar()
        {
            DoubleBuffered = true;
            AutoSize = false;
            _timer.Interval = 50;
            _timer.Tick += delegate { _position = (_position + 4) % Math.Max(1, Width + Width / 4); Invalidate(); };
        }

        [Category("OnlineERP")]
        public Color ProcessBarColor { get { return _processBarColor; } set { _processBarColor = value; Invalidate(); } }

        [Category("OnlineERP")]
        public Color BorderColor { get { return _borderColor; } set { _borderColor = value; Invalidate(); } }

        [Category("OnlineERP"), DefaultValue(50)]
        public int Interval { get { return _timer.Interval; } set { _timer.Interval = Math.Max(1, value); } }

        [Category("OnlineERP"), DefaultValue("")]
        public string DataMember { get { return _dataMember; } set { _dataMember = value; } }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            _timer.Enabled = Visible && !DesignMode;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            _timer.Enabled = Visible && !DesignMode;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            int block = Math.Max(1, Width / 4);
            using (Brush brush = new SolidBrush(_processBarColor))
                e.Graphics.FillRectangle(brush, _position - block, 0, block, Height);
            using (Pen pen = new Pen(_borderColor))
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _timer.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Small top-most window telling the user to wait, with an optional progress bar.</summary>
    public class CWaitingForm : Form
    {
        protected readonly Label lblTips = new Label();
        protected readonly ProgressBar progressBar = new ProgressBar();
        protected readonly CWaitingBar waitingBar = new CWaitingBar();

        public CWaitingForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            ClientSize = new Size(360, 90);
            lblTips.SetBounds(10, 10, 340, 36);
            waitingBar.SetBounds(10, 52, 340, 14);
            progressBar.SetBounds(10, 52, 340, 14);
            progressBar.Visible = false;
            Controls.Add(lblTips);
            Controls.Add(waitingBar);
            Controls.Add(progressBar);
        }

        public void SetTips(string tips)
        {
            lblTips.Text = tips;
            lblTips.Refresh();
        }

        public string GetTips()
        {
            return lblTips.Text;
        }

        public void ShowProgressBar()
        {
            progressBar.Visible = true;
            waitingBar.Visible = false;
        }

        public void HideProgressBar()
        {
            progressBar.Visible = false;
            waitingBar.Visible = true;
        }

        public int Maximum { get { return progressBar.Maximum; } set { progressBar.Maximum = value; } }

        public int Value
        {
            get { return progressBar.Value; }
            set
            {
                progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(value, progressBar.Maximum));
                progressBar.Refresh();
                Application.DoEvents();
            }
        }
    }

    /// <summary>Waiting window of the local-data download: items progress, page progress, Cancel.</summary>
    public class CLocalDataWaitingForm : CWaitingForm
    {
        private readonly ProgressBar pagingBar = new ProgressBar();
        private readonly Button btnCancel = new Button();
        private bool _isCancel;

        public CLocalDataWaitingForm()
        {
            ClientSize = new Size(360, 130);
            pagingBar.SetBounds(10, 72, 340, 14);
            pagingBar.Visible = false;
            btnCancel.SetBounds(275, 96, 75, 24);
            btnCancel.Text = ResourceMng.CResourceManager.GetValue("CLOCALDATAWAITINGFORM.CANCEL");
            btnCancel.Click += delegate { _isCancel = true; btnCancel.Enabled = false; };
            Controls.Add(pagingBar);
            Controls.Add(btnCancel);
        }

        /// <summary>True once the user pressed Cancel.</summary>
        public bool IsCancel { get { Application.DoEvents(); return _isCancel; } }

        public void ShowPagingProgressBar()
        {
            pagingBar.Visible = true;
        }

        public void HidePagingProgressBar()
        {
            pagingBar.Visible = false;
        }

        public void SetPagingProgress(long pageCount, long currentPage)
        {
            pagingBar.Maximum = (int)Math.Max(1, pageCount);
            pagingBar.Value = (int)Math.Max(0, Math.Min(currentPage, pagingBar.Maximum));
            pagingBar.Refresh();
            Application.DoEvents();
        }
    }
}
