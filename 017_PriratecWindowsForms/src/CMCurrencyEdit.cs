/*
 * A modal dialog that lets the user pick a currency and enter its exchange rate, then returns both
 * through properties when closed with OK. The caller sets CUR_ID, EXC_RTO_O and CUR_DATE, and
 * optionally OsCurID and EXC_TYPE, before the form loads. The Load handler copies those values
 * into the text boxes, builds the lookup filter and picks which rate column later lookups read.
 * Picking a row in the lookup window, or typing a currency and leaving the box, refills the name
 * and the rate. OK validates the input and writes CUR_ID and EXC_RTO_O back, while GetExcRtoVal
 * and GetCurName query the local tables without showing the dialog.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Priratec.Common.CommonVar;
using Priratec.Global;
using static Priratec.Global.CompHelper;

namespace Priratec.Windows.Forms
{
    public class CMCurrencyEdit : CMForm
    {
        /// <summary>
        /// Selects the rate column the lookups read: IN reads EXC_RTO_I, OUT reads EXC_RTO_O, and
        /// NONE reads EXC_RTO.
        /// </summary>
        public enum ExcType
        {
            NONE,
            IN,
            OUT
        }

        private CLabel cLabel1;
        public CTextBox4Button txt4Cur_ID;
        private CLabel cLabel2;
        private CTextBox txtCur_Name;
        private CLabel cLabel3;
        public CTextBox txtEXC_RTO_O;
        private CLabel cLabel4;
        private CButtonXP btnXpOK;
        private CButtonXP btnXpCancel;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// new ExcType() is the enum's zero value, NONE, so a caller that never sets this gets the
        /// plain EXC_RTO column.
        /// </summary>
        public ExcType EXC_TYPE = new ExcType();
        /// <summary>
        /// Set only in Cur_ID_Load; the DataLoad and Leave handlers index rows by this column name,
        /// so they rely on Load having run first.
        /// </summary>
        private string excField;

        private string _cur_id;
        public decimal _exc_rto;
        public DateTime _cur_date;

        /// <summary>
        /// "-1" means no restriction; any other value limits the lookup to that one currency when
        /// txt4Cur_ID gains focus.
        /// </summary>
        private string _osCurId = "-1";

        public CMCurrencyEdit()
        {
            InitializeComponent();
        }
        
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null ) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }

        /// <summary>
        /// 幣別
        /// </summary>
        public string CUR_ID
        {
            get { return _cur_id; }
            set { _cur_id = value; }
        }

        public string OsCurID
        {
            get { return _osCurId; }
            set { _osCurId = value; }
        }

        public string CurName
        {
            get { return txtCur_Name.Text; }
        }

        /// <summary>
        /// 匯率
        /// </summary>
        public decimal EXC_RTO_O
        {
            get { return _exc_rto; }
            set { _exc_rto = value; }
        }

        /// <summary>
        /// 幣別日期
        /// </summary>
        public DateTime CUR_DATE
        {
            get { return _cur_date; }
            set { _cur_date = value; }
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMCurrencyEdit));
            this.txt4Cur_ID = new CTextBox4Button();
            this.cLabel1 = new CLabel();
            this.cLabel2 = new CLabel();
            this.txtCur_Name = new CTextBox();
            this.cLabel3 = new CLabel();
            this.txtEXC_RTO_O = new CTextBox();
            this.cLabel4 = new CLabel();
            this.btnXpOK = new CButtonXP();
            this.btnXpCancel = new CButtonXP();
            this.SuspendLayout();
            // txt4Cur_ID
            this.txt4Cur_ID.BackColor = System.Drawing.SystemColors.Window;
            this.txt4Cur_ID.BilNo = null;
            this.txt4Cur_ID.BlankSearchType = EBlankSearchType.None;
            this.txt4Cur_ID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txt4Cur_ID.ButtonBackColor = System.Drawing.Color.IndianRed;
            this.txt4Cur_ID.ButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txt4Cur_ID.ConditionType = EConditionType.None;
            this.txt4Cur_ID.CustomLocalDataJoin = null;
            this.txt4Cur_ID.CustomQueryWinItem = null;
            resources.ApplyResources(this.txt4Cur_ID, "txt4Cur_ID");
            this.txt4Cur_ID.Name = "txt4Cur_ID";
            this.txt4Cur_ID.PGM = null;
            this.txt4Cur_ID.QueryWinID = "CUR_ID4";
            this.txt4Cur_ID.RowFilter = null;
            this.txt4Cur_ID.SearchCaseSensitive = false;
            this.txt4Cur_ID.TabStop = false;
            this.txt4Cur_ID.Enter += new System.EventHandler(this.txt4Cur_ID_Enter);
            this.txt4Cur_ID.Leave += new System.EventHandler(this.txt4Cur_ID_Leave);
            this.txt4Cur_ID.DataLoad += new System.EventHandler(this.txt4Cur_ID_DataLoad);
            // cLabel1
            resources.ApplyResources(this.cLabel1, "cLabel1");
            this.cLabel1.BorderColor = System.Drawing.Color.Empty;
            this.cLabel1.DataMember = null;
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.UseCompatibleTextRendering = true;
            // cLabel2
            resources.ApplyResources(this.cLabel2, "cLabel2");
            this.cLabel2.BorderColor = System.Drawing.Color.Empty;
            this.cLabel2.DataMember = null;
            this.cLabel2.Name = "cLabel2";
            this.cLabel2.UseCompatibleTextRendering = true;
            // txtCur_Name
            this.txtCur_Name.BorderColor = System.Drawing.Color.Empty;
            this.txtCur_Name.DataMember = null;
            this.txtCur_Name.Enter2Tab = true;
            this.txtCur_Name.FormatNullText = true;
            resources.ApplyResources(this.txtCur_Name, "txtCur_Name");
            this.txtCur_Name.Name = "txtCur_Name";
            this.txtCur_Name.ReadOnly = true;
            // cLabel3
            resources.ApplyResources(this.cLabel3, "cLabel3");
            this.cLabel3.BorderColor = System.Drawing.Color.Empty;
            this.cLabel3.DataMember = null;
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.UseCompatibleTextRendering = true;
            // txtEXC_RTO_O
            this.txtEXC_RTO_O.BorderColor = System.Drawing.Color.Empty;
            this.txtEXC_RTO_O.DataMember = null;
            this.txtEXC_RTO_O.Enter2Tab = true;
            this.txtEXC_RTO_O.Format = "0.########";
            this.txtEXC_RTO_O.FormatNullText = true;
            resources.ApplyResources(this.txtEXC_RTO_O, "txtEXC_RTO_O");
            this.txtEXC_RTO_O.Name = "txtEXC_RTO_O";
            this.txtEXC_RTO_O.TextDataType = EDataType.Decimal;
            this.txtEXC_RTO_O.Leave += new System.EventHandler(this.txtEXC_RTO_O_Leave);
            // cLabel4
            resources.ApplyResources(this.cLabel4, "cLabel4");
            this.cLabel4.BorderColor = System.Drawing.Color.Empty;
            this.cLabel4.DataMember = null;
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.UseCompatibleTextRendering = true;
            // btnXpOK
            this.btnXpOK.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnXpOK.BtnStyle = XPStyle.Default;
            resources.ApplyResources(this.btnXpOK, "btnXpOK");
            this.btnXpOK.Name = "btnXpOK";
            this.btnXpOK.Click += new System.EventHandler(this.btnXpOK_Click);
            // btnXpCancel
            this.btnXpCancel.AdjustImageLocation = new System.Drawing.Point(0, 0);
            this.btnXpCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnXpCancel, "btnXpCancel");
            this.btnXpCancel.Name = "btnXpCancel";
            this.btnXpCancel.Click += new System.EventHandler(this.btnXpCancel_Click);
            // CMCurrencyEdit
            this.AcceptButton = this.btnXpOK;
            this.CancelButton = this.btnXpCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cLabel1);
            this.Controls.Add(this.btnXpCancel);
            this.Controls.Add(this.btnXpOK);
            this.Controls.Add(this.cLabel4);
            this.Controls.Add(this.txtEXC_RTO_O);
            this.Controls.Add(this.txtCur_Name);
            this.Controls.Add(this.cLabel2);
            this.Controls.Add(this.cLabel3);
            this.Controls.Add(this.txt4Cur_ID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CMCurrencyEdit";
            this.ShowInTaskbar = false;
            this.SubmitForm += new System.EventHandler(this.btnXpOK_Click);
            this.CloseForm += new System.EventHandler(this.btnXpCancel_Click);
            this.Load += new System.EventHandler(this.Cur_ID_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Also wired to SubmitForm. A non-empty currency needs a rate above zero: "0" or an empty
        /// box shows the hint and returns, leaving the dialog open. An empty currency forces the
        /// rate to 1.
        /// </summary>
        private void btnXpOK_Click(object sender, System.EventArgs e)
        {
            CUR_ID = txt4Cur_ID.Text;

            if(CUR_ID.Length > 0)
            {
                if (txtEXC_RTO_O.Text != null)
                {
                    if (string.IsNullOrEmpty(txtEXC_RTO_O.Text) || Convert.ToDecimal(txtEXC_RTO_O.Text) <= 0)
                    {
                        CMessageBox.Show(Priratec.Global.ResourceHelper.ResourceManager["INV.HINT.EXC_RTO_ZERO"]);
                        return;
                    }
                    EXC_RTO_O = Convert.ToDecimal(txtEXC_RTO_O.Text);
                }
            }
            else
            {
                // With no currency the rate is 1, and the box is updated to show it.
                EXC_RTO_O = 1;
                txtEXC_RTO_O.Text = "1";
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Also wired to CloseForm, so closing through the form raises the same Cancel result.
        /// </summary>
        private void btnXpCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }


        /// <summary>
        /// Fields are cleared and labels set before the caller's CUR_ID and EXC_RTO_O are loaded.
        /// The rate column has to be chosen here, because the later lookups depend on it.
        /// </summary>
        private void Cur_ID_Load(object sender, System.EventArgs e)
        {
            // Only the en-US UI culture gets this fixed 350x157 size; other cultures keep the size
            // from the resources.
            if(System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "en-US")
            {
                this.Size = new System.Drawing.Size(350, 157);
            }
			this.txt4Cur_ID.Text = "";
			this.txtCur_Name.Text = "";
			this.txtEXC_RTO_O.Text = "";

			cLabel1.Text = ResourceHelper.ResourceManager["SYS.CUR_ID.CUR_ID"];
            cLabel2.Text = ResourceHelper.ResourceManager["SYS.CUR_ID.NAME"];
			cLabel4.Text = ResourceHelper.ResourceManager["INV.REP_EXCPISTA.AMTN_NET0"];

            this.txt4Cur_ID.Text = CUR_ID;
            
            this.txtCur_Name.Text = CommonHelper.GetCurName(CUR_ID);
            this.txtEXC_RTO_O.Text = CommonHelper.FormattedExcRto(CUR_ID, EXC_RTO_O.ToString());
            // For each currency, keeps only the row whose IJ_DD is the latest one on or before
            // _cur_date. It does this by matching CUR_ID joined with the date text against the
            // same join built from MAX(IJ_DD). For example, a currency with three dated rows, two
            // of them on or before _cur_date, shows only the later of those two.
            this.txt4Cur_ID.SQLWhere = @"(CUR_ID+CONVERT(VARCHAR, IJ_DD)) IN (SELECT (CUR_ID+CONVERT(VARCHAR, MAX(IJ_DD))) AS PK FROM CUR_ID WHERE IJ_DD <= '" + _cur_date.ToString(Information.SystemInfo.DATEPATTERN) + "' GROUP BY CUR_ID)";

            if (this.EXC_TYPE == ExcType.IN)
            {
                this.excField = "EXC_RTO_I";
            }
            else if (this.EXC_TYPE == ExcType.OUT)
            {
                this.excField = "EXC_RTO_O";
            }
            else
            {
                this.excField = "EXC_RTO";
            }

            // The rate box becomes read-only when ISCompBoss is false for the user and the
            // BILL_EXCRTO flag from GetSpcPswd is "T".
            if(!CommonHelper.ISCompBoss(LoginUserHelper.USERID) && CommonHelper.GetSpcPswd(LoginUserHelper.USERID, "BILL_EXCRTO")=="T")
            {
                txtEXC_RTO_O.ReadOnly = true;
            }
        }

        #region EVENTS
        /// <summary>
        /// Uses only the first row of the lookup result and reads the rate from excField. An empty
        /// result sets the rate text to "1" but leaves the currency and name boxes untouched.
        /// </summary>
        private void txt4Cur_ID_DataLoad(object sender, System.EventArgs e)
        {
            DataSet gDs = ((CTextBox4Button)sender).QueryWinDS;
            if (gDs.Tables[0].Rows.Count > 0)
            {
                txt4Cur_ID.Text = gDs.Tables[0].Rows[0]["CUR_ID"].ToString();
                txtEXC_RTO_O.Text = CommonHelper.FormattedExcRto(gDs.Tables[0].Rows[0]["CUR_ID"].ToString(), gDs.Tables[0].Rows[0][this.excField].ToString());
                txtCur_Name.Text = gDs.Tables[0].Rows[0]["NAME"].ToString();
            }
            else
                txtEXC_RTO_O.Text = "1";
        }

        /// <summary>
        /// Runs only when the text differs from OldText. Rows are sorted newest first, so drs[0] is
        /// the latest rate dated on or before _cur_date. An unknown currency clears all three boxes
        /// and resets CUR_ID to "" and EXC_RTO_O to 1.
        /// </summary>
        private void txt4Cur_ID_Leave(object sender, System.EventArgs e)
        {
            if (txt4Cur_ID.Text != txt4Cur_ID.OldText)
            {
                DataRow[] drs;
                drs = this.DataAssistant.LocalDataAssistant("CUR_ID").Select("CUR_ID = '" + EscapeQuote(txt4Cur_ID.Text) + "' AND IJ_DD<='" + _cur_date + "'", "ij_dd desc");
                if (drs.Length > 0)
                {
                    txtEXC_RTO_O.Text = CommonHelper.FormattedExcRto(drs[0]["CUR_ID"].ToString(), drs[0][this.excField].ToString());
                    txtCur_Name.Text = drs[0]["NAME"].ToString();
                }
                else
                {
                    txt4Cur_ID.Text = "";
                    txtCur_Name.Text = "";
                    txtEXC_RTO_O.Text = "";
                    CUR_ID = "";
                    EXC_RTO_O = 1;
                }
            }
        }

        /// <summary>
        /// When OsCurID is set, this adds a CUR_ID condition to the latest-rate filter on each
        /// entry; otherwise the filter built in Load stays.
        /// </summary>
        private void txt4Cur_ID_Enter(object sender, System.EventArgs e)
        {
            if(_osCurId != "-1")
            {
                txt4Cur_ID.SQLWhere = @"(CUR_ID+CONVERT(VARCHAR, IJ_DD)) IN (SELECT (CUR_ID+CONVERT(VARCHAR, MAX(IJ_DD))) AS PK FROM CUR_ID WHERE IJ_DD <= '" + _cur_date.ToString(Information.SystemInfo.DATEPATTERN) + "' GROUP BY CUR_ID) AND CUR_ID = '" + EscapeQuote(_osCurId) + "'";
            }
        }

        /// <summary>
        /// Normalises the edited rate text. Text that does not parse leaves temp at 0 and becomes
        /// "0", and "1.2500" becomes "1.25". Empty text is left as it is.
        /// </summary>
        private void txtEXC_RTO_O_Leave(object sender, System.EventArgs e)
        {
            if (txtEXC_RTO_O.Text != txtEXC_RTO_O.OldText)
            {
                if (!string.IsNullOrEmpty(txtEXC_RTO_O.Text))
                {
                    decimal temp = 0;
                    decimal.TryParse(txtEXC_RTO_O.Text, out temp);

                    this.txtEXC_RTO_O.Text = temp.ToString("0.########");
                } 
            }
        }
        #endregion

        #region UNIT FUNCTIOINS
        /// <summary>
        /// Recomputes EXC_RTO_O from the local CUR_ID table and both stores and returns it. It
        /// always reads the EXC_RTO_O column, whatever EXC_TYPE is. It falls back to 1 for an empty
        /// CUR_ID, when no row is dated on or before _cur_date, or when the formatted value is
        /// empty.
        /// </summary>
        public decimal GetExcRtoVal()
        {
            if (string.IsNullOrEmpty(this.CUR_ID))
            {
                this.EXC_RTO_O = 1;
                return this.EXC_RTO_O;
            }

            DataRow[] drs = new DataAssistant().LocalDataAssistant("CUR_ID").Select("CUR_ID = '" + EscapeQuote(this.CUR_ID) + "' AND IJ_DD<='" + _cur_date + "'", "ij_dd desc");
            if(drs.Length > 0)
            {
                string sVal = CommonHelper.FormattedExcRto(drs[0]["CUR_ID"].ToString(), drs[0]["EXC_RTO_O"].ToString());
                if (!string.IsNullOrEmpty(sVal))
                {
                    this.EXC_RTO_O = Convert.ToDecimal(sVal);
                }
                else
                {
                    this.EXC_RTO_O = 1;
                }
            }
            else
            {
                this.EXC_RTO_O = 1;
            }

            return this.EXC_RTO_O;
        }

        /// <summary>
        /// Looks the key up in the "CURID" table with Find and returns "" when there is no row.
        /// </summary>
        public string GetCurName()
        {
            DataRow dr = new DataAssistant().LocalDataAssistant("CURID").Find(this.CUR_ID);
            return dr == null ? "" : dr["NAME"].ToString();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted literal in the filter
        /// strings; for example, O'K becomes O''K. A null value is returned unchanged.
        /// </summary>
        private static string EscapeQuote(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
        #endregion
    }
}
