/*
 * Hosts a user control loaded at run time from a per-site cache folder; the host sets the string
 * properties before load. On Load it covers the screen, builds the cache folder, calls
 * AssemblyCensor.Checkup, runs the UserControls.dll helper by reflection in Initialize, and in
 * CreateObject creates the class named by ClassID and copies its own properties onto it.
 * SYSAREDITOR and SYSAREDITOR9 are shown in a separate modal editor. WEB_BACKGROUND skips Load and
 * creates its control when InputParameters is set. Later members reach the control only through
 * the shared my, _type and _myUserControl fields.
 */
using System;
using System.IO;
using System.Diagnostics;
using Microsoft.VisualBasic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Reflection;
using ICSharpCode.SharpZipLib.Zip; 
using System.Globalization;
using System.Security.Permissions;
using System.Security;

namespace UserControlsLoader
{
    /// <summary>
    /// 重新設計讀取的架構 , 1.顯示的控制項 2.相關的dll
    /// </summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class Container : UserControl
    {
        /// <summary>
        /// Reports outcomes back to the host: "FORM_DESTORY" after a registration failure in
        /// CreateObject and "FORM_CLOSE" once the editor form closes.
        /// </summary>
        private string _outputPGM = string.Empty;
        private string _outputParameters = string.Empty;
        private string _inputParameters = string.Empty;
        private string _langID = string.Empty;
        private string _loginID;
        private string _loginUser;
        private string _userName;
        private string _compNo;
        private string _EnableUnicode;
        private string _depNo;
        private string _depUpNo;
        private string _pgm;
        private string _url;
        private string _para;
        private string _runatAsm;
        private string _appURL;
        private string userRoleId;
        private string _loginMode;
        private string _commonDataPath;
        private string _help_pgm;
        private string _hasWinCfg;
        private string _classID = string.Empty;

        /// <summary>
        /// Loaded assembly, the control's type and its instance. Every reflection call after
        /// CreateObject or CreatUsreCntrol goes through these three.
        /// </summary>
        private  Assembly my;
        private  Type _type;
        private  UserControl _myUserControl;

        public Container()
        {
            // Load work runs as an event handler raised inside base.OnLoad, so the control already
            // exists by the time OnLoad's own editor check runs.
            Load += BeginContainer_Load;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Disposes the hosted control even when it is not a child of this container, as in
            // editor mode, then drops the references.
            if (_myUserControl != null) _myUserControl.Dispose();
            _myUserControl = null;
            _type = null;
            my = null;
        }
        /// <summary>
        /// 把URL轉成16進位增加取得之間的速度
        /// </summary>
        /// <param name="sURL"></param>
        /// <returns></returns>
        private string URLtoHex(string sURL)
        {
            // Appends each character's Asc code as hex with no padding or separator, e.g. "ab"
            // gives "6162". The result names a folder, so a given URL maps to the same cache
            // folder each time.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < sURL.Length; i++ )
            {
                sb.Append(Microsoft.VisualBasic.Conversion.Hex(Microsoft.VisualBasic.Strings.Asc(sURL[i])));
            }
            return sb.ToString();
        }
        #region Container_Load
        /// <summary>
        /// Load Event ,初始化所應有的動做
        /// </summary>
        private void BeginContainer_Load(object sender, System.EventArgs e)
        {
            Trace.WriteLine("Container.Load.BeginContainer_Load:" + DateTime.Now.ToString());
            //20160817增加判斷
            if (_pgm == "WEB_BACKGROUND")
                return;

            _hasWinCfg = "T";
            // Empties the AppDomain's private probing path before any assembly is loaded from the
            // cache.
            AppDomain.CurrentDomain.ClearPrivatePath();

            #region window for load
            // A borderless, maximized, 5%-opaque black form covers the screen during loading. The
            // finally hides, closes and disposes it on every path, including the early return and
            // exceptions.
            Form FormChoice = new Form();
            try
            {
                //塗掉正在載入的位置 
                FormChoice.BackColor = Color.Black;
                FormChoice.FormBorderStyle = FormBorderStyle.None;
                FormChoice.ControlBox = false;
                FormChoice.MaximizeBox = false;
                FormChoice.MinimizeBox = false;
                FormChoice.Opacity = 0.05;
                FormChoice.WindowState = FormWindowState.Maximized;
                FormChoice.ShowInTaskbar = false;
                FormChoice.Show();
                #endregion

                DateTime t1 = DateTime.Now;

                // Cache root under CommonApplicationData, with a second level named by URLtoHex of
                // the lower-cased URL to keep sites apart; URL "ab" gives a folder "6162\\". URL
                // must be set before load, because a null _url throws here.
                this._commonDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Priratec_DRP_Files\\";

                if (!Directory.Exists(_commonDataPath))
                    Directory.CreateDirectory(_commonDataPath);
           
                this._commonDataPath = this._commonDataPath + this.URLtoHex(this._url.ToLower()) + "\\";
                if (!Directory.Exists(this._commonDataPath))
                    Directory.CreateDirectory(this._commonDataPath);

                string url = Assembly.GetExecutingAssembly().CodeBase; //取得執行檔路徑，格式範例：http://host/DRP58/ERPWEB/UserControls/UserControlLoad.aspx

                
                int i = url.LastIndexOf("/");
                url.Substring(0, i + 1);

                // Cuts off the file name and then the last folder, keeping the trailing slash, so
                // ".../ERPWEB/UserControls/X.dll" becomes ".../ERPWEB/".
                string lastpath = url.Substring(0, url.LastIndexOf('/'));
                lastpath = lastpath.Substring(0, lastpath.LastIndexOf('/') + 1);

                Trace.Write("ContainerTimeSpan-程序文件夹:" + DateTime.Now.Subtract(t1).TotalMilliseconds);
                t1 = DateTime.Now;
                
                Trace.WriteLine("Container.Load.BeforeCheckUp:" + DateTime.Now.ToString());

                // Runs before Initialize, which loads UserControls.dll from the cache folder
                // passed here.
                AssemblyCensor.Checkup(lastpath, this._commonDataPath, this._langID,
                    AssemblyCensor.BrowserType.IE, string.Empty, this._runatAsm);

                Trace.WriteLine("Container.Load.AfterCheckUp:" + DateTime.Now.ToString());
                Trace.Write("ContainerTimeSpan-检查dll更新:" + DateTime.Now.Subtract(t1).TotalMilliseconds);
                t1 = DateTime.Now;

                // False means the helper's service pack check failed; no control is created, and
                // the cover form is still removed by the finally.
                bool CreateObject = Initialize(this._commonDataPath);
                if (!CreateObject)
                    return;

                Trace.Write("ContainerTimeSpan-Initialize:" + DateTime.Now.Subtract(t1).TotalMilliseconds);
                t1 = DateTime.Now;

                Trace.WriteLine("Container.Load.AfterInitialize:" + DateTime.Now.ToString());

                this.CreateObject(this._commonDataPath, _classID);
                Trace.Write("ContainerTimeSpan-CreateObject:" + DateTime.Now.Subtract(t1).TotalMilliseconds);
            }
            finally
            {
                FormChoice.Hide();
                FormChoice.Close();
                Trace.WriteLine("Container.Load.EndContainer_Load:" + DateTime.Now.ToString());
                FormChoice.Dispose();
            }
        }

        private bool Initialize(string LocalPath)
        {
            DateTime t1 = DateTime.Now;
            Trace.WriteLine("Container.Initialize.Begin:" + DateTime.Now.ToString());
             
            // A missing helper type makes Activator.CreateInstance throw outside the try. A
            // missing method leaves a null MethodInfo, which fails at its Invoke and is rethrown
            // by the catch below.
            Assembly UC = Assembly.LoadFrom(LocalPath + "UserControls.dll"); 
            Type tp = UC.GetType("Priratec.Windows.Forms.ApplicationHelper");
            object o = Activator.CreateInstance(tp);
            Trace.Write("ContainerTimeSpan-CreateInstanceApplicationHelper:" + DateTime.Now.Subtract(t1).TotalMilliseconds);
            t1 = DateTime.Now;
            MethodInfo CheckServicePack = tp.GetMethod("CheckDotNetServicePack");
            MethodInfo _initializeLoginUser = tp.GetMethod("InitializeLoginUser");
            MethodInfo _initializeConfiguration = tp.GetMethod("InitializeConfiguration");
            MethodInfo _initializeExceptionHandler = tp.GetMethod("InitializeExceptionHandler");
            Trace.Write("ContainerTimeSpan-GetMethodApplicationHelper:" + DateTime.Now.Subtract(t1).TotalMilliseconds);
            try
            {
                // The service pack check gates the rest: when it returns false, nothing else is
                // initialized and the method returns false.
                if (Convert.ToBoolean(CheckServicePack.Invoke(o, new object[] { this._langID })))
                {
                    t1 = DateTime.Now;
                    _initializeConfiguration.Invoke(o,
                         new object[] { "ERP", _url, LocalPath, _langID }
                       );
                    Trace.Write("ContainerTimeSpan-_initializeConfiguration:" + DateTime.Now.Subtract(t1).TotalMilliseconds);
                    t1 = DateTime.Now;
                    // Convert.ToBoolean accepts "True" or "False" in any case and treats null as
                    // false; a value like "T" throws FormatException, which the catch rethrows.
                    // The two calls differ only in this flag.
                    if (Convert.ToBoolean(_EnableUnicode))
                    {
                        _initializeLoginUser.Invoke(o,
                        new object[] { _compNo, "", "", "", "",
                        _loginID, _loginUser, _userName,
                        string.Empty,string.Empty,string.Empty,
                        _depNo, _depUpNo, true,string.Empty}
                          );
                    }
                    else
                    {
                        _initializeLoginUser.Invoke(o,
                           new object[] { _compNo, "", "", "", "",
                        _loginID, _loginUser, _userName,
                        string.Empty,string.Empty,string.Empty,
                        _depNo, _depUpNo, false,string.Empty}
                          );
                    }
                    
                         Trace.Write("ContainerTimeSpan-_initializeLoginUser:" + DateTime.Now.Subtract(t1).TotalMilliseconds);
                    _initializeExceptionHandler.Invoke(o, null); 
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Invoke wraps the helper's own exceptions in TargetInvocationException;
                // rethrowing the inner one gives the caller the original error.
                throw ex.InnerException != null ? ex.InnerException : ex;
            }

            Trace.WriteLine("Container.Initialize.End:" + DateTime.Now.ToString());
            return true;
        }

        /// <summary>
        /// Resolves fileName inside basePath and rejects anything outside it. With base "C:\\c",
        /// "a.dll" gives "C:\\c\\a.dll", while "..\\a.dll" or a rooted path elsewhere throws
        /// ArgumentException. The added separator keeps a sibling such as "C:\\c2" from passing the
        /// prefix test.
        /// </summary>
        private static string GetLocalFilePath(string basePath, string fileName)
        {
            string baseFull = Path.GetFullPath(basePath);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseFull += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(baseFull, fileName));
            if (!fullPath.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid file name: " + fileName);
            return fullPath;
        }

        private void CreateObject(string LocalPath, string ClassNo)
        {
            //Container.ClassID
            string sLoadNameSpace = ClassNo; 
            // ClassID has the form "file#class", e.g. "Orders.dll#Demo.OrdersForm". A value
            // without '#' throws IndexOutOfRangeException here, outside the try, so it reaches
            // Load's caller.
            string[] cArr = sLoadNameSpace.Split('#');
            string sFileName = cArr[0];
            string sClassName = cArr[1];
            string LAYOUT = "";
            //捕獲錯誤信息
            if (string.Compare(_langID, "ZH-TW", CultureInfo.InvariantCulture, CompareOptions.IgnoreCase) == 0)
                LAYOUT = "無法加載程序,請關閉IE后重新打開網站.";
            else if (string.Compare(_langID, "EN-US", CultureInfo.InvariantCulture, CompareOptions.IgnoreCase) == 0)
                LAYOUT = "Create form error,Please open ERP programe after close all IE windows";
            else
                LAYOUT = "无法加载程序,请关闭IE后重新打开网站.";

            try
            {
                DateTime t1 = DateTime.Now;
                my = Assembly.LoadFrom(GetLocalFilePath(LocalPath, sFileName));
                // With throwOnError true a missing class throws, so that failure goes to the catch
                // and its message box.
                _type = my.GetType(sClassName, true);
                if (_type == null)
                {                  
                    MessageBox.Show(LAYOUT);
                    return;
                }
                // The cast requires the class to derive from UserControl; an invalid cast is also
                // reported by the catch.
                _myUserControl = (UserControl)Activator.CreateInstance(_type);
                Trace.Write("ContainerTimeSpan-Activator.CreateInstance:" + DateTime.Now.Subtract(t1).TotalMilliseconds);
            }
            catch (Exception e)
            {
                if (e.InnerException != null)
                {
                    MessageBox.Show(LAYOUT + e.Message + "\r\nInnerException Msg=" + e.InnerException.Message);
                }
                else
                {
                    MessageBox.Show(LAYOUT + e.Message);
                }
                // After a load failure no control exists; Modified then reports "F" and
                // InputParameters changes are not forwarded.
                return;
            }

            try
            {
                DateTime  t1 = DateTime.Now;
                // Each named property must exist on the loaded type. GetProperty otherwise returns
                // null, and the resulting NullReferenceException lands in the catch below and is
                // rethrown.
                PropertyInfo property = _type.GetProperty("ProduceID");
                property.SetValue(_myUserControl, "ERP", null);
                property = _type.GetProperty("PGM");
                property.SetValue(_myUserControl, this.PGM, null);
                property = _type.GetProperty("Para");
                property.SetValue(_myUserControl, this.Para, null);
                property = _type.GetProperty("InputParameters");
                property.SetValue(_myUserControl, this.InputParameters, null);
                property = _type.GetProperty("Font");
                property.SetValue(_myUserControl, new Font("Arial", 8.5f), null);
                property = _type.GetProperty("UserRoleId");
                property.SetValue(_myUserControl, this.UserRoleId, null);
                property = _type.GetProperty("LoginMode");
                property.SetValue(_myUserControl, this.LoginMode, null);
                property = _type.GetProperty("AppUrl");
                property.SetValue(_myUserControl, this.AppUrl, null);


                // Only non-editor programs are parented to the container and docked to fill it;
                // editor programs are shown later by Edit in their own form.
                if (this.PGM != "SYSAREDITOR" && this.PGM != "SYSAREDITOR9")
                //如果是套版 将_myUserControl不显示在容器里，在TOPPAGE里另外调用.
                {
                    property = _type.GetProperty("Parent");
                    property.SetValue(_myUserControl, this, null);
                    property = _type.GetProperty("Dock");
                    property.SetValue(_myUserControl, DockStyle.Fill, null);
                }
                Trace.Write ("ContainerTimeSpan- _property.SetValue:" + DateTime.Now.Subtract(t1).TotalMilliseconds);
            }
            catch (Exception ex)
            {
                _myUserControl.Dispose();
                // A setter failure whose inner message contains "SYS.REGISTER" is reported to the
                // host through OutputPGM and Para instead of thrown; all other failures propagate.
                if (ex.InnerException != null && ex.InnerException.Message.Contains("SYS.REGISTER"))
                {
                    this._outputPGM = "FORM_DESTORY";
                    this.Para = ex.InnerException.Message;
                }
                else
                {
                    throw ex;
                }
            }

        }

        #endregion

        #region BeginTabContainer_Load
        protected override void OnLoad(System.EventArgs e)
        {

            base.OnLoad(e);
            // base.OnLoad has already run the Load handler. BeginInvoke queues Edit to run after
            // the current message, so loading finishes before the modal editor opens.
            if (this.PGM == "SYSAREDITOR" || this.PGM == "SYSAREDITOR9")
            {
                BeginInvoke(new EditDelegate(this.Edit));
            }
        }
        #endregion

        private void CreatUsreCntrol()
        {
            // Acts only for WEB_BACKGROUND and only while no control exists, so repeated
            // InputParameters sets create it once.
            if (_pgm == "WEB_BACKGROUND" && _myUserControl == null)
            {
                // Same cache path that Load computes, but no folder is created here, so the
                // assembly must already be in it.
                _commonDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Priratec_DRP_Files\\";
                _commonDataPath = _commonDataPath + this.URLtoHex(this._url.ToLower()) + "\\";
                try
                {
                    string[] cArr = _classID.Split('#');
                    string sFileName = cArr[0];
                    string sClassName = cArr[1];
                    my = Assembly.LoadFrom(GetLocalFilePath(_commonDataPath, sFileName));
                    // Unlike CreateObject, GetType here returns null for a missing class, and
                    // Activator.CreateInstance then throws; the catch rethrows it.
                    _type = my.GetType(sClassName);
                    _myUserControl = (UserControl)Activator.CreateInstance(_type);
                }
                catch (Exception)
                {

                    throw;
                }

                try
                {
                    PropertyInfo _property = _type.GetProperty("InputParameters");
                    // A fixed marker string is set first, then the control is parented to the
                    // container. Any failure disposes and clears the control before rethrowing, so
                    // the next set tries again.
                    _property.SetValue(_myUserControl, "Priratec", null);
                    _property = _type.GetProperty("Parent");
                    _property.SetValue(_myUserControl, this, null);
                 }
                catch (Exception)
                {
                    _myUserControl.Dispose();
                    _myUserControl = null;
                    throw;
                   
                }
            }
            
        }
        /// <summary>
        /// Pushes the stored input to the control and reads it back. If the control's getter
        /// returns something else, that value replaces the stored one, so InputParameters then
        /// reports the control's value.
        /// </summary>
        protected void InputParameters_Changed()
        {
            this.CreatUsreCntrol();
            if (_type == null || _myUserControl == null)
                return;
            PropertyInfo _property = _type.GetProperty("InputParameters");
            _property.SetValue(_myUserControl, this._inputParameters, null);
            string _value = (string)_property.GetValue(_myUserControl, null);
            if (_value != this._inputParameters)
            {
                this._inputParameters = _value;
            }
        }

        public void Close()
        {
            // Requires a loaded control whose type has a CloseOnBrower method; otherwise this
            // throws.
            MethodInfo _method = _type.GetMethod("CloseOnBrower");
            _method.Invoke(_myUserControl, null);
        }

        /// <summary>
        /// UserContorl是否存在winCfg档
        /// </summary>
        public string HasWinCfg
        {
            // "T" once Load has run for a non-background program; null before that or for
            // WEB_BACKGROUND.
            get { return _hasWinCfg; }
        }

        /// <summary>
        /// 物件ClassID
        /// </summary>
        public string ClassID
        {
            get { return _classID; }
            set { _classID = value; }
        }
        /// <summary>
        /// 是否修改
        /// </summary>
        public string Modified
        {
            get
            {
                // Any failure, including no loaded control or no Modified property, yields "F";
                // "T" only when the control reports true.
                string _value = "F";
                try
                {
                    PropertyInfo _property = _type.GetProperty("Modified");
                    if (Convert.ToBoolean(_property.GetValue(_myUserControl, null)))
                    {
                        _value = "T";
                    }
                }
                catch
                {
                }
                return _value;
            }
        }
        /// <summary>
        /// 輸出
        /// </summary>
        public string OutputPGM
        {
            get { return _outputPGM; }
            set { _outputPGM = value; }
        }

        /// <summary>
        /// 呼叫網頁傳入Key相關的設定
        /// </summary>
        public string OutputParameters
        {
            get { return _outputParameters; }
            set { _outputParameters = value; }
        }
        /// <summary>
        /// 輸入
        /// </summary>
        [Browsable(false)]
        public string InputParameters
        {
            get { return _inputParameters; }
            set
            {
                // Setting this does more than store: it may create the background control and can
                // replace the stored value with the control's own result.
                this._inputParameters = value;
                this.InputParameters_Changed();
            }
        }
        /// <summary>
        /// 語系代碼
        /// </summary>
        public string LangID
        {
            get { return _langID; }
            set { _langID = value; }
        }
        /// <summary>
        /// 登入者
        /// </summary>
        public string LoginID
        {
            get { return _loginID; }
            set { _loginID = value; }
        }
        /// <summary>
        /// 登入使用者編號
        /// </summary>
        public string LoginUser
        {
            get { return _loginUser; }
            set { _loginUser = value; }
        }
        /// <summary>
        /// 登入者名稱
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        /// <summary>
        /// 公司編號
        /// </summary>
        public string CompNo
        {
            get { return _compNo; }
            set { _compNo = value; }
        }
        /// <summary>
        /// 是否啟用Unicode
        /// </summary>
        public string EnableUnicode
        {
            get { return _EnableUnicode; }
            set { _EnableUnicode = value; }
        }
        /// <summary>
        /// 部門編號
        /// </summary>
        public string DepNo
        {
            get { return _depNo; }
            set { _depNo = value; }
        }
        /// <summary>
        /// 父部門編號
        /// </summary>
        public string DepUpNo
        {
            get { return _depUpNo; }
            set { _depUpNo = value; }
        }
        /// <summary>
        /// 程式名稱
        /// </summary>
        public string PGM
        {
            get { return _pgm; }
            set { _pgm = value; }
        }
        /// <summary>
        /// 程式說明
        /// </summary>
        public string Help_PGM
        {
            get { return _help_pgm; }
            set { _help_pgm = value; }
        }
        /// <summary>
        /// 取得UserControl所使用的虛擬目錄
        /// </summary>
        public string URL
        {
            get { return _url; }
            // Must be set before Load, because it names the cache folder and is passed to
            // InitializeConfiguration.
            set { _url = value; }
        }
        /// <summary>
        /// 其它參數
        /// </summary>
        public string Para
        {
            get { return _para; }
            // CreateObject overwrites this with the error message when it meets a SYS.REGISTER
            // failure.
            set { _para = value; }
        }

        /// <summary>
        /// 主要用來判斷是否錄製的路徑
        /// </summary>
        public string RunatAsm
        {
            get { return _runatAsm; }
            set { _runatAsm = value; }
        }

        /// <summary>
        /// Web ARRAY
        /// </summary>
        public string AppUrl
        {
            get { return _appURL; }
            set { _appURL = value; }
        }
        /// <summary>
        /// 用户角色ID
        /// </summary>
        public string UserRoleId
        {
            get { return this.userRoleId; }
            set { this.userRoleId = value; }
        }
        /// <summary>
        /// 用户程序登录方式:SSO,AD 
        /// </summary>
        public string LoginMode
        {
            get { return this._loginMode; }
            set { this._loginMode = value; }
        }

        #region functions 自己所新增的funcations
        /// <summary>
        /// 將顯示的 UC 改做為套版
        /// </summary>
        private void Edit()
        {
            // Moves the control into a maximized modal form titled for template editing; adding it
            // to that form's Controls makes the form its parent. OutputPGM becomes "FORM_CLOSE"
            // only after the dialog returns.
            Form frmEditor = new Form();
            frmEditor.Text = "套版编辑";
            frmEditor.WindowState = FormWindowState.Maximized;
            frmEditor.Controls.Add(_myUserControl);
            _myUserControl.Dock = DockStyle.Fill;
            frmEditor.ShowDialog();
            _outputPGM = "FORM_CLOSE";
        } 
        #endregion

        /// <summary>
        /// Parameterless delegate that lets OnLoad queue Edit through BeginInvoke.
        /// </summary>
        private delegate void EditDelegate();
    }
}
