/*
 * Small control that, once loaded, exposes through the read-only OutputParameters the cache root
 * folder under CommonApplicationData, the same root Container builds but without a trailing
 * backslash. Before load, OutputParameters is an empty string, and URL is only a stored value.
 */
using System; 
using System.Security.Permissions;
using System.ComponentModel; 
using System.Windows.Forms; 

namespace UserControlsLoader
{
    /// <summary>
    /// 取得UserControl所使用的虛擬目錄
    /// </summary>

    public class GetPath : UserControl
    {
        private string _url;
        private System.ComponentModel.IContainer components;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Set in OnLoad rather than in the constructor, so OutputParameters holds the path
            // only after the control has loaded.
            _outputParameters = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Priratec_DRP_Files";
        }

        private string _outputParameters = string.Empty;

        public GetPath()
        {
            this.InitializeComponent();
        }
         
        public string OutputParameters
        {
            get { return _outputParameters; }
        }
         
        public string URL
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Required method for Designer support
        /// </summary> 
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

    }
}
