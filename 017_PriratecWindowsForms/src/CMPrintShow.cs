/*
 * Previews printable bill documents, one per bill number, and lets the user switch between them
 * with a drop-down. The constructors either take prebuilt documents keyed by bill number or build
 * them from a table of bill numbers through CommonHelper. Either way the documents go into _htRpt,
 * and Preview loads the selected bill's document into one of two viewers, chosen by Type_id. When
 * a legacy document finishes printing, printDocument1_EndPrint sends the bill table either to a
 * local POS service or to the print data manager, with update flags. Preview and the print
 * handlers read sPgm, sModId, sLanguage, sDataTable and Type_id, so these must be set before
 * Preview runs.
 */
namespace Priratec.Windows.Forms
{
    using Microsoft.VisualBasic;
    using Priratec.Common.CommonHelper;
    using Priratec.Common.CommonVar;
    using Priratec.Global;
    using Priratec.Common.CommonHelper;
    using Priratec.RemotingManagement.Data;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    public class CMPrintShow : CForm
    {
        private CPanel cPanel1;
        private CPanel cPanel2;
        private CPanel cPanel3;
        private CLabel labBilNo;
        private Container components;
        private CButtonXP btnClose;
        /// <summary>
        /// Maps the bill number shown in lstBilNo to a report document. The object's type depends
        /// on Type_id: a legacy Document for "1" or empty, a SectionDocument for "4", and a
        /// PageDocument for any other value.
        /// </summary>
        private Hashtable _htRpt;
        private CComboBox lstBilNo;
        private CButtonXP btnEmail;
        private DataTable sDataTable;
        public CPanel cPanel4;
        private string m_appUrl;
        private string m_paras;
        private PrintStanderCls _PrintStanderCls;
        private string sPgm = "";
        private string sModId = "";
        private string sLanguage = "";
        /// <summary>
        /// Only InitFrom assigns this, so the Hashtable constructors leave it empty and Preview
        /// takes the legacy Document path for them.
        /// </summary>
        private string Type_id = "";
        public GrapeCity.ActiveReports.Viewer.Win.Viewer arViewer;
        public DataDynamics.ActiveReports.Viewer.Viewer rptView;

        public CMPrintShow(string Pgm, string modId, string language, DataTable dt, bool isMerge, string type_id)
        {
            this.InitFrom(Pgm, modId, language, dt, isMerge, type_id, false);
        }

        /// <summary>
        /// When pIsBarCodePrint is true, InitFrom previews through the standard print class instead
        /// of the report viewers.
        /// </summary>
        public CMPrintShow(string Pgm, string modId, string language, DataTable dt, bool isMerge, string type_id, bool pIsBarCodePrint)
        {
            this.InitFrom(Pgm, modId, language, dt, isMerge, type_id, pIsBarCodePrint);
        }

        /// <summary>
        /// Takes documents that are already built. Type_id stays empty, so every value in htRpt
        /// must be a legacy Document or Preview's cast fails.
        /// </summary>
        public CMPrintShow(string Pgm, string modId, string language, DataTable dt, bool isMerge, Hashtable htRpt)
        {
            this.InitializeComponent();
            this.sPgm = Pgm;
            this.sModId = modId;
            this.sLanguage = language;
            this.sDataTable = dt;
            this.SetBilList(dt);
            this._htRpt = htRpt;
            this.Preview();
        }

        /// <summary>
        /// Builds a one-column BIL_NO table from the hashtable keys, so the drop-down lists exactly
        /// the keys present. Hashtable enumeration order is not defined, so the list order may
        /// differ from insertion order. sPgm stays empty here, so Preview attaches no EndPrint
        /// handler.
        /// </summary>
        public CMPrintShow(Hashtable htRpt)
        {
            this.InitializeComponent();
            DataTable sDataTable = new DataTable("DT_BIL");
            sDataTable.Columns.Add(new DataColumn("BIL_NO", typeof(string)));
            IDictionaryEnumerator enumerator = htRpt.GetEnumerator();
            while (enumerator.MoveNext())
            {
                sDataTable.Rows.Add(new object[] { enumerator.Key.ToString() });
            }
            this.sDataTable = sDataTable;
            this.SetBilList(sDataTable);
            this._htRpt = htRpt;
            this.Preview();
        }

        public void Preview()
        {
            try
            {
                if ((this.Type_id == "1") || string.IsNullOrEmpty(this.Type_id))
                {
                    // Looks the document up by the combo text. If nothing is selected or the key
                    // is absent, nothing is loaded and the viewer keeps its previous document.
                    if ((this._htRpt != null) && (this._htRpt[this.lstBilNo.Text] != null))
                    {
                        DataDynamics.ActiveReports.Document.Document document = (DataDynamics.ActiveReports.Document.Document) this._htRpt[this.lstBilNo.Text];
                        this.rptView.Document = document;
                        if (!string.IsNullOrEmpty(this.sPgm))
                        {
                            // Removing before adding keeps a single subscription even though
                            // Preview runs on every selection change. Removing a handler that was
                            // never attached has no effect.
                            this.rptView.Document.Printer.EndPrint -= new PrintEventHandler(this.printDocument1_EndPrint);
                            this.rptView.Document.Printer.EndPrint += new PrintEventHandler(this.printDocument1_EndPrint);
                        }
                    }
                }
                else if ((this._htRpt != null) && (this._htRpt[this.lstBilNo.Text] != null))
                {
                    // A stored object of the wrong type raises an InvalidCastException, which the
                    // catch below turns into a message box.
                    if (this.Type_id.Equals("4"))
                    {
                        GrapeCity.ActiveReports.Document.SectionDocument sectionDocument = (GrapeCity.ActiveReports.Document.SectionDocument) this._htRpt[this.lstBilNo.Text];
                        this.arViewer.LoadDocument(sectionDocument);
                    }
                    else
                    {
                        GrapeCity.ActiveReports.Document.PageDocument pageDocument = (GrapeCity.ActiveReports.Document.PageDocument) this._htRpt[this.lstBilNo.Text];
                        this.arViewer.LoadDocument(pageDocument);
                    }
                }
            }
            catch (Exception exception)
            {
                CMessageBox.Show(exception.Message);
            }
        }

        private PriratecDataSet GetAcDataSet()
        {
            return null;
        }

        private void InitFrom(string Pgm, string modId, string language, DataTable dt, bool isMerge, string type_id, bool pIsBarCodePrint)
        {
            this.InitializeComponent();
            // The email button is shown only when CaseID equals "999".
            this.btnEmail.Visible = CompInfo.CaseID == "999";
            this.sPgm = Pgm;
            this.sModId = modId;
            this.sLanguage = language;
            this.sDataTable = dt;
            this.Type_id = type_id;
            // Must come before Preview, which reads lstBilNo.Text. Binding the table selects its
            // first row.
            this.SetBilList(dt);
            Dictionary<string, object> Paras = new Dictionary<string, object>();
            Paras.Add("BIL_NO", dt);
            Paras.Add("ISVIEW", "T");
            // Reduces the bool to one letter: true gives "True", then "TRUE", then "T"; false
            // gives "F".
            Paras.Add("ISMERGE", isMerge.ToString().ToUpper().Substring(0, 1));
            if (dt.ExtendedProperties.Contains("PRINTEL"))
            {
                Paras.Add("EXT_PARA1", dt.ExtendedProperties["PRINTEL"]);
            }
            if (pIsBarCodePrint)
            {
                string inStr = "";
                Paras["PGM"] = Pgm;
                Paras["MOD_ID"] = this.sModId;
                Paras["LANG"] = this.sLanguage;
                // inStr receives an error text. The preview opens only when an object came back
                // and the text is empty; otherwise the text is shown.
                this._PrintStanderCls = CommonHelper.GetStanderPrintDoc(dt, Paras, ref inStr);
                if ((this._PrintStanderCls != null) && string.IsNullOrEmpty(inStr))
                {
                    this._PrintStanderCls.Preview(this, new PrintEventHandler(this.printDocument1_EndPrint));
                }
                else
                {
                    CMessageBox.Show(inStr);
                }
            }
            else if ((this.Type_id == "1") || string.IsNullOrEmpty(this.Type_id))
            {
                this._htRpt = CommonHelper.GetPrintDoc(dt, Pgm, modId, this.sLanguage, Paras);
                this.Preview();
            }
            else
            {
                // cPanel4 hosts arViewer and is made visible only on the page or section report
                // path.
                this.cPanel4.Visible = true;
                this._htRpt = CommonHelper.GetPagRepPrint(dt, Pgm, modId, this.sLanguage, Paras, this.Type_id);
                this.Preview();
            }
        }

        /// <summary>
        /// Designer layout. Positions and sizes come from the form's resources, and the Chinese
        /// strings are the captions of the arViewer sidebar panels.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CMPrintShow));
            this.cPanel1 = new CPanel();
            this.cPanel3 = new CPanel();
            this.cPanel4 = new CPanel();
            this.arViewer = new GrapeCity.ActiveReports.Viewer.Win.Viewer();
            this.rptView = new DataDynamics.ActiveReports.Viewer.Viewer();
            this.cPanel2 = new CPanel();
            this.btnEmail = new CButtonXP();
            this.lstBilNo = new CComboBox();
            this.btnClose = new CButtonXP();
            this.labBilNo = new CLabel();
            this.cPanel1.SuspendLayout();
            this.cPanel3.SuspendLayout();
            this.cPanel4.SuspendLayout();
            this.cPanel2.SuspendLayout();
            base.SuspendLayout();
            this.cPanel1.BackColor = Color.FromArgb(0xf1, 0xf1, 0xf1);
            this.cPanel1.Controls.Add(this.cPanel3);
            this.cPanel1.Controls.Add(this.cPanel2);
            resources.ApplyResources(this.cPanel1, "cPanel1");
            this.cPanel1.Name = "cPanel1";
            this.cPanel3.BackColor = Color.FromArgb(0xf1, 0xf1, 0xf1);
            this.cPanel3.Controls.Add(this.cPanel4);
            this.cPanel3.Controls.Add(this.rptView);
            resources.ApplyResources(this.cPanel3, "cPanel3");
            this.cPanel3.Name = "cPanel3";
            this.cPanel4.BackColor = Color.FromArgb(0xf1, 0xf1, 0xf1);
            this.cPanel4.Controls.Add(this.arViewer);
            resources.ApplyResources(this.cPanel4, "cPanel4");
            this.cPanel4.Name = "cPanel4";
            this.arViewer.CurrentPage = 0;
            resources.ApplyResources(this.arViewer, "arViewer");
            this.arViewer.Name = "arViewer";
            this.arViewer.PreviewPages = 0;
            this.arViewer.Sidebar.ParametersPanel.ContextMenu = null;
            this.arViewer.Sidebar.ParametersPanel.Text = "参数";
            this.arViewer.Sidebar.ParametersPanel.Width = 200;
            this.arViewer.Sidebar.SearchPanel.ContextMenu = null;
            this.arViewer.Sidebar.SearchPanel.Text = "查找结果";
            this.arViewer.Sidebar.SearchPanel.Width = 200;
            this.arViewer.Sidebar.ThumbnailsPanel.ContextMenu = null;
            this.arViewer.Sidebar.ThumbnailsPanel.Text = "页面缩略图";
            this.arViewer.Sidebar.ThumbnailsPanel.Width = 200;
            this.arViewer.Sidebar.ThumbnailsPanel.Zoom = 0.1;
            this.arViewer.Sidebar.TocPanel.ContextMenu = null;
            this.arViewer.Sidebar.TocPanel.Expanded = true;
            this.arViewer.Sidebar.TocPanel.Text = "文档结构图";
            this.arViewer.Sidebar.TocPanel.Width = 200;
            this.arViewer.Sidebar.Width = 200;
            this.rptView.BackColor = SystemColors.Control;
            resources.ApplyResources(this.rptView, "rptView");
            this.rptView.Document = new DataDynamics.ActiveReports.Document.Document("ARNet Document");
            this.rptView.Name = "rptView";
            this.rptView.ReportViewer.CurrentPage = 0;
            this.rptView.ReportViewer.MultiplePageCols = 3;
            this.rptView.ReportViewer.MultiplePageRows = 2;
            this.rptView.ReportViewer.ViewType = DataDynamics.ActiveReports.Viewer.ViewType.Normal;
            this.rptView.TableOfContents.Text = "Contents";
            this.rptView.TableOfContents.Width = 240;
            this.rptView.TabTitleLength = 0x23;
            this.rptView.Toolbar.Font = new Font("Arial", 9.5f);
            this.cPanel2.BackColor = Color.FromArgb(0xf1, 0xf1, 0xf1);
            this.cPanel2.Controls.Add(this.btnEmail);
            this.cPanel2.Controls.Add(this.lstBilNo);
            this.cPanel2.Controls.Add(this.btnClose);
            this.cPanel2.Controls.Add(this.labBilNo);
            resources.ApplyResources(this.cPanel2, "cPanel2");
            this.cPanel2.Name = "cPanel2";
            this.btnEmail.AdjustImageLocation = new Point(0, 0);
            resources.ApplyResources(this.btnEmail, "btnEmail");
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Click += new EventHandler(this.btnEmail_Click);
            this.lstBilNo.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.lstBilNo, "lstBilNo");
            this.lstBilNo.Name = "lstBilNo";
            this.lstBilNo.SelectedIndexChanged += new EventHandler(this.lstBilNo_SelectedIndexChanged);
            this.btnClose.AdjustImageLocation = new Point(0, 0);
            this.btnClose.BtnStyle = XPStyle.Silver;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            resources.ApplyResources(this.labBilNo, "labBilNo");
            this.labBilNo.BorderColor = Color.Empty;
            this.labBilNo.DataMember = null;
            this.labBilNo.Name = "labBilNo";
            this.labBilNo.UseCompatibleTextRendering = true;
            resources.ApplyResources(this, "$this");
            base.Controls.Add(this.cPanel1);
            base.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            base.Name = "CMPrintShow";
            this.cPanel1.ResumeLayout(false);
            this.cPanel3.ResumeLayout(false);
            this.cPanel4.ResumeLayout(false);
            this.cPanel2.ResumeLayout(false);
            this.cPanel2.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Binding in SetBilList can raise this before _htRpt is assigned. Preview then returns
        /// without loading because _htRpt is still null.
        /// </summary>
        private void lstBilNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Preview();
        }

        private void printDocument1_EndPrint(object sender, PrintEventArgs e)
        {
            // Only the presence of the OFFLINE key matters, not its value. When present, the bill
            // table goes to the local POS service instead of the print data manager.
            if (this.sDataTable.ExtendedProperties.ContainsKey("OFFLINE"))
            {
                // BIL_ID is "SB" for program POSSB and "SA" for anything else, including POSSA.
                Dictionary<string, object> Paras = new Dictionary<string, object> {
                    { 
                        "BIL_ID",
                        (this.sPgm == "POSSB") ? "SB" : "SA"
                    },
                    { "BIL_NO", this.sDataTable },
                    { "UPD_PRT_CNT", "T" }
                };
                CDataSetDataManager.GetDataSet("Priratec.LocalServer.POSSvc,LocalServer", Paras);
                // A second call with UPD_MF_PRT_SW is made only outside CATERING industry mode and
                // only for POSSA or POSSB.
                if ((CompHelper.Information.DRP_Prop["POS_INDUSTRY_MODE"].ToString() != "CATERING") && ((this.sPgm == "POSSA") || (this.sPgm == "POSSB")))
                {
                    Paras = new Dictionary<string, object> {
                        { 
                            "BIL_ID",
                            (this.sPgm == "POSSB") ? "SB" : "SA"
                        },
                        { "BIL_NO", this.sDataTable },
                        { "UPD_MF_PRT_SW", "T" }
                    };
                    CDataSetDataManager.GetDataSet("Priratec.LocalServer.POSSvc,LocalServer", Paras);
                }
            }
            else
            {
                Dictionary<string, object> printArgs = new Dictionary<string, object> {
                    { "BIL_NO", this.sDataTable },
                    { "ISVIEWPRINT", "T" }
                };
                // The bill settings for sPgm are written into the table's extended properties,
                // replacing any earlier values, so the table carries them into GetAcReport.
                ArptHelper.ArptBil bilSettings = ArptHelper.GetBilSettings(this.sPgm);
                this.sDataTable.ExtendedProperties["BIL_TABLE"] = bilSettings.Bil_Table;
                this.sDataTable.ExtendedProperties["BIL_ID_FIELD"] = bilSettings.Bil_ID_Field;
                this.sDataTable.ExtendedProperties["BIL_ID_VALUE"] = bilSettings.Bil_ID_Value;
                this.sDataTable.ExtendedProperties["BIL_NO_FIELD"] = bilSettings.Bil_No_Field;
                CPrintDataManager.GetAcReport("DrpPrt.rem", this.sPgm, this.sLanguage, this.sModId, printArgs);
            }
        }

        /// <summary>
        /// Both members are BIL_NO, so lstBilNo.Text equals the bill number used as the _htRpt key.
        /// </summary>
        private void SetBilList(DataTable dt)
        {
            this.lstBilNo.DataSource = dt;
            this.lstBilNo.DisplayMember = "BIL_NO";
            this.lstBilNo.ValueMember = "BIL_NO";
            this.lstBilNo.Refresh();
        }

        /// <summary>
        /// Replaces _htRpt with the report collection returned for an ISPRINT request on the same
        /// bill table.
        /// </summary>
        private void Printer_EndPrint(object sender, PrintEventArgs e)
        {
            Dictionary<string, object> Paras = new Dictionary<string, object> {
                { "BIL_NO", this.sDataTable },
                { "ISPRINT", "T" }
            };
            this._htRpt = (Hashtable) CPrintDataManager.GetAcReport("DrpPrt.rem", this.sPgm, this.sLanguage, this.sModId, Paras);
        }

        /// <summary>
        /// Uses AppUrl and Paras as set through the public properties. Both stay null unless a
        /// caller assigns them before the click.
        /// </summary>
        private void btnEmail_Click(object sender, EventArgs e)
        {
            using (CMWebMail mail = new CMWebMail(this.m_appUrl, this.m_paras))
            {
                mail.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Base address handed to the mail dialog opened by btnEmail.
        /// </summary>
        public string AppUrl
        {
            get
            {
                return this.m_appUrl;
            }
            set
            {
                this.m_appUrl = value;
            }
        }

        /// <summary>
        /// Parameter string handed to the mail dialog together with AppUrl.
        /// </summary>
        public string Paras
        {
            get
            {
                return this.m_paras;
            }
            set
            {
                this.m_paras = value;
            }
        }
    }
}
