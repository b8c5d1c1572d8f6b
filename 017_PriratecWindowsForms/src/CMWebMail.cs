/*
 * Hosts a browser window that opens the system's SysTest.aspx page with from=jobReport and the
 * caller's parameter string in the query. Host and parameters come from the two-argument
 * constructor; the parameterless one leaves both empty.
 */
namespace Priratec.Windows.Forms
{
    using System;
    using System.Windows.Forms;
    using Priratec.Common.CommonVar;
    using Priratec.Common.Utility;

    /// <summary>
    ///功能: 简单的Web
    /// </summary>
    public partial class CMWebMail : CMForm
    {
        /// <summary>
        /// 路径
        /// </summary>
        private string _url = string.Empty;

        /// <summary>
        /// 参数
        /// </summary>
        private string _params = string.Empty;

        public CMWebMail()
        {
            InitializeComponent();
        }

        public CMWebMail(string hostUrl, string param)
            : this()
        {
            _url = hostUrl;
            _params = param;
        }

        #region Form事件
        private void CMWebMail_Load(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(_url))
            {
                // Falls back to the configured SystemAddress when no host was passed.
                _url = XmlConfig.AppSettings["SystemAddress"];
            }
            // The parameter string is appended as given, without encoding.
            webBrowser1.Navigate(_url + "/SysTest.aspx?from=jobReport&params=" + _params);
            webBrowser1.ScriptErrorsSuppressed = false;
        }

        private void CMWebMail_CloseForm(object sender, EventArgs e)
        {
            // Releases the browser when CloseForm is raised.
            webBrowser1.Dispose();
        }
        #endregion
    }
}
