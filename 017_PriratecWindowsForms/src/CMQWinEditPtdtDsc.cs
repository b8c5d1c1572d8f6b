/*
 * Builds a product query screen with one filter drop-down for each description code in the
 * semicolon-separated PRDT_DSC_SET property. On load, those codes set the filter layout and the
 * condition list, and they fill HT, which maps each code to its description name. InitCondition
 * then fills each drop-down with the distinct description texts for its code. ButtonBeforeFind
 * builds a query with one D_<code> column per HT entry, and GetWhereStr filters those columns by
 * the chosen texts. OnBeforeBindData renames the D_ columns to their description names before the
 * grid shows them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Priratec.Common.CommonVar;
using static Priratec.Common.CommonVar.Rights;
using Priratec.RemotingManagement.Data;

namespace Priratec.Windows.Forms
{
	// 商品用途查询

	public class CMQWinEditPtdtDsc : CMQwinEdit
	{
		private int NUM;

		/// <summary>
		/// ViewPGM is set after InitializeComponent, and it matches the view name that the grid
		/// refresh handler passes to SetupDataGrid.
		/// </summary>
		public CMQWinEditPtdtDsc(String pgm, AdvanceRights formRights, Priratec.Windows.Forms.Helpers.CPropertyDataHelper propertyHelper)
			: base(pgm, formRights, propertyHelper)
		{
			InitializeComponent();
			this.ViewPGM = "CMQWINEDITPRDTDSC";
		}

		/// <summary>
		/// Maps a description code to its display name. GetDSCInfo fills it once, and
		/// ButtonBeforeFind and OnBeforeBindData walk it, so both build and rename the same set of
		/// D_ columns.
		/// </summary>
		private Hashtable HT = new Hashtable();

		/// <summary>
		/// 初始化条件集合和条件界面
		/// </summary>
		public void ReSetCondition()
		{
			string _DSCW = "";
            string _DSC_Set = Priratec.Global.CompHelper.Information.DRP_Prop["PRDT_DSC_SET"].ToString();
			// Empty entries are dropped, so "010;;002;" yields two codes. Each code's position
			// becomes the digit in DSC_NO<i>.
			string[] _DSCS = _DSC_Set.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

			// With three codes this builds "DSC_NO0=C#@C\nDSC_NO1=C#@C\nDSC_NO2=C#@C". The entries
			// are separated by newlines, with none before the first.
			for (int i = 0; i < _DSCS.Length; i++)
			{
				if (i == 0)
				{
					_DSCW += "DSC_NO" + i + "=C#@C";
				}
				else
				{
					_DSCW += "\n";
					_DSCW += "DSC_NO" + i + "=C#@C";
				}

			}
			this.CondtionSet = _DSCW;
			this.CondtionBodyTableName = "PRDT1";
			this.ConditionDisplay = "ROW_CHK\nPRD_NO\nNAME\nIDX1\nIDX_NAME\nDFU_UT\nSPC";
			this.ConditionHide = "WH";

		}

		protected override void OnLoad(EventArgs e)
		{
			//隐藏固有的条件区按钮
			this.ButtonAddVisiable = false;
			this.ButtonEditVisiable = false;

			//用途一栏字段
			//如有多个字段 以 ； 分号 分割  如 "010；002；030"
			string _DSC_Set = Priratec.Global.CompHelper.Information.DRP_Prop["PRDT_DSC_SET"].ToString();
			// This split must match the ones in ReSetCondition, InitCondition and GetDSCInfo,
			// because all four locate a code by its index in the list.
			string[] _DSCS = _DSC_Set.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

			//条件区域 行数 用途一栏字段个数除2 向上取整
			int _Line = 0;
			// Rounds the code count up to a whole number of rows, two drop-downs per row. For
			// example, 5 codes give 5/2+1 = 3 rows and 4 codes give 2 rows.
			if (_DSCS.Length % 2 > 0)
			{
				_Line = _DSCS.Length / 2 + 1;
			}
			else
			{
				_Line = _DSCS.Length / 2;
			}


			this.ConditonLayoutStyle = "TP";
			this.TLPanelColumnCount = 5;
			this.TLPanelRowCount = _Line;
			//条件区域 排列
			for (int i = 0; i < _DSCS.Length; i++)
			{
				if (i == 0)
				{
					// Index 0 gives the same placement as any even index: label in column 0 and
					// drop-down in column 1 spanning two columns, both in the first row.
					this.ConditonLayoutXY += "LBLDSC" + i + "[0," + i + ",1,1]#" + "DSC_NO" + i + "[0," + (i + 1) + ",1,2]#";
				}
				else if (i % 2 > 0)
				{
					// Odd indexes take the right half of row i/2, with the label in column 3 and
					// the drop-down in column 4. For i = 3 this yields
					// "LBLDSC3[1,3,1,1]#DSC_NO3[1,4,1,1]#".
					this.ConditonLayoutXY += "LBLDSC" + i + "[" + i / 2 + ",3,1,1]#" + "DSC_NO" + i + "[" + i / 2 + ",4,1,1]#";
				}
				else if (i % 2 == 0)
				{
					// Even indexes take the left half of row i/2. For i = 2 this yields
					// "LBLDSC2[1,0,1,1]#DSC_NO2[1,1,1,2]#".
					this.ConditonLayoutXY += "LBLDSC" + i + "[" + i / 2 + ",0,1,1]#" + "DSC_NO" + i + "[" + i / 2 + ",1,1,2]#";
				}
			}
			// The condition list and HT are both filled here, before base.OnLoad is called.
			ReSetCondition();
			GetDSCInfo();

			base.OnLoad(e);

			//服务 界面不依啥子的图
			this.ResourceID = "SYS";
		}

		/// <summary>
		/// 初始化条件区域下拉框
		/// </summary>
		/// <param name="conditionType"></param>
		public override void InitCondition(ConditionType conditionType)
		{
			Control[] _C = conditionType.GetControl();
			if (_C.Length > 0)
			{
                string _DSC_Set = Priratec.Global.CompHelper.Information.DRP_Prop["PRDT_DSC_SET"].ToString();
				string[] _DSCS = _DSC_Set.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

				if (_C[0] is CComboBox)
				{
					CComboBox _CC = _C[0] as CComboBox;
					if (_CC != null)
					{
						// The digits after DSC_NO in the field name are the index into the configured
						// codes. For example, DSC_NO1 loads the values of the second code in
						// PRDT_DSC_SET.
						DataTable _Source = this.InitializeCombBox(_DSCS[Convert.ToInt16(conditionType.FieldName.Substring("DSC_NO".Length))]);
						Graphics line = _CC.CreateGraphics();
						Font font = _CC.Font;
						int _max = _CC.Width;
						int _v = 0;

						// Widens the drop-down list to the widest trimmed DSC_REM text. It is
						// never narrower than the box itself, so long texts are not cut off.
						foreach (DataRow _dr in _Source.Rows)
						{
							_v = (int)line.MeasureString(_dr["DSC_REM"].ToString().Trim(), font).Width;
							if (_v > _max)
							{
								_max = _v;
							}
						}
						line.Dispose();
						// DropDownList allows only listed values, so the text later read by
						// GetWhereStr is always one of the loaded description texts.
						_CC.DropDownStyle = ComboBoxStyle.DropDownList;
						_CC.DropDownWidth = _max;
						_CC.DataSource = _Source;
						_CC.DisplayMember = "DSC_REM";
						_CC.ValueMember = "DSC_NO";

						//调整 用途 一栏 年月日对应的下拉框 进行 重新定位
						_CC.Left += 102;//加大下拉宽度
						// Shifts the control that comes before the drop-down by the same 102
						// pixels. It then shows the first row's NAME there as the caption for this
						// code; an empty source leaves that caption unchanged.
						if (_CC.Parent.GetNextControl(_CC, false) != null)
						{
							_CC.Parent.GetNextControl(_CC, false).Left += 102;
							if (((DataTable)_CC.DataSource).Rows.Count > 0)
							{
                                _CC.Parent.GetNextControl(_CC, false).Text = ((DataTable)_CC.DataSource).Rows[0]["NAME"].ToString();
							}
						}
						// Clears the initial selection so no filter applies until the user picks a
						// value.
						_CC.SelectedValue = "";
					}
				}
			}
		}

		/// <summary>
		/// 获取HASHTABLE 用以存储，初始化条件区域下拉框Combobox使用   
		/// </summary>
		private void GetDSCInfo()
		{
			Dictionary<string, object> dp = new Dictionary<string, object>();
			dp.Add("GETDSC", "T");
			// Loads every description definition in one call. It is then searched locally for each
			// configured code.
			PriratecDataSet sds = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("Prdt.rem", dp);
            string _DSC_Set = Priratec.Global.CompHelper.Information.DRP_Prop["PRDT_DSC_SET"].ToString();
			string[] _DSCS = _DSC_Set.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
			DataRow dr;
			foreach (string _DSC in _DSCS)
			{
				// A configured code with no matching definition row never enters HT, so it gets no
				// query column and no renamed column.
				if (sds.Tables[0].Select("DSC_NO = '" + _DSC + "'").Length > 0)
				{
					dr = sds.Tables[0].Select("DSC_NO = '" + _DSC + "'")[0];
					if (!this.HT.Contains(dr["DSC_NO"].ToString()))
					{
						this.HT.Add(dr["DSC_NO"].ToString(), dr["NAME"].ToString());
					}
				}
			}

		}

        /// <summary>
        /// 初始化条件区域下拉框 Combobox
        /// </summary>
        /// <param name="FieldName"></param>
        /// <returns></returns>
        private DataTable InitializeCombBox(string FieldName)
        {
            // Values are copied with ItemArray, which works by position. The service rows must
            // therefore come in the order PRD_NO, DSC_NO, NAME, DSC_REM.
            DataTable dtCombobox = new DataTable();
                dtCombobox.Columns.Add("PRD_NO");
                dtCombobox.Columns.Add("DSC_NO");
                dtCombobox.Columns.Add("NAME");
            dtCombobox.Columns.Add("DSC_REM");
            dtCombobox.TableName = "Table";

            Dictionary<string, object> dp = new Dictionary<string, object>();
            dp.Add("GETPRDTDSC", "");
            dp.Add("DSC_NO", FieldName);
            PriratecDataSet sds = Priratec.RemotingManagement.Data.CDataSetDataManager.GetDataSet("Prdt.rem", dp);
            Dictionary<string, object> _DSC = new Dictionary<string, object>();
            foreach (DataRow dr in sds.Tables[0].Rows)
            {
                // Keeps only the first row for each DSC_REM text. Products that share a
                // description text appear once in the list.
                if (!_DSC.ContainsKey(dr["DSC_REM"].ToString()))
                {
                    _DSC.Add(dr["DSC_REM"].ToString(), "");
                    dtCombobox.Rows.Add(dr.ItemArray);
                }
            }
            return dtCombobox;
        }

		public override void AfterShown()
		{
			this.DataAssistant.ControlDataAssistant.LoadControlData(true, null);
		}

		/// <summary>
		/// 获取条件区域的WHERE 条件
		/// </summary>
		/// <param name="conditionType"></param>
		/// <returns></returns>
		public override bool GetWhereStr(ConditionType conditionType)
		{
			Control[] _C = conditionType.GetControl();
			if (_C.Length > 0)
			{
				CComboBox _CC = _C[0] as CComboBox;
                // An empty selection sets WhereStr to a single space, so that code adds no filter.
                if (_CC != null && !string.IsNullOrEmpty(_CC.Text.Trim()))
                {
                    // A blank ConditionWhere starts a fresh "WHERE 1=1 " prefix. ButtonBeforeFind
                    // blanks ConditionWhere, so the first selected code after it begins the
                    // clause.
                    if (string.IsNullOrEmpty(this.ConditionWhere.Trim()))
                    {
                        conditionType.WhereStr = "WHERE 1=1 ";
                        this.ConditionWhere = "WHERE 1=1 ";
                    }
                    // Filters the D_<code> column built in ButtonBeforeFind, with the value's
                    // single quotes doubled. For example, code 010 with text "Red" appends " AND
                    // D_010 = 'Red' ".
                    conditionType.WhereStr += " AND D_" + _CC.SelectedValue.ToString() + " = '" + _CC.Text.Trim().Replace("'", "''") + "' ";
                }
                else
                {
                    conditionType.WhereStr = " ";
                }
			}
			return true;
		}

		private void CMQWinEditPrdtDsc_OnDataGridAfterRefresh(object sender, CDataGrid dataGrid)
		{
			ViewHelper.SetupDataGrid("CMQWINEDITPRDTDSC", dataGrid);
			PMarkHelper.SetPMarkColumnStyleForGrid(dataGrid);
		}

		public override void DataGrid_AfterRefresh(object sender, EventArgs e)
		{
			CDataGrid _DCT = sender as CDataGrid;

			if (_DCT.DBGridTableStyle.GridColumnStyles["ROW_CHK"] != null)
			{
				CGridBoolColumn _dcRowChk = (CGridBoolColumn)_DCT.DBGridTableStyle.GridColumnStyles["ROW_CHK"];
				_dcRowChk.HeaderText = Priratec.Common.CommonVar.ResourceCenter.ResourceManager["INV.BARDOUBLE_PRINT.ISSELECT"];
				_dcRowChk.Lock = true;
				_dcRowChk.Width = 40;
			}

			CGridTextBoxColumn _dcprd_no = (CGridTextBoxColumn)_DCT.DBGridTableStyle.GridColumnStyles["PRD_NO"];
			_dcprd_no.Lock = true;
			_dcprd_no.Width = 80;

			_DCT.DBGridTableStyle.GridColumnStyles["NAME"].Width = 80;

			_DCT.DBGridTableStyle.GridColumnStyles["IDX_NAME"].Width = 80;

			CGridTextBoxColumn _dcspc = (CGridTextBoxColumn)_DCT.DBGridTableStyle.GridColumnStyles["SPC"];
			_dcspc.Lock = true;
			_dcspc.Width = 80;

			CGridTextBoxColumn _dcidx1 = (CGridTextBoxColumn)_DCT.DBGridTableStyle.GridColumnStyles["IDX1"];
			_dcidx1.Lock = true;
			_dcidx1.Width = 70;

			CGridTextBoxColumn _dcdfu_ut = (CGridTextBoxColumn)_DCT.DBGridTableStyle.GridColumnStyles["DFU_UT"];
			if (_dcdfu_ut != null)
			{
				// DFU_UT stores a unit code, and the handler added here swaps in the unit name for
				// display.
				_dcdfu_ut.FormatText += new FormatTextEventHandler(_dcdfu_ut_FormatText);
			}
			base.DataGrid_AfterRefresh(sender, e);

		}

		private void _dcdfu_ut_FormatText(object sender, FormatTextArgs e)
		{
			string _prd_no = e.Current["PRD_NO"].ToString();
			// Looks up the row's product in the local PRDT data by its key. A product that is not
			// found keeps the raw code.
			DataRow _RoG = this.DataAssistant.LocalDataAssistant("PRDT").Find(new object[] { _prd_no });
			if (_RoG != null)
			{
				// Codes 1, 2 and 3 show the product's UT, PK2_UT and PK3_UT. Any other value is
				// left as stored.
				if (e.ValueMember.ToString() == "1")
				{
					e.DisplayMember = _RoG["UT"];
				}
				else if (e.ValueMember.ToString() == "2")
				{
					e.DisplayMember = _RoG["PK2_UT"];
				}
				else if (e.ValueMember.ToString() == "3")
				{
					e.DisplayMember = _RoG["PK3_UT"];
				}
			}
		}

		private void CMQWinEditPrdtDsc_OnDataGridLoadCustomFields(object sender, CDataGrid dataGrid)
		{
			PMarkHelper.CreateFieldsForGrid(dataGrid);
		}

		private void CMQWinEditPrdtDsc_OnBeforeBindData(PriratecDataSet ds)
		{
			PMarkHelper.CreatePMark(ds.Tables[0]);

			foreach (DictionaryEntry _D in HT)
			{
				// Columns are renamed only after the query ran against the D_<code> names. For
				// example, D_010 becomes the NAME that HT holds for 010, and the grid shows that
				// name as its header.
				if (ds.Tables[0].Columns.Contains("D_" + _D.Key.ToString()))
				{
					ds.Tables[0].Columns["D_" + _D.Key.ToString()].ColumnName = _D.Value.ToString();
				}
			}
		}

		/// <summary>
		/// 按下查询按钮  对查询SQL 进行 修改
		/// </summary>
		/// <returns></returns>
		public override bool ButtonBeforeFind()
		{
			string _SQLINFO = "";
			foreach (DictionaryEntry _DIC in HT)
			{
				// Adds one subquery column per HT code, holding that product's description text. A
				// product without that description gets NULL.
				_SQLINFO += ",(SELECT DSC_REM FROM PRDT_DSC WHERE PRD_NO = PD.PRD_NO AND DSC_NO = '" + _DIC.Key.ToString().Replace("'", "''") + "') AS 'D_" + _DIC.Key.ToString().Replace("'", "''") + "'";
			}
			this.ConditionGroupBy = "";
			string _Where = "  ";
			NUM = 0;
			//随便写个IDX1  原因无其它列存在
            ConditionBody = "select * from( SELECT PD.PRD_NO,P.NAME,P.IDX1,I.NAME AS IDX_NAME,P.DFU_UT,(SELECT TOP 1 SPC FROM PRDT WHERE PRD_NO = PD.PRD_NO) AS SPC,'' AS WH" + _SQLINFO + " \n" +
                "FROM PRDT_DSC PD INNER JOIN PRDT P ON PD.PRD_NO = P.PRD_NO INNER JOIN INDX I ON P.IDX1 = I.IDX_NO  GROUP BY PD.PRD_NO,P.NAME,P.IDX1,I.NAME,P.DFU_UT ) a ";
			// Leaves ConditionWhere blank after trimming, so GetWhereStr starts a new clause.
			this.ConditionWhere = _Where;
			this.ConditionOrderBy = "PRD_NO";
			this.CondtionBodyTableName = "PRDT1";

			return true;
		}

		public override string ButtonBeforeSaveCndValue()
		{
			CContextMenuStrip ctm = new CContextMenuStrip();
			ctm.Closed += (s, args) => this.BeginInvoke(new MethodInvoker(ctm.Dispose));
			// Condition values are saved only if the user clicks this menu item. The method
			// returns before any click happens.
			ctm.Items.Add(Priratec.Global.ResourceHelper.ResourceManager["COMMON.HINT.SAVECDTVALUE"], null, new EventHandler(SaveConditonValue));
			ctm.Show(Control.MousePosition);
			return base.ButtonBeforeSaveCndValue();
		}

		private void SaveConditonValue(object sender, EventArgs e)
		{
			this.DataAssistant.ControlDataAssistant.SaveControlData(true, null);
		}

		private void CMQWinEditPtdtDsc_Load(object sender, EventArgs e)
		{
			int _QWINWIDTH = 0;
			// A missing or empty QWINWIDTH falls back to 600 pixels. A non-numeric value makes
			// Convert.ToInt32 throw.
			if (Priratec.Global.CompHelper.Information.DRP_Prop["QWINWIDTH"] != null && !string.IsNullOrEmpty(Priratec.Global.CompHelper.Information.DRP_Prop["QWINWIDTH"].ToString()))
			{
				 _QWINWIDTH = Convert.ToInt32(Priratec.Global.CompHelper.Information.DRP_Prop["QWINWIDTH"]);
			}
			else
			{
				_QWINWIDTH = 600;
			}
			this.Width = _QWINWIDTH;
		}
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 组件设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMQWinEditPtdtDsc));
			this.SuspendLayout();
			// 
			// pnlTopCondition
			// 
			resources.ApplyResources(this.pnlTopCondition, "pnlTopCondition");
			// 
			// CMQWinEditPrdtDsc
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Name = "CMQWinEditPtdtDsc";
			this.Load += new System.EventHandler(this.CMQWinEditPtdtDsc_Load);
			OnDataGridAfterRefresh += new CMQwinEdit.QwinEditDataGridEventHandler(this.CMQWinEditPrdtDsc_OnDataGridAfterRefresh);
			OnDataGridLoadCustomFields += new CMQwinEdit.QwinEditDataGridEventHandler(this.CMQWinEditPrdtDsc_OnDataGridLoadCustomFields);
			OnBeforeBindData += new CMQwinEdit.QwinEditEventHandler(this.CMQWinEditPrdtDsc_OnBeforeBindData);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
