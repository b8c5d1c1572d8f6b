using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using Priratec.Windows.Forms.Helpers;

namespace Priratec.Windows.Forms
{
    [ToolboxItem(false), 
    DesignTimeVisible(false)]
    public class CAssistantForm : CMoveableControl
    {
        /// <summary>
        /// 父表单ParentKey
        /// </summary>
        private CHBKEY _parentKey;
        /// <summary>
        /// 内置数据
        /// </summary>
        private CBindingManager BindingManager;
        private System.Windows.Forms.Timer timer;
        private IContainer components;
        private Thread UpdateDataThread;

        /// <summary>
        /// CAssistantForm
        /// </summary>
        /// <returns>CAssistantForm</returns>
		public CAssistantForm()
		{
			InitializeComponent();
			Title = "AssistantForm";
            this.Font = AppTheme.Font;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CAssistantForm));
            this.BindingManager = new CBindingManager();
            this.timer = new System.Windows.Forms.Timer(this.components);
            // CAssistantForm
            this.SuspendLayout();
            resources.ApplyResources(this.palMain, "palMain");
            //
            // BindingManager
            //
            this.BindingManager.DataSource = null;
            this.BindingManager.ParentControl = this;
            this.BindingManager.AfterControlDataBind += new ControlDataBindEventHandler(this.BindingManager_AfterControlDataBind);
            this.BindingManager.BeforeDataBind += new CKeyEventHandler(this.BindingManager_BeforeDataBind);
            this.BindingManager.AfterDataBind += new CKeyEventHandler(this.BindingManager_AfterDataBind);
            //
            // timer
            //
            this.timer.Interval = 1000;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            this.Name = "CAssistantForm";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 父表单ParentKey
        /// </summary>
        /// <value>CHBKEY</value>
        [Browsable(false)]
        public CHBKEY ParentKey
        {
            get
            {
                return _parentKey;
            }
        }
        /// <summary>
        /// ERP内置数据
        /// </summary>
        /// <value>DataSet</value>
        [Browsable(false)]
        public DataSet EditDataSet
        {
            get
            {
                return BindingManager.DataSource;
            }
            set
            {
                BindingManager.DataSource = value;
            }
        }

        /// <summary>
        /// 内部用，不需要被调用
        /// </summary>
        /// <param name="parentKey">父表单HBKEY</param>
        internal void SetParentKey(CHBKEY parentKey)
        {
            this._parentKey = parentKey;
        }

        /// <summary>
        /// 更新数据函数
        /// </summary>
        /// <returns>void</returns>
        protected virtual void UpdateData()
        {
        }
        public void RefreshForm()
        {
            this.timer.Enabled = true;
            UpdateDataThread = new Thread(new ThreadStart(this.UpdateData));
            UpdateDataThread.Start();
        }


        /// <summary>
        /// timer_Tick
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">A System.EventArgs containing event data</param>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (UpdateDataThread != null && !UpdateDataThread.IsAlive)
            {
                BindingManager.DataBind();
                UpdateDataThread = null;
                timer.Enabled = false;
            }
        }

        /// <summary>
        /// 数据绑定前调用
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">A CKeyEventArgs containing event data</param>
        /// <returns>void</returns>
        protected virtual void OnBeforeDataBind(object sender, CKeyEventArgs e)
        {
        }

        /// <summary>
        /// 数据绑定后调用
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">A CKeyEventArgs containing event data</param>
        /// <returns>void</returns>
        protected virtual void OnAfterDataBind(object sender, CKeyEventArgs e)
        {
        }

        /// <summary>
        /// BindingManager_BeforeDataBind
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">A CKeyEventArgs containing event data</param>
        /// <returns>void</returns>
        private void BindingManager_BeforeDataBind(object sender, CKeyEventArgs e)
        {
            OnBeforeDataBind(sender, e);
        }

        /// <summary>
        /// BindingManager_AfterDataBind
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">A CKeyEventArgs containing event data</param>
        /// <returns>void</returns>
        private void BindingManager_AfterDataBind(object sender, CKeyEventArgs e)
        {
            OnAfterDataBind(sender, e);
        }

        /// <summary>
        /// 数据库中数据绑定后调用调2行的scale
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">A CControlDataBindEventArgs containing event data</param>
        /// <returns>void</returns>
        private void BindingManager_AfterControlDataBind(object sender, CControlDataBindEventArgs e)
        {
            if (e.Ctrl is CDataGrid)
            {
                CDataGridSetupHelper.SetBillDecimalDigits((CDataGrid)e.Ctrl);
            }
        }
    }
}
