/*
 * Applies shared setup to a WinForms form, dialog or user control. It scales the global column
 * widths once, walks the control tree to wire text boxes, lookup boxes, grids, date pickers, tree
 * view buttons, combo boxes and check boxes, applies a stored data view, and hooks the key
 * control's add, load and save commands. A constructor captures the parent, program code, rights,
 * key control and property helper, and Initialize must then be called to do the work. Grid sort
 * orders are saved in a dictionary when a record is added and restored after load or save. Tree
 * view layout is read from and written to the property helper, while other settings come from
 * CompHelper.Information.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using static Priratec.Common.CommonVar.Rights;
using Priratec.Design;
using Priratec.Global;
using static Priratec.Global.CompHelper;
using Priratec.Interface;
using Priratec.Windows.Forms.Helpers;
using Priratec.Windows.Forms.Interface;
using System;

namespace Priratec.Windows.Forms
{
	/// <summary>
	/// <b>FormSetup</b> 的摘要描述。
	/// </summary>
	public sealed class FormSetup
	{
		private static CompInfo CompInfo { get { return CompHelper.Information; } }

		/// <summary>
		/// Root control passed to the constructor; LookupControls starts from it, and its
		/// BindingContext resolves grid currency managers.
		/// </summary>
		private Control _parent;
		/// <summary>
		/// Key control that drives record commands; null for forms and dialogs, which makes
		/// LookupControls apply SetRights to each grid.
		/// </summary>
		private IKey _keyCtrl;
		/// <summary>
		/// True only when built from a CUserControl; it makes Initialize always scale widths and
		/// lets CDataGrid_EnableRow cast _parent to CUserControl.
		/// </summary>
		private bool _isUserControl;
		private PriratecDataSet _dsResource;
		private string _pgm = string.Empty;
		/// <summary>
		/// When not empty, replaces _pgm as the program code in OnImplementView; only the CMForm
		/// constructor sets it.
		/// </summary>
		private string _viewPGM = string.Empty;
		private AdvanceRights _formRights = default(AdvanceRights);
		private string _bilID = string.Empty;
		/// <summary>
		/// 權限
		/// </summary>
		public AdvanceRights FormRights
		{
			get { return _formRights; }
			set { _formRights = value; }
		}
		
		#region 屬性程式單一
		/// <summary>
		/// Stores per-program properties such as tree view state and width; it may stay null, and
		/// each direct read or write of it is guarded.
		/// </summary>
		private CPropertyDataHelper _propertyDataHelper;
		/// <summary>
		/// Grids with a non-empty DataMember found by LookupControls, held once each; the sort save
		/// and restore handlers loop over this list.
		/// </summary>
		private List<CDataGrid> _lstBingDataGrid = new List<CDataGrid>();
		/// <summary>
		/// Tree view buttons found by LookupControls; userControl_Load restores their layout, so
		/// Initialize must run before the control's Load event or this list is empty then.
		/// </summary>
		private List<CTreeViewButton> _lstTreeViewButton = new List<CTreeViewButton>();
		#endregion

		/// <summary>
		/// 預設一個FormSetup建構子
		/// </summary>
		/// <param name="userControl">需要初始化格式之UserDataForm</param>
		public FormSetup(CUserControl userControl)
		{
			// The key control's type picks the property helper: a CBaseKEY or CReportKEY supplies
			// its own, and its rights replace the control's; with no key the control's helper is
			// used; any other IKey leaves the helper null.
			_bilID = (userControl).BilID;
			_parent = userControl;
			_pgm = userControl.PGM;
			_formRights = userControl.FormRights;

			//兩種KeyComponent
			_keyCtrl = userControl.KeyControl;
			if (_keyCtrl is CBaseKEY)
			{
				//整單
				CBaseKEY chbkey = (CBaseKEY)_keyCtrl;
				_propertyDataHelper = chbkey.PropertyDataHelper;
				
				_keyCtrl = chbkey;
				_formRights = chbkey.FormRights;

				//查詢視窗預設每頁大小
				if (_keyCtrl is CHBKEY)
				{
					int qwinRowsPerPage = GetQWinRowsPerPage();
					if (qwinRowsPerPage > 0)
					{
						((CHBKEY)_keyCtrl).RowsPerPage = qwinRowsPerPage;				
					}

					//查詢窗口有blank體驗,一般單別沒有這個配件,預設為不動作.
					DataRow dr = chbkey.InitDataSet.Tables["PSWD_PROP"].Rows.Find(new object[] { CompHelper.Information.CompanyInfo.COMPNO, LoginUserHelper.USERID, "", "AUTOCOMPLETE_TYPE" });
					if (dr != null)
					{
						if (dr["FLD_VALUE"].ToString() == "3")
						{							
							((CHBKEY)_keyCtrl).fBlankSearchType = EBlankSearchType.Start;
						}
						else if(dr["FLD_VALUE"].ToString() == "2")
						{							
							((CHBKEY)_keyCtrl).fBlankSearchType = EBlankSearchType.Query;
						}
					}
				}
			}
			else if (_keyCtrl is CReportKEY)
			{
				//單一報表功能
				CReportKEY creportkey = (CReportKEY)_keyCtrl;
				_propertyDataHelper = creportkey.PropertyDataHelper;

				_keyCtrl = creportkey;
				_formRights = creportkey.FormRights;
			}
			else if (_keyCtrl == null)
			{
				_propertyDataHelper = userControl.PropertyDataHelper;
			}

			// Removing first keeps this instance subscribed to Load only once.
			userControl.Load -= userControl_Load;
			userControl.Load += userControl_Load;

			this._isUserControl = true;
		}

		/// <summary>
		/// 預設一個FormSetup建構子
		/// </summary>
		/// <param name="form">需要初始化格式之Form</param>
		public FormSetup(CMForm form)
		{
			// Forms set no key control, so every grid gets SetRights in LookupControls.
			// _isUserControl stays false, so widths are scaled only if CKeyHelper finds a key on
			// the form, and no Load handler is attached.
			_parent = form;
			_pgm = form.PGM;
			_viewPGM = form.ViewPGM;
			_formRights = form.FormRights;
			this._propertyDataHelper = form.PropertyDataHelper;
			_keyCtrl = null;
		}

		/// <summary>
		/// 預設一個FormSetup建構子
		/// </summary>
		/// <param name="dialogform">需要初始化格式之Form</param>
		public FormSetup(CMDialogForm dialogform)
		{
			// Works like the form constructor but sets no view program code, so OnImplementView
			// falls back to _pgm.
			_parent = dialogform;
			_pgm = dialogform.PGM;
			_formRights = dialogform.FormRights;
			this._propertyDataHelper = dialogform.PropertyDataHelper;
			_keyCtrl = null;
		}

		/// <summary>
		/// Key中的Page
		/// </summary>
		/// <param name="pgm">程式代號</param>
		/// <param name="parent">控制項</param>		
		/// <param name="keyCtrl">IKey</param>		
		/// <param name="formRights">權限</param>
		public FormSetup(string pgm, Control parent, IKey keyCtrl, AdvanceRights formRights)
		{
			// Used for a page inside a key control. Neither _isUserControl nor the Load handler is
			// set, so tree view layout is not restored for this instance, and a CBaseKEY here does
			// not replace the rights passed in.
			_parent = parent;

			_parent = parent;
			_pgm = pgm;
			_keyCtrl = keyCtrl;
			_formRights = formRights;

			if (_keyCtrl is CBaseKEY)
			{
				CBaseKEY chbkey = (CBaseKEY)_keyCtrl;
				_propertyDataHelper = chbkey.PropertyDataHelper;

				if (_keyCtrl is CHBKEY)
				{
					int qwinRowsPerPage = GetQWinRowsPerPage();
					if (qwinRowsPerPage > 0)
					
					{
						((CHBKEY)_keyCtrl).RowsPerPage = qwinRowsPerPage;				
					}
				}
			}
			else if (_keyCtrl is CReportKEY)
			{
				//單一報表功能
				CReportKEY creportkey = (CReportKEY)_keyCtrl;
				_propertyDataHelper = creportkey.PropertyDataHelper;
			}
		}

		/// <summary>
		/// 初始化相關格式設定
		/// </summary>
		public void Initialize()
		{
			// Widths are scaled before controls and grids are wired, so columns formatted
			// afterwards read the scaled values; the static cache in SetColumnWidthInfo stops
			// repeat calls from scaling twice.
			if(this._isUserControl)
			{
				//初始化長度資訊
				SetColumnWidthInfo();
			}
			else
			{
				if(this._parent is CMForm ||this._parent is CMDialogForm)
				{
					if(CKeyHelper.IsExistKey(_parent) != null)
					{
						//初始化長度資訊
						SetColumnWidthInfo();
					}
				}
			}
			//初始化控制項的顯示及事件
			this.LookupControls(_parent);
			//執行整單檢視
			this.OnImplementView();

			// Each handler is removed before it is added, so calling Initialize again does not
			// attach it twice. A CHBKEY saves sorts on add and restores them after load and after
			// save.
			if (_keyCtrl is CHBKEY)
			{
				CHBKEY _key = _keyCtrl as CHBKEY;

				_key.CmdAdd -= _chbKey_CmdAdd;
				_key.CmdAdd += _chbKey_CmdAdd;

				_key.CmdAfterSave -= _chbKey_CmdAfterSave;
				_key.CmdAfterSave += _chbKey_CmdAfterSave;

				_key.CmdFind -= _chbKey_CmdFind;
				_key.CmdFind += _chbKey_CmdFind;

				_key.CmdAfterLoad -= _chbKey_CmdAfterLoad;
				_key.CmdAfterLoad += _chbKey_CmdAfterLoad;
			}

			// A CDBKEY saves and clears sorts only for grids bound to its own DataMember, and its
			// after-save handler is empty.
			if (_keyCtrl is CDBKEY)
			{
				CDBKEY _key = _keyCtrl as CDBKEY;

				_key.CmdBeforeAdd -= _cdbKey_CmdBeforeAdd;
				_key.CmdBeforeAdd += _cdbKey_CmdBeforeAdd;

				_key.CmdAfterSave -= _cdbKey_CmdAfterSave;
				_key.CmdAfterSave += _cdbKey_CmdAfterSave;

				//取得每頁顯示筆數
				object printcnt = Priratec.Global.CompHelper.Information.DRP_Prop["BW_ROWS_PER_PAGE"];
				// TryParse overwrites cnt, so 20 is never used; RowsPerPage changes only when
				// BW_ROWS_PER_PAGE parses as a whole number, for example "50" gives 50, and
				// otherwise the key keeps its own value.
				long cnt = 20;
				if (printcnt != null && printcnt != System.DBNull.Value && Int64.TryParse(printcnt.ToString(), out cnt))
				{
					cnt = System.Convert.ToInt64(printcnt.ToString());
					_key.RowsPerPage = cnt;
				}
			}
			// Resource setup runs last, after every control has been wired.
			CResourceDataHelper resourceHelper = new CResourceDataHelper(this._parent);
			resourceHelper.Initialize();
		}

		/// <summary>
		/// Adds 10 pixels at the extra large theme, 5 at large and nothing otherwise. The margin
		/// goes to the first top-docked panel found walking up from the field container and, when a
		/// body table name exists, to a bottom-docked panel among the control's children or
		/// grandchildren.
		/// </summary>
		private void Resize4UserControl(UserControl userControl)
		{
			int marginIncrement = 0;
			if (AppTheme.IsExtraLarge)
			{
				marginIncrement = 10;
			}
			else if (AppTheme.IsLarge)
			{
				marginIncrement = 5;
			}

			if (marginIncrement > 0 && userControl is IDefineField)
			{
				Panel headerPanel = null;
				Panel tailPanel = null;

				IDefineField field = userControl as IDefineField;
				Control parent = field.GetFieldContainer();
				// The walk stops at the user control itself, so the user control is never taken as
				// the header panel.
				while (parent != null && parent != userControl)
				{
					if (parent.Dock == DockStyle.Top)
					{
						headerPanel = parent as Panel;
						break;
					}
					else
					{
						parent = parent.Parent;
					}
				}
				if (!string.IsNullOrEmpty(field.GetBodyTableName()))
				{
					// The inner break ends only the grandchild loop; the outer loop continues, and
					// a later bottom-docked panel can replace the one found.
					foreach (Control control in userControl.Controls)
					{
						if (control is Panel && ((Panel)control).Dock == DockStyle.Bottom)
						{
							tailPanel = control as Panel;
							break;
						}
						else
						{
							foreach (Control control1 in control.Controls)
							{
								if (control1 is Panel && ((Panel)control1).Dock == DockStyle.Bottom)
								{
									tailPanel = control1 as Panel;
									break;
								}
							}
						}
					}
				}

				if (headerPanel != null)
				{
					headerPanel.Height += marginIncrement;
				}

				if (tailPanel != null)
				{
					tailPanel.Height += marginIncrement;
				}
			}
		}
		/// <summary>
		/// Runs on the control's Load event and applies saved tree view layout; a button is left
		/// untouched when the property helper is null.
		/// </summary>
		private void userControl_Load(object sender, EventArgs e)
		{
			foreach (CTreeViewButton treeViewButton in _lstTreeViewButton)
			{
				if (_propertyDataHelper != null)
				{
					string treeViewState = Convert.ToString(_propertyDataHelper.GetPropertyData("TV_STATE"));
					if (!string.IsNullOrEmpty(treeViewState))
					{
						// TV_STATE holds the integer written by treeViewButton_TreeViewButton and
						// is cast back to the enum; a missing value collapses all nodes.
						treeViewButton.ExpandTreeView((ETreeViewExpandState)Convert.ToInt32(treeViewState));
					}
					else
					{
						treeViewButton.ExpandTreeView(ETreeViewExpandState.CollapseAll);
					}

					string width = Convert.ToString(_propertyDataHelper.GetPropertyData("TV_WIDTH"));
					if (!string.IsNullOrEmpty(width))
					{
						// The width goes to the container when one exists, the same place the
						// toggle handler reads it from.
						if (treeViewButton.TreeViewContainer != null)
						{
							treeViewButton.TreeViewContainer.Width = Convert.ToInt32(width);
						}
						else
						{
							treeViewButton.Width = Convert.ToInt32(width);
						}
					}

					treeViewButton.TreeViewButton -= treeViewButton_TreeViewButton;
					treeViewButton.TreeViewButton += treeViewButton_TreeViewButton;

					// The first node is reselected only when its Tag is non-blank; clearing
					// SelectedNode first makes the assignment a change even if that node was
					// already selected.
					if (treeViewButton.TreeView.Nodes.Count > 0 && Convert.ToString(treeViewButton.TreeView.Nodes[0].Tag).Trim() != "")
					{
						treeViewButton.TreeView.SelectedNode = null;
						treeViewButton.TreeView.SelectedNode = treeViewButton.TreeView.Nodes[0];
					}
				}
			}
		}

		private void _cdbKey_CmdAfterSave(object sender, CKeyEventArgs e)
		{
			
		}

		/// <summary>
		/// Sort strings saved per grid Name on add, in SortFields form with |D and |A markers;
		/// grids sharing a Name share one entry. Entries stay after a restore, so each later load
		/// or save reapplies them until the next add overwrites them.
		/// </summary>
		private Dictionary<string, string> _dictDataGridSort = new Dictionary<string, string>();

		/// <summary>
		/// Clears the dictionary first, so only grids on this key's DataMember are restored later.
		/// Both the grid's SortFields and the bound DataView's Sort are emptied, leaving the view
		/// unsorted while the record is added.
		/// </summary>
		private void _cdbKey_CmdBeforeAdd(object sender, EventArgs e)
		{
			_dictDataGridSort.Clear();
			foreach (CDataGrid dataGrid in _lstBingDataGrid)
			{
				if (dataGrid.DataMember == ((sender as CDBKEY).DataMember))
				{
					_dictDataGridSort[dataGrid.Name] = dataGrid.SortFields;
					dataGrid.SortFields = "";

					if(dataGrid.DataSource != null &&!string.IsNullOrEmpty(dataGrid.DataMember))
					{
						// The currency manager for the grid's source and member exposes the
						// DataView whose Sort orders the rows; the cast assumes the list is a
						// DataView.
						CurrencyManager cm = (CurrencyManager)_parent.BindingContext[dataGrid.DataSource, dataGrid.DataMember];
						DataView dataView = (DataView)cm.List;
						dataView.Sort = "";
					}
				}
			}
		}

		/// <summary>
		/// 查詢
		/// </summary>
		/// <param name="sender">引發事件的控制項</param>
		/// <param name="e">參數</param>
		private void _chbKey_CmdFind(object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// Restores each saved sort, turning markers into DataView syntax, e.g. "BIL_NO|D" becomes
		/// "BIL_NO Desc". Any exception is swallowed and ends the loop, so grids after the failing
		/// one keep no sort.
		/// </summary>
		private void _chbKey_CmdAfterLoad(object sender, CKeyEventArgs e)
		{
			try
			{
				foreach (CDataGrid dataGrid in _lstBingDataGrid)
				{
					if (_dictDataGridSort.ContainsKey(dataGrid.Name))
					{
						dataGrid.SortFields = _dictDataGridSort[dataGrid.Name];

						if (dataGrid.DataSource != null && !string.IsNullOrEmpty(dataGrid.DataMember))
						{
							CurrencyManager cm = (CurrencyManager)_parent.BindingContext[dataGrid.DataSource, dataGrid.DataMember];
							DataView dataView = (DataView)cm.List;
							dataView.Sort = _dictDataGridSort[dataGrid.Name].Replace("|D"," Desc").Replace("|A"," Asc");
						}
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// Performs the same restore as after a load, run after a save.
		/// </summary>
		private void _chbKey_CmdAfterSave(object sender, CKeyEventArgs e)
		{
			try
			{
				foreach (CDataGrid dataGrid in _lstBingDataGrid)
				{
					if (_dictDataGridSort.ContainsKey(dataGrid.Name))
					{
						dataGrid.SortFields = _dictDataGridSort[dataGrid.Name];

						if (dataGrid.DataSource != null && !string.IsNullOrEmpty(dataGrid.DataMember))
						{
							CurrencyManager cm = (CurrencyManager)_parent.BindingContext[dataGrid.DataSource, dataGrid.DataMember];
							DataView dataView = (DataView)cm.List;
							dataView.Sort = _dictDataGridSort[dataGrid.Name].Replace("|D", " Desc").Replace("|A", " Asc");

						}
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// Saves and clears every bound grid regardless of DataMember, and overwrites existing
		/// entries by grid Name without clearing the dictionary.
		/// </summary>
		private void _chbKey_CmdAdd(object sender, EventArgs e)
		{
			foreach (CDataGrid dataGrid in _lstBingDataGrid)
			{
				_dictDataGridSort[dataGrid.Name] = dataGrid.SortFields;
				dataGrid.SortFields = "";

				if (dataGrid.DataSource != null && !string.IsNullOrEmpty(dataGrid.DataMember))
				{
					CurrencyManager cm = (CurrencyManager)_parent.BindingContext[dataGrid.DataSource, dataGrid.DataMember];
					DataView dataView = (DataView)cm.List;
					dataView.Sort = "";
				}
			}
		}

		/// <summary>
		/// 實作資料檢視
		/// </summary>
		private void OnImplementView()
		{
			// Only parents implementing IDesDesign get a view, applied to the container
			// GetContainer returns; the view program code wins over the program code when set.
			if (_parent is IDesDesign)
			{
				Control formContainer = ((IDesDesign)_parent).GetContainer();

				if (!string.IsNullOrEmpty(_viewPGM))
				{
					ViewHelper.ImplementView(_viewPGM, formContainer, _keyCtrl);
				}
				else
				{
					ViewHelper.ImplementView(_pgm, formContainer, _keyCtrl);
				}
			}
		}

		/// <summary>
		/// SetRights 權限設定
		/// </summary>
		public void SetRights(CDataGrid grid)
		{
			// A parent type named INVBarCodeBatTrace1 is skipped entirely, so its grids keep their
			// own FormRights. Query rights other than All enable the parent, and All disables it.
			if (_parent.GetType().Name != "INVBarCodeBatTrace1")
			{
				if (_formRights.Query != RangeRightsType.All)
				{
					_parent.Enabled = true;
				}
				else
				{
					// CMQwinEdit subclasses and the two named types have only their leaf controls
					// disabled through SetEnable instead of the whole parent.
					if (_parent.GetType().BaseType == typeof(CMQwinEdit) ||
						_parent.GetType().Name == "MTNPJGetSQ" ||
						_parent.GetType().Name == "MONAAOther")
					{
						SetEnable(_parent, false);
					}
					else
					{
						_parent.Enabled = false;
					}
				}

				grid.FormRights = _formRights;
			}
		}


		/// <summary>
		/// Recurses into any control that has children and sets Enabled only on leaves, so
		/// container controls keep their own Enabled value.
		/// </summary>
		private void SetEnable(Control parent, bool enable)
		{
			foreach (Control ctrl in parent.Controls)
			{
				if (ctrl.Controls.Count > 0)
				{
					SetEnable(ctrl, enable);
				}
				else
				{
					ctrl.Enabled = enable;
				}
			}
		}

		#region 顯示長度設定
		/// <summary>
		/// Static, so it is shared by every FormSetup. It holds the widths last written back,
		/// letting SetColumnWidthInfo tell scaled widths from newly loaded ones. It starts null, so
		/// the first call always scales.
		/// </summary>
		private static ColumnWidthInfo? _scaledColumnWidthInfo;

		/// <summary>
		/// 顯示長度設定
		/// </summary>
		private void SetColumnWidthInfo()
		{
			//已放大且未經 Import 重置者不再放大
			if (_scaledColumnWidthInfo.Equals(CompHelper.Information.ColumnWidthInfo))
			{
				// If the global value still equals the last scaled result, scaling again would
				// multiply the widths twice, so the method returns; a new value stored in
				// CompHelper.Information differs and is scaled.
				return;
			}

			// Character counts become pixels: rate is 6.86 per character, or 8.232 when the DPI
			// scale is 120 or more, and remRate doubles it for long text. DATE, for example, is 12
			// × 6.86 = 82.32, stored as 82, or 98.784, stored as 99, at high DPI.
			float aveCharWidth = 6.86f;
			float scale = 1.0f;
			
			//文字高度放大
			if (ScareDpiHelp.ScaleDipPro >= 120)
			{
				scale = 1.2f;
			}

			float rate =  aveCharWidth * scale;
			float remRate = rate * 2;
			// ColumnWidthInfo is a value type, as the nullable field shows, so this local is a
			// copy and takes effect only when written back at the end.
			ColumnWidthInfo columnWidthInfo = CompHelper.Information.ColumnWidthInfo;

			// A BILN_SEL_MODE of "10" sets bill numbers to 12 characters and any other non-empty
			// value to 23, while empty keeps the stored count; at normal DPI these become 82 and
			// 158 pixels.
			object printcnt = Priratec.Global.CompHelper.Information.DRP_Prop["BILN_SEL_MODE"];
			if (!string.IsNullOrEmpty(printcnt.ToString()))
			{
				if (printcnt.ToString().TrimEnd() == "10")
				{
					columnWidthInfo.COMMON.BIL_NO = 12;
				}
				else
				{
					columnWidthInfo.COMMON.BIL_NO = 23;
				}
			}
				
			// DATE and DATETIME come from fixed counts of 12 and 20 characters; every other width
			// multiplies its stored count, so the stored values must still be in characters when
			// this runs.
			columnWidthInfo.COMMON.DATE = Convert.ToInt32(12 * rate);
			columnWidthInfo.COMMON.DATETIME = Convert.ToInt32(20 * rate);
			columnWidthInfo.COMMON.BIL_NO = Convert.ToInt32(columnWidthInfo.COMMON.BIL_NO * rate);
			columnWidthInfo.COMMON.AMT = Convert.ToInt32(columnWidthInfo.COMMON.AMT * rate);
			columnWidthInfo.COMMON.AMT_LONG = Convert.ToInt32(columnWidthInfo.COMMON.AMT_LONG * rate);
			columnWidthInfo.COMMON.AMTN = Convert.ToInt32(columnWidthInfo.COMMON.AMTN * rate);
			columnWidthInfo.COMMON.AMTN_LONG = Convert.ToInt32(columnWidthInfo.COMMON.AMTN_LONG * rate);
			columnWidthInfo.COMMON.QTY = Convert.ToInt32(columnWidthInfo.COMMON.QTY * rate);
			columnWidthInfo.COMMON.TAX = Convert.ToInt32(columnWidthInfo.COMMON.TAX * rate);
			columnWidthInfo.COMMON.TAX_RTO = Convert.ToInt32(columnWidthInfo.COMMON.TAX_RTO * rate);
			columnWidthInfo.COMMON.UP = Convert.ToInt32(columnWidthInfo.COMMON.UP * rate);
			columnWidthInfo.COMMON.DIS_CNT = Convert.ToInt32(columnWidthInfo.COMMON.DIS_CNT * rate);
			columnWidthInfo.COMMON.EXC_RTO = Convert.ToInt32(columnWidthInfo.COMMON.EXC_RTO * rate);

			// This field and the others below that use remRate get double width; a count of 10,
			// for example, becomes 10 × 13.72 = 137.2, stored as 137.
			columnWidthInfo.COMMON.REM = Convert.ToInt32(columnWidthInfo.COMMON.REM * remRate);
			columnWidthInfo.COMMON.Normal = Convert.ToInt32(columnWidthInfo.COMMON.Normal * rate);
			columnWidthInfo.COMMON.Long = Convert.ToInt32(columnWidthInfo.COMMON.Long * rate);

			columnWidthInfo.ACCN.ACC_NO = Convert.ToInt32(columnWidthInfo.ACCN.ACC_NO * remRate);
			columnWidthInfo.ACCN.NAME = Convert.ToInt32(columnWidthInfo.ACCN.NAME * remRate);

			columnWidthInfo.AREA.ARE_NO = Convert.ToInt32(columnWidthInfo.AREA.ARE_NO * rate);
			columnWidthInfo.AREA.NAME = Convert.ToInt32(columnWidthInfo.AREA.NAME * rate);		

			columnWidthInfo.BACC.BACC_NO = Convert.ToInt32(columnWidthInfo.BACC.BACC_NO * remRate);
			columnWidthInfo.BACC.NAME = Convert.ToInt32(columnWidthInfo.BACC.NAME * remRate);	

			columnWidthInfo.BAT_NO.BAT_NO = Convert.ToInt32(columnWidthInfo.BAT_NO.BAT_NO * remRate);
			columnWidthInfo.BAT_NO.NAME = Convert.ToInt32(columnWidthInfo.BAT_NO.NAME * remRate);			
		
			columnWidthInfo.BIL_SPC.SPC_NO = Convert.ToInt32(columnWidthInfo.BIL_SPC.SPC_NO * rate);
			columnWidthInfo.BIL_SPC.NAME = Convert.ToInt32(columnWidthInfo.BIL_SPC.NAME * rate);	

			columnWidthInfo.CUR_ID.CUR_ID = Convert.ToInt32(columnWidthInfo.CUR_ID.CUR_ID * rate);
			columnWidthInfo.CUR_ID.NAME = Convert.ToInt32(columnWidthInfo.CUR_ID.NAME * rate);

			columnWidthInfo.CUST.CUS_NO = Convert.ToInt32(columnWidthInfo.CUST.CUS_NO * remRate);
			columnWidthInfo.CUST.NAME = Convert.ToInt32(columnWidthInfo.CUST.NAME * remRate);
			columnWidthInfo.CUST.SNM = Convert.ToInt32(columnWidthInfo.CUST.SNM * rate);

			columnWidthInfo.DEPT.DEP_NO = Convert.ToInt32(columnWidthInfo.DEPT.DEP_NO * rate);
			columnWidthInfo.DEPT.NAME = Convert.ToInt32(columnWidthInfo.DEPT.NAME * remRate);

			columnWidthInfo.INDX.IDX_NO = Convert.ToInt32(columnWidthInfo.INDX.IDX_NO * rate);
			columnWidthInfo.INDX.NAME = Convert.ToInt32(columnWidthInfo.INDX.NAME * rate);

			columnWidthInfo.INV_NO.INV_NO = Convert.ToInt32(columnWidthInfo.INV_NO.INV_NO * rate);

			columnWidthInfo.PRDT.PRD_NO = Convert.ToInt32(columnWidthInfo.PRDT.PRD_NO * remRate);
			columnWidthInfo.PRDT.NAME = Convert.ToInt32(columnWidthInfo.PRDT.NAME * remRate);
			columnWidthInfo.PRDT.NAME_ENG = Convert.ToInt32(columnWidthInfo.PRDT.NAME_ENG * remRate);
			columnWidthInfo.PRDT.SNM = Convert.ToInt32(columnWidthInfo.PRDT.SNM * rate);
			columnWidthInfo.PRDT.SPC = Convert.ToInt32(columnWidthInfo.PRDT.SPC * remRate);

			columnWidthInfo.PSWD.USR = Convert.ToInt32(columnWidthInfo.PSWD.USR * rate);
			columnWidthInfo.PSWD.NAME = Convert.ToInt32(columnWidthInfo.PSWD.NAME * rate);

			columnWidthInfo.SALM.SAL_NO = Convert.ToInt32(columnWidthInfo.SALM.SAL_NO * rate);
			columnWidthInfo.SALM.NAME = Convert.ToInt32(columnWidthInfo.SALM.NAME * rate);

			columnWidthInfo.WH.WH_NO = Convert.ToInt32(columnWidthInfo.WH.WH_NO * rate);
			columnWidthInfo.WH.NAME = Convert.ToInt32(columnWidthInfo.WH.NAME * rate);

			// Writing back and caching the same value makes the next call return early.
			Priratec.Global.CompHelper.Information.ColumnWidthInfo = columnWidthInfo;
			_scaledColumnWidthInfo = columnWidthInfo;
		}
		#endregion

		/// <summary>
		/// 容器
		/// </summary>
		/// <param name="parent">容器</param>
		private void LookupControls(Control parent)
		{
			// Matches exact runtime types, so subclasses of these controls fall through to the
			// last branch and are only searched for children. Matched controls and labels are not
			// searched; any other control with children is.
			foreach (Control c in parent.Controls)
			{
				Type type = c.GetType();
				if (type == typeof(CTextBox))
				{
					CTextBox textBox = (CTextBox)c;

                    textBox.KeyDown -= CTextBox_CtrlAltKeyDown;
                    textBox.KeyDown += CTextBox_CtrlAltKeyDown;

					textBox.Leave -= CTextBox_Leave;
					textBox.Leave += CTextBox_Leave;
				}
				else if (type == typeof(CTextBox4Button))
				{
					CTextBox4Button textBox4Btn = (CTextBox4Button)c;
					// Key and leave handlers are attached to the inner text box, not to the
					// composite control.
					textBox4Btn.TextBox.KeyDown -= CTextBox_CtrlAltKeyDown;
					textBox4Btn.TextBox.KeyDown += CTextBox_CtrlAltKeyDown;
					textBox4Btn.TextBox.Leave -= CTextBox_Leave;
					textBox4Btn.TextBox.Leave += CTextBox_Leave;
					// Both query form handlers hand this instance's property helper to any query
					// form the box creates.
					textBox4Btn.OnCreateQueryForm += _textBox4Button_OnCreateQueryForm;
					textBox4Btn.OnCreateQueryFormV20 += (a, b) =>
					{
						b.PropertyDataHelper = this._propertyDataHelper;
					};

					int acColumnWidth = 0;

					// The width stays 0 when AC_COLUMN_WIDTH is missing, empty or not a number,
					// and SetupAutoComplete receives that value.
					if (CompHelper.Information.DRP_Prop.ContainsKey("AC_COLUMN_WIDTH") && !string.IsNullOrEmpty(CompHelper.Information.DRP_Prop["AC_COLUMN_WIDTH"].ToString()))
					{
						int.TryParse(CompHelper.Information.DRP_Prop["AC_COLUMN_WIDTH"].ToString(), out acColumnWidth);
					}

					// AUTOCOMPLETE_TYPE "3" selects Start and "2" selects Query, otherwise None;
					// QW_AC_TYPE "2" switches matching from Contain to LEVEL. With no property
					// helper both defaults apply.
					EBlankSearchType eBlankSearchType = EBlankSearchType.None;
					EConditionType conditionType = EConditionType.Contain;

					if (this._propertyDataHelper != null)
					{
						//解析【查詢窗口】相關屬性
						object propData = this._propertyDataHelper.GetNonPGMPropertyData("AUTOCOMPLETE_TYPE");

						if (propData != null)
						{
							if (propData.ToString() == "3")
							{
								eBlankSearchType = EBlankSearchType.Start;
							}
							else if (propData.ToString() == "2")
							{
								eBlankSearchType = EBlankSearchType.Query;
							}
						}

						propData = this._propertyDataHelper.GetNonPGMPropertyData("QW_AC_TYPE");

						if (propData != null && propData.ToString() == "2")
						{
							conditionType = EConditionType.LEVEL;
						}
					}

					textBox4Btn.ConditionType = conditionType;
					textBox4Btn.BlankSearchType = eBlankSearchType;

					Priratec.Global.QueryItem _queryItem = null;

					if (LocalDataHelper.LocalDataItems.ContainsKey("CUST"))
					{
						// Only the first query item of the CUST entry is adjusted.
						_queryItem = LocalDataHelper.LocalDataItems["CUST"].QueryItems[0] as Priratec.Global.QueryItem;
					}

					if (_queryItem != null)
					{
						// Both lists are wrapped in their separators so IndexOf matches whole
						// names: AC_CUST_COLUMN is separated by semicolons and AutoCompleteFields
						// by commas. Each of SNM, CUS_NO, NAME and CUS_ARE is appended when listed
						// and missing, or removed when not listed and present.
						string _acCustcolumn = ";" + CompHelper.Information.DRP_Prop["AC_CUST_COLUMN"].ToString() + ";";

						// This snapshot is not refreshed after edits; each field's check looks
						// only at its own name, so the order of the four blocks does not change
						// the result.
						string _AutoCompleteFields = ","+_queryItem.AutoCompleteFields+",";

						//部分欄位可能不存在
						if (_acCustcolumn.IndexOf(";SNM;") >= 0)
						{
							if (_AutoCompleteFields.IndexOf(",SNM,") < 0)
							{
								// Example: with AC_CUST_COLUMN "CUS_NO;NAME" and fields
								// "CUS_NO,SNM", SNM is removed giving "CUS_NO", NAME is appended
								// giving "CUS_NO,NAME", and CUS_ARE, absent from both, is left
								// alone.
								_queryItem.AutoCompleteFields += (_queryItem.AutoCompleteFields.Trim() == "" ? "" : ",") + "SNM";
							}
						}
						else
						{
							if (_AutoCompleteFields.IndexOf(",SNM,") >= 0)
							{
								_queryItem.AutoCompleteFields = ("," + _queryItem.AutoCompleteFields.Trim() + ",").Replace(",SNM,", ",").Trim(',');
							}
						}

						if (_acCustcolumn.IndexOf(";CUS_NO;") >= 0)
						{
							if (_AutoCompleteFields.IndexOf(",CUS_NO,") < 0)
							{
								_queryItem.AutoCompleteFields += (_queryItem.AutoCompleteFields.Trim() == "" ? "" : ",") + "CUS_NO";
							}
						}
						else
						{
							if (_AutoCompleteFields.IndexOf(",CUS_NO,") >= 0)
							{
								_queryItem.AutoCompleteFields = ("," + _queryItem.AutoCompleteFields.Trim() + ",").Replace(",CUS_NO,", ",").Trim(',');
							}
						}

						if (_acCustcolumn.IndexOf(";NAME;") >= 0)
						{
							if (_AutoCompleteFields.IndexOf(",NAME,") < 0)
							{
								_queryItem.AutoCompleteFields += (_queryItem.AutoCompleteFields.Trim() == "" ? "" : ",") + "NAME";
							}
						}
						else
						{
							if (_AutoCompleteFields.IndexOf(",NAME,") >= 0)
							{
								_queryItem.AutoCompleteFields = ("," + _queryItem.AutoCompleteFields.Trim() + ",").Replace(",NAME,", ",").Trim(',');
							}
						}

						if (_acCustcolumn.IndexOf(";CUS_ARE;") >= 0)
						{
							if (_AutoCompleteFields.IndexOf(",CUS_ARE,") < 0)
							{
								_queryItem.AutoCompleteFields += (_queryItem.AutoCompleteFields.Trim() == "" ? "" : ",") + "CUS_ARE";
							}
						}
						else
						{
							if (_AutoCompleteFields.IndexOf(",CUS_ARE,") >= 0)
							{
								_queryItem.AutoCompleteFields = ("," + _queryItem.AutoCompleteFields.Trim() + ",").Replace(",CUS_ARE,", ",").Trim(',');
							}
						}
					}

					//如果是Unicode環境,主檔有nchar欄位,則自動編輯成nchar.

					if (CompHelper.Information.SYS_Unicode)
					{
						// In a Unicode database, NAME in the PRDT, CUST and SALM autocomplete
						// fields becomes NCHAR_, the table's first three letters, then _NAME, e.g.
						// NCHAR_PRD_NAME. Fields already containing NCHAR_ are skipped, so
						// repeating this for every lookup box changes them only once.
						List<string> _tlist = new List<string>() { "PRDT", "CUST", "SALM" };

						_tlist.ForEach(delegate(string s)
						{
							_queryItem = LocalDataHelper.LocalDataItems[s].QueryItems[0] as Priratec.Global.QueryItem;

							if (_queryItem.AutoCompleteFields != null && _queryItem.AutoCompleteFields.IndexOf("NCHAR_") == -1)
							{
								_queryItem.AutoCompleteFields = _queryItem.AutoCompleteFields.Replace("NAME", "NCHAR_" + s.Substring(0, 3) + "_NAME");
							}
						});
					}

					textBox4Btn.SetupAutoComplete(acColumnWidth, this._propertyDataHelper);

					// GetQWinRowsPerPage returns 0, so this positive check leaves RowsPerPage as
					// the box has it.
					int qwinRowsPerPage = GetQWinRowsPerPage();
					if (qwinRowsPerPage > 0)
					{
						textBox4Btn.RowsPerPage = qwinRowsPerPage;
					}

					textBox4Btn.SearchCaseSensitive = GetQWCaseSensitive();
					// AfterDataBind adds product name columns to the drop-down; remove-then-add
					// keeps one subscription.
					textBox4Btn.AutoComplete.AfterDataBind -= this.AutoComplete_AfterDataBind;
					textBox4Btn.AutoComplete.AfterDataBind += this.AutoComplete_AfterDataBind;
				}
				else if (type == typeof(CDataGrid))
				{
					CDataGrid grid = (CDataGrid)c;

					// Only key-less parents, that is forms and dialogs, apply rights to grids
					// here.
					if (_keyCtrl == null)
					{
						SetRights(grid);
					}

					grid.PopupMenuItems = PopupMenuClick.ExportData | PopupMenuClick.CopyData | PopupMenuClick.ExportSummary | PopupMenuClick.PrintData;

					grid.BeforeRefresh -= this.CDataGrid_BeforeRefresh;
					grid.BeforeRefresh += this.CDataGrid_BeforeRefresh;

					//DataGrid列資料改變時發生的事件
					grid.AfterRefresh -= this.CDataGrid_AfterRefresh;
					grid.AfterRefresh += this.CDataGrid_AfterRefresh;

					grid.EnableRow -= CDataGrid_EnableRow;
					grid.EnableRow += CDataGrid_EnableRow;

					// Only grids bound to a member take part in sort saving, and each is listed
					// once even if Initialize runs again.
					if(!_lstBingDataGrid.Contains(grid) && !string.IsNullOrEmpty(grid.DataMember))
					{
						_lstBingDataGrid.Add(grid);
					}
				}
				else if (type == typeof(CDateTimePicker))
				{
					CDateTimePicker dateTimePicker = (CDateTimePicker)c;
					dateTimePicker.SetupQuickSelectPanel();
				}
				else if (type == typeof(CDateTimeTextBox))
				{
					CDateTimeTextBox dateTimeTextBox = (CDateTimeTextBox)c;
					dateTimeTextBox.SetupQuickSelectPanel();
				}
				else if (type == typeof(CTreeViewButton))
				{
					// Added without a duplicate check, so a second Initialize lists the button
					// twice and Load processes it twice.
					_lstTreeViewButton.Add(c as CTreeViewButton);
				}
				else if (type == typeof(CComboBox))
				{
					AutoDropDownWidth(c as CComboBox);
				}
				else if (type == typeof(CCheckBox))
				{
					CCheckBox ckb = c as CCheckBox;
					// Only captioned left-to-right check boxes still using the theme font,
					// compared by its string form, get standard style, a 3-pixel left padding and
					// middle-left text.
					if (!string.IsNullOrEmpty(ckb.Text) && ckb.RightToLeft == RightToLeft.No && ckb.Font.ToString() == AppTheme.Font.ToString())
					{
						ckb.FlatStyle = FlatStyle.Standard;
						ckb.Padding = new Padding(3, 0, 0, 0);
						ckb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
					}
				}
				else if (type != typeof(CLabel) && c.Controls.Count > 0)
				{
					this.LookupControls(c);
				}
			}
		}

		/// <summary>
		/// Applies only under the en-US UI culture and to lists with items. Each item is measured
		/// in the combo's font, and the drop-down takes the larger of the combo's width and the
		/// widest item, e.g. a width of 100 and a widest item of 143.7 give 143.
		/// </summary>
		private void AutoDropDownWidth(CComboBox comboBox)
		{
			if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name != "en-US")
			{
				return;
			}

			if (comboBox.Items.Count <= 0)
			{
				return;
			}
			int maxLableWidth = 0;
			// The temporary control and its Graphics exist only for measuring and are disposed by
			// the using blocks.
			using (Control cLabel = new Control())
			using (System.Drawing.Graphics fontHeightG = cLabel.CreateGraphics())
			{
				for (int i = 0; i < comboBox.Items.Count; i++)
				{
					System.Drawing.SizeF fontHeightSizeF = fontHeightG.MeasureString(comboBox.Items[i].ToString(), comboBox.Font);
					if (maxLableWidth < (int)fontHeightSizeF.Width)
					{
						maxLableWidth = (int)fontHeightSizeF.Width;
					}
				}
			}
			comboBox.DropDownWidth = comboBox.Width;
			if (comboBox.DropDownWidth < maxLableWidth) comboBox.DropDownWidth = maxLableWidth;
		}

		/// <summary>
		/// Only the after-toggle-height event with a property helper does anything: it stores the
		/// expand state as an integer and the container's width, or the button's when there is no
		/// container, then saves; userControl_Load reads these keys back.
		/// </summary>
		private void treeViewButton_TreeViewButton(object sender, CTreeViewButtonEventArgs e)
		{
			if (_propertyDataHelper != null && e.EventType == ETreeViewButtonEventType.After_TreeView_Toggle_Height)
			{
				CTreeViewButton treeViewButton = (CTreeViewButton)sender;

				//儲存屬性值
				_propertyDataHelper.SetPropertyData("TV_STATE", (int)treeViewButton.ExpandState);

				if (treeViewButton.TreeViewContainer != null)
				{
					_propertyDataHelper.SetPropertyData("TV_WIDTH", treeViewButton.TreeViewContainer.Width);
				}
				else
				{
					_propertyDataHelper.SetPropertyData("TV_WIDTH", treeViewButton.Width);
				}

				_propertyDataHelper.SavePropertyData();
			}
		}

		/// <summary>
		/// AutoComplete
		/// </summary>
		/// <param name="e">參數</param>
		private void AutoComplete_AfterDataBind(CAutoCompleteEventArgs e)
		{
			// Acts only on PRDT results, adding name columns listed in AC_PRDT_COLUMN, a semicolon
			// list such as "KND;IDX". Grid and data columns are added only when missing, each
			// added grid column widens the grid by its own width, and the name values are refilled
			// on every bind.
			string displayColumn = "";

			if (e.DataSource.TableName == "PRDT") //品號
			{
				displayColumn = CompHelper.Information.DRP_Prop["AC_PRDT_COLUMN"].ToString();

				if (!string.IsNullOrEmpty(displayColumn))
				{
					int acColumnWidth = 0;

					if (CompHelper.Information.DRP_Prop.ContainsKey("AC_COLUMN_WIDTH") && !string.IsNullOrEmpty(CompHelper.Information.DRP_Prop["AC_COLUMN_WIDTH"].ToString()))
					{
						int.TryParse(CompHelper.Information.DRP_Prop["AC_COLUMN_WIDTH"].ToString(), out acColumnWidth);
					}

					foreach (string column in displayColumn.Split(';'))
					{
						if (column == "KND")//品號類別
						{
							if (!e.DataGridView.Columns.Contains("KND_NAME"))
							{
								DataGridViewTextBoxColumn newColumn = new DataGridViewTextBoxColumn();
								newColumn.Name = "KND_NAME";
								newColumn.Width = 60;
								newColumn.DataPropertyName = "KND_NAME";
								newColumn.Resizable = DataGridViewTriState.False;
								e.DataGridView.Columns.Add(newColumn);
								e.DataGridView.Width += newColumn.Width;
							}

							if (!e.DataSource.Columns.Contains("KND_NAME"))
							{
								e.DataSource.Columns.Add("KND_NAME");
							}

							DataView dataView = e.DataGridView.DataSource as DataView;
							foreach (DataRowView dataRowView in dataView)
							{
								// The kind name is a resource lookup keyed by the row's KND, e.g.
								// a KND of 1 reads SYS.PRDT.KND1.
								dataRowView["KND_NAME"] = ResourceHelper.ResourceManager["SYS.PRDT.KND" + dataRowView["KND"]];
							}
						}
						else if (column == "IDX")//產品分類編號
						{
							if (!e.DataGridView.Columns.Contains("IDX_NAME"))
							{
								DataGridViewTextBoxColumn newColumn = new DataGridViewTextBoxColumn();
								newColumn.Name = "IDX_NAME";
								newColumn.Width = CompHelper.Information.ColumnWidthInfo.INDX.NAME;
								newColumn.DataPropertyName = "IDX_NAME";
								newColumn.Resizable = DataGridViewTriState.False;
								e.DataGridView.Columns.Add(newColumn);
								e.DataGridView.Width += newColumn.Width;
							}

							if (!e.DataSource.Columns.Contains("IDX_NAME"))
							{
								e.DataSource.Columns.Add("IDX_NAME");
							}

							DataView dataView = e.DataGridView.DataSource as DataView;

							foreach (DataRowView dataRowView in dataView)
							{
								// IDX_NAME takes the NAME of the INDX local row whose key equals
								// IDX1; rows without a match are left unchanged.
								DataRow dataRow = new DataAssistant().LocalDataAssistant("INDX").Find(new object[] { dataRowView["IDX1"] });

								if (dataRow != null)
								{
									dataRowView["IDX_NAME"] = dataRow["NAME"];
								}
							}
						}
						else if (column == "MRK")//系列
						{
							if (!e.DataGridView.Columns.Contains("MRK_NAME"))
							{
								DataGridViewTextBoxColumn newColumn = new DataGridViewTextBoxColumn();
								newColumn.Name = "MRK_NAME";
								newColumn.Width = CompHelper.Information.ColumnWidthInfo.COMMON.Normal;
								newColumn.DataPropertyName = "MRK_NAME";
								newColumn.Resizable = DataGridViewTriState.False;
								e.DataGridView.Columns.Add(newColumn);
								e.DataGridView.Width += newColumn.Width;
							}

							if (!e.DataSource.Columns.Contains("MRK_NAME"))
							{
								e.DataSource.Columns.Add("MRK_NAME");
							}

							DataView dataView = e.DataGridView.DataSource as DataView;

							foreach (DataRowView dataRowView in dataView)
							{
								DataRow dataRow = new DataAssistant().LocalDataAssistant("MARK").Find(new object[] { dataRowView["MRK"] });

								if (dataRow != null)
								{
									dataRowView["MRK_NAME"] = dataRow["NAME"];
								}
							}
						}
						else if (column == "SNM")//品號簡稱
						{
							// SNM and NAME_ENG only get grid columns bound by DataPropertyName to
							// same-named data columns; no data column is added for them.
							if (!e.DataGridView.Columns.Contains("SNM"))
							{
								DataGridViewTextBoxColumn newColumn = new DataGridViewTextBoxColumn();
								newColumn.Name = "SNM";
								newColumn.Width = CompHelper.Information.ColumnWidthInfo.COMMON.Normal;
								newColumn.DataPropertyName = "SNM";
								newColumn.Resizable = DataGridViewTriState.False;
								e.DataGridView.Columns.Add(newColumn);
								e.DataGridView.Width += newColumn.Width;
							}
						}
						else if (column == "NAME_ENG")//品號名稱英
						{
							if (!e.DataGridView.Columns.Contains("NAME_ENG"))
							{
								DataGridViewTextBoxColumn newColumn = new DataGridViewTextBoxColumn();
								newColumn.Name = "NAME_ENG";
								// A positive AC_COLUMN_WIDTH sets this width; otherwise the common
								// normal width is used.
								newColumn.Width = acColumnWidth > 0 ? acColumnWidth : CompHelper.Information.ColumnWidthInfo.COMMON.Normal;
								newColumn.DataPropertyName = "NAME_ENG";
								newColumn.Resizable = DataGridViewTriState.False;
								e.DataGridView.Columns.Add(newColumn);
								e.DataGridView.Width += newColumn.Width;
							}
						}
					}
				}
			}
		}
	
		/// <summary>
		/// CDataGrid 之BeforeRefresh事件
		/// </summary>
		/// <param name="sender">CDataGrid</param>
		/// <param name="e">EventArgs </param>
		private void CDataGrid_BeforeRefresh(object sender, EventArgs e)
		{
			// Grids flagged InitWidth get their column widths formatted before each refresh.
			CDataGrid dataGrid = sender as CDataGrid;

			if (dataGrid != null && dataGrid.InitWidth)
			{
				CommonHelper.FormatColumnWidthForDG(dataGrid);
			}
		}

		/// <summary>
		/// Removes trailing whitespace when focus leaves, e.g. "ABC  " becomes "ABC"; leading
		/// spaces stay, and Text is assigned only when trimming changes it.
		/// </summary>
		private void CTextBox_Leave(object sender, EventArgs e)
		{
			CTextBox textBox = sender as CTextBox;

			if (textBox != null && textBox.Text != textBox.Text.TrimEnd())
			{
				textBox.Text = textBox.Text.TrimEnd();
			}
		}

		/// <summary>
		/// Target text box and the "WORD" query window, which is created on first use; one window
		/// per FormSetup is reused for every Ctrl+Alt press.
		/// </summary>
		CTextBox _wordTextBox = null;
		CQueryForm _wordQF = null; 

		private void CTextBox_CtrlAltKeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+Alt with any key opens the window for the sending box if it is editable and
			// enabled; the box is remembered so the data-load handler knows where to append.
			if (e.Alt && e.Control)
			{
				_wordTextBox = sender as CTextBox;

				if (_wordTextBox == null)
				{
					CTextBox4Button t = sender as CTextBox4Button;

					if (t !=null)
					{
						_wordTextBox = t.TextBox;
					}
				}

				if (!_wordTextBox.ReadOnly && _wordTextBox.Enabled)
				{
					// Handlers and settings are applied only when the window is first created:
					// single selection and no auto refresh.
					if (_wordQF == null)
					{
						_wordQF = new CQueryForm();
						_wordQF.DataLoad -= WordQF_DataLoad;
						_wordQF.FormClose -= WordQF_FormClose;
						_wordQF.DataLoad += WordQF_DataLoad;
						_wordQF.FormClose += WordQF_FormClose;
						_wordQF.QueryWinID = "WORD";
						_wordQF.MultiSelect = false;
						_wordQF.AutoRefresh = false;
					}

					//為了避免頁面刷新時間慢,先暫時隱藏
					_wordQF.Visible = false;
					_wordQF.Show(_parent);
				}
			}
		}

		/// <summary>
		/// Gives query forms created by a lookup box this instance's property helper; the V20
		/// variant below does the same and is attached to grid lookup editors.
		/// </summary>
		private void _textBox4Button_OnCreateQueryForm(object sender, CQueryForm queryForm)
		{
			queryForm.PropertyDataHelper = this._propertyDataHelper;
		}

		private void _textBox4Button_OnCreateQueryFormV20(object sender, CQueryFormV20 queryForm)
		{
			queryForm.PropertyDataHelper = this._propertyDataHelper;
		}

		#region DataGrid

		/// <summary>
		/// 列改變發生事件
		/// </summary>
		/// <param name="sender">呼叫者</param>
		/// <param name="e">參數</param>
		private void CDataGrid_EnableRow(object sender, GridEnableEventArgs e)
		{
			//若是UserControl，則維護CurrentItem
			if (_isUserControl)
			{
				// The current row's ITM becomes the user control's CurrentItem; a table without an
				// ITM column gives 0.
				int _itm = 0;
				if (e.CurrentRowView.Row.Table.Columns.Contains("ITM"))
				{
					_itm = CommonHelper.Convert2Int(e.CurrentRowView["ITM"]);
				}
				(this._parent as CUserControl).CurrentItem = _itm;
			}
					
		}
		/// <summary>
		/// AfterRefresh
		/// </summary>
		/// <param name="sender">呼叫者</param>
		/// <param name="e">參數</param>
		private void CDataGrid_AfterRefresh(object sender, EventArgs e)
		{
			// Rewires editors after every refresh, removing each handler before adding it so
			// repeated refreshes leave one subscription. Only String-typed editors get the
			// Ctrl+Alt and trim handlers.
			CDataGrid _dataGrid = (CDataGrid)sender;

			for (int i = 0; i < _dataGrid.ColumnStylesInfo.Count; i++)
			{
				ICGridColumn _column = _dataGrid.ColumnStylesInfo[i].ColumnStyle;

				if (_column is CGridTextBoxColumn)
				{
					CGridTextBoxColumn _dgtc = (CGridTextBoxColumn)_column;

					if (_dgtc.Editor.TextDataType == EDataType.String)
					{
						_dgtc.Editor.KeyDown -= this.CTextBox_CtrlAltKeyDown;
						_dgtc.Editor.KeyDown += this.CTextBox_CtrlAltKeyDown;

						_dgtc.Editor.Leave -= this.CTextBox_Leave;
						_dgtc.Editor.Leave += this.CTextBox_Leave;
					}
				}
				else if (_column is CGridTextBox4ButtonColumn)
				{
					CGridTextBox4ButtonColumn _dgtc4b = (CGridTextBox4ButtonColumn)_column;

					if (_dgtc4b.Editor.TextDataType == EDataType.String)
					{
						_dgtc4b.Editor.TextBox.KeyDown -= CTextBox_CtrlAltKeyDown;
						_dgtc4b.Editor.TextBox.KeyDown += CTextBox_CtrlAltKeyDown;

						_dgtc4b.Editor.TextBox.Leave -= this.CTextBox_Leave;
						_dgtc4b.Editor.TextBox.Leave += this.CTextBox_Leave;

						_dgtc4b.Editor.OnCreateQueryForm -= _textBox4Button_OnCreateQueryForm;
						_dgtc4b.Editor.OnCreateQueryForm += _textBox4Button_OnCreateQueryForm;
						_dgtc4b.Editor.OnCreateQueryFormV20 -= _textBox4Button_OnCreateQueryFormV20;
						_dgtc4b.Editor.OnCreateQueryFormV20 += _textBox4Button_OnCreateQueryFormV20;
					}
					
					// Columns whose mapping name starts with PRD_NO get the product name editor on
					// double-click, whether or not the editor is String-typed.
					if (_dgtc4b.MappingName.StartsWith("PRD_NO"))
					{
						_dgtc4b.Editor.DoubleClick -= CTextBox_DoubleClick;
						_dgtc4b.Editor.DoubleClick += CTextBox_DoubleClick;
					}
				}

				// Each lookup column repeats the autocomplete setup of LookupControls on every
				// refresh, reading the same properties but without the CUST and Unicode field
				// edits.
				if (_column is CGridTextBox4ButtonColumn)
				{
					int acColumnWidth = 0;

					if (CompHelper.Information.DRP_Prop.ContainsKey("AC_COLUMN_WIDTH") && !string.IsNullOrEmpty(CompHelper.Information.DRP_Prop["AC_COLUMN_WIDTH"].ToString()))
					{
						int.TryParse(CompHelper.Information.DRP_Prop["AC_COLUMN_WIDTH"].ToString(), out acColumnWidth);
					}

					EBlankSearchType eBlankSearchType = EBlankSearchType.None;
					EConditionType conditionType = EConditionType.Contain;

					if (this._propertyDataHelper != null)
					{
						//解析【查詢窗口】相關屬性
						object propData = this._propertyDataHelper.GetNonPGMPropertyData("AUTOCOMPLETE_TYPE");

						if (propData != null)
						{
							if (propData.ToString() == "3")
							{
								eBlankSearchType = EBlankSearchType.Start;
							}
							else if (propData.ToString() == "2")
							{
								eBlankSearchType = EBlankSearchType.Query;
							}
						}

						propData = this._propertyDataHelper.GetNonPGMPropertyData("QW_AC_TYPE");

						if (propData != null && propData.ToString() == "2")
						{
							conditionType = EConditionType.LEVEL;
						}
					}

					CGridTextBox4ButtonColumn column = _column as CGridTextBox4ButtonColumn;

					column.Editor.ConditionType = conditionType;
					column.Editor.BlankSearchType = eBlankSearchType;
					column.Editor.SetupAutoComplete(acColumnWidth, this._propertyDataHelper);

					int qwinRowsPerPage = GetQWinRowsPerPage();
					if (qwinRowsPerPage > 0)
					{
						column.Editor.RowsPerPage = qwinRowsPerPage;
					}

					column.Editor.AutoComplete.AfterDataBind -= AutoComplete_AfterDataBind;
					column.Editor.AutoComplete.AfterDataBind += AutoComplete_AfterDataBind;

					column.Editor.SearchCaseSensitive = GetQWCaseSensitive();
				}
			}
		}

		/// <summary>
		/// Only under a CBaseKEY, opens the product name editor for the current row of the grid
		/// that hosts the editor. The editor's parent is cast to CDataGrid for the member, and the
		/// current row comes from BindingContext over the key's edit data set.
		/// </summary>
		private void CTextBox_DoubleClick(object sender, EventArgs e)
		{
			CTextBox4Button textBox4Button = sender as CTextBox4Button;

			if (this._keyCtrl is CBaseKEY)
			{
				string dataMember = ((CDataGrid)textBox4Button.Parent).DataMember;

				DataRowView rowView = (DataRowView)this._parent.BindingContext[this._keyCtrl.EditDataSet, dataMember].Current;

				// Requires a PRD_NAME column and an UPDATE_PRDNO special setting of "T" or empty
				// for this user; any other value blocks editing.
				if (rowView.Row.Table.Columns.Contains("PRD_NAME") && 
					(CommonHelper.GetSpcPswd(LoginUserHelper.USERID, "UPDATE_PRDNO") == "T" ||
					string.IsNullOrEmpty(CommonHelper.GetSpcPswd(LoginUserHelper.USERID, "UPDATE_PRDNO"))))
				{
					// The old name is saved first because the editor receives the row itself; on
					// any result other than OK it is written back.
					string prevalue = rowView["PRD_NAME"].ToString();
					
					CMNameEditor nameEditor = new CMNameEditor(rowView);

					DialogResult dialogResult = nameEditor.ShowDialog();

					if (dialogResult == DialogResult.OK)
					{
						rowView["PRD_NAME"] =  nameEditor._prdName;
 
						// In a Unicode database the NCHAR copy is kept in step when the table has
						// that column.
						if (CompHelper.Information.SYS_Unicode && rowView.Row.Table.Columns.Contains("NCHAR_PRD_NAME"))
						{
							rowView["NCHAR_PRD_NAME"] = nameEditor._prdName;
						}
					}
					else
					{
						rowView["PRD_NAME"] = prevalue;
					}
					nameEditor.Dispose();
				}
			}
		}

		/// <summary>
		/// Appends the second column of the first row of the first result table to the target box,
		/// e.g. "ABC" plus "DEF" gives "ABCDEF", then clears the target so later loads do not
		/// append again; an empty result changes nothing.
		/// </summary>
		private void WordQF_DataLoad(object sender, EventArgs e)
		{
			if (_wordTextBox != null && _wordQF.QueryWinDS != null && _wordQF.QueryWinDS.Tables.Count != 0 && _wordQF.QueryWinDS.Tables[0].Rows.Count > 0)
			{
				_wordTextBox.Text += _wordQF.QueryWinDS.Tables[0].Rows[0][1].ToString();
				_wordTextBox = null;
			}
		}

		/// <summary>
		/// Focus returns to the box only while it is still the target, so after a row was appended
		/// focus is not moved here.
		/// </summary>
		private void WordQF_FormClose(object sender, EventArgs e)
		{
			if (_wordTextBox != null)
			{
				_wordTextBox.Focus();
			}
		}

		private bool GetQWCaseSensitive()
		{
			return CompHelper.Information.SPC_Comp["OL_QW_CASE_SENSITIVE"].ToString() != "T";
		}

		/// <summary>
		/// Returns 0; every caller applies the value only when it is positive, so query window page
		/// sizes stay as they are.
		/// </summary>
		private int GetQWinRowsPerPage()
		{
			return 0;
		}

		#endregion
	}
}
