/*
 * Shows a borderless, always-on-top progress dialog. A group box captioned with the title holds a
 * progress bar and an animated waiting bar. Range, step, value and title are kept in fields and
 * copied onto the bar both when each property is set and again in OnLoad. A value above the
 * maximum is stored as given but shown clamped to the maximum, and a one-second timer can move the
 * stored value up by one per tick until the bar is full.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 进度条
    /// </summary>
    public class CGuageForm : CForm
    {

        private CProgressBar pBar = null;

       

        private CGroupBox gBox = null;

        private CTimer cTimer1 = null;

        private int min = 0;

        private CWaitingBar cWaitingBar1=null;

        private CPanel cPanel1 = null;

        /// <summary>
        /// Value as last requested, which may go past the bar's maximum; the bar only shows it
        /// clamped.
        /// </summary>
        private int value = 0;

        private string _Title = "";

        private int _max = 100;

        private int _step = 1;

        public CGuageForm(string title)
        {

            this.InitializeComponent();

           

            // Only stored here; the group box caption is set from it later, in OnLoad or by the
            // Title setter.
            _Title = title;
            

        }

        // windows 进度条
        private void InitializeComponent()
        {
            this.gBox = new Priratec.Windows.Forms.CGroupBox();
            this.cWaitingBar1 = new Priratec.Windows.Forms.CWaitingBar();
            this.pBar = new Priratec.Windows.Forms.CProgressBar();
            this.cTimer1 = new Priratec.Windows.Forms.CTimer();
            this.cPanel1 = new Priratec.Windows.Forms.CPanel();
            this.gBox.SuspendLayout();
            this.cPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gBox
            // 
            this.gBox.Controls.Add(this.cWaitingBar1);
            this.gBox.Controls.Add(this.pBar);
            this.gBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gBox.Location = new System.Drawing.Point(0, 0);
            this.gBox.Name = "gBox";
            this.gBox.Size = new System.Drawing.Size(430, 50);
            this.gBox.TabIndex = 0;
            this.gBox.TabStop = false;
            // 
            // cWaitingBar1
            // 
            this.cWaitingBar1.BackColor = System.Drawing.SystemColors.Window;
            this.cWaitingBar1.BorderColor = System.Drawing.Color.Empty;
            this.cWaitingBar1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.cWaitingBar1.DataMember = null;
            this.cWaitingBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cWaitingBar1.Interval = 240;
            this.cWaitingBar1.Location = new System.Drawing.Point(3, 39);
            this.cWaitingBar1.Name = "cWaitingBar1";
            this.cWaitingBar1.ProcessBarColor = System.Drawing.SystemColors.Control;
            this.cWaitingBar1.Size = new System.Drawing.Size(424, 8);
            this.cWaitingBar1.TabIndex = 1;
            this.cWaitingBar1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cWaitingBar1.UseCompatibleTextRendering = true;
            // 
            // pBar
            // 
            this.pBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pBar.Location = new System.Drawing.Point(3, 18);
            this.pBar.Name = "pBar";
            this.pBar.Size = new System.Drawing.Size(424, 26);
            this.pBar.Step = 1;
            this.pBar.TabIndex = 0;
            // 
            // cTimer1
            // 
            this.cTimer1.Interval = 1000;
            this.cTimer1.Tick += new System.EventHandler(this.cTimer1_Tick);
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(241)))), ((int)(((byte)(241)))));
            this.cPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cPanel1.Controls.Add(this.gBox);
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cPanel1.Location = new System.Drawing.Point(0, 0);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(432, 52);
            this.cPanel1.TabIndex = 1;
            // 
            // CGuageForm
            // 
            this.ClientSize = new System.Drawing.Size(432, 52);
            this.Controls.Add(this.cPanel1);
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CGuageForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.gBox.ResumeLayout(false);
            this.cPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        [Category("OnlineERP"),
       Browsable(true),
       Description("标题"),
       DefaultValue("")]
        public string Title
        {
            get { return _Title; }
            set
            {
                _Title = value;
                gBox.Text = _Title;
            }
        }

        [Category("OnlineERP"),
       Browsable(true),
       Description("范围最大值"),
       DefaultValue(100)]
        public int Maximum//范围最大值
        {
            get { return _max; }
            set { _max = value; pBar.Maximum = value; }
        }

        [Category("OnlineERP"),
       Browsable(true),
       Description("范围最小值"),
       DefaultValue(0)]
        public int Minimum//范围最小值
        {
            get { return this.min; }
            set { this.min = value; pBar.Minimum = value; }
        }

        [Category("OnlineERP"),
       Browsable(true),
       Description("步长"),
       DefaultValue(1)]
        public int Step//每次进度条变化的大小
        {
            get { return this._step; }
            set { this._step = value; pBar.Step = value; }
        }

        [Category("OnlineERP"),
       Browsable(true),
       Description("当前数值"),
       DefaultValue(0)]
        public int Value//进度条的值
        {
            // Reads the bar, not the field, so it returns the clamped value: with Maximum 100,
            // setting 150 stores 150 but reads back 100.
            get { return pBar.Value; }
            set
            {
                this.value = value;

                if (this.value >= pBar.Maximum)
                {
                    pBar.Value = pBar.Maximum;
                }
                else
                    pBar.Value = this.value;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            
            base.OnLoad(e);

            pBar.Maximum = _max;

            pBar.Minimum = min;

            pBar.Step = _step;

            // The range is applied before the value, so the stored value is clamped against the
            // final maximum.
            pBar.Value = Math.Min(value, pBar.Maximum);

            gBox.Text = _Title;
        }

      
        /// <summary>
        /// If the field still equals the bar, Value was not set since the last tick, so the tick
        /// adds one (not Step); otherwise the newly set value is shown. Example: Maximum 100 and
        /// value 99 make 100, which fills the bar and stops the timer.
        /// </summary>
        private void cTimer1_Tick(object teTotalRecordCount, EventArgs p)
        {
           

            // 自动递增模式
            if (this.value == pBar.Value)
            {
                this.value++;
                if (this.value >= pBar.Maximum)
                {
                    pBar.Value = pBar.Maximum;
                }
                else
                    pBar.Value = this.value;
            }
            else
            {
                if (this.value >= pBar.Maximum)
                {
                    pBar.Value = pBar.Maximum;
                }
                else
                    pBar.Value = this.value;
            }

            gBox.Text = _Title;

            // Turning the timer off once the bar is full keeps later ticks from raising the field
            // past the maximum.
            if (pBar.Value >= pBar.Maximum)
                cTimer1.Enabled = false;

           

        }

    }
}
