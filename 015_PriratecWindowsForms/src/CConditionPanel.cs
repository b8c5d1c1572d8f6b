/*
 * Builds one editable row of a query-condition list for a single column described by a condition
 * object, and turns the user's input back into SQL. The constructor picks one editor: three-way
 * flag radio buttons, a pair of date pickers, lookup text boxes with a button, or plain text
 * boxes. It places that editor in one of two layouts and seeds it from the condition's values. In
 * service connection state the constructor first looks the column up in a dictionary table held in
 * a static DataSet that every panel shares; this decides the large-text treatment and which lookup
 * field drives the lookup editors and the hierarchical "contain under" expansion. Reading
 * ConditionInfo writes the visible editor's text back into the same condition object.
 * GetSqlWhereString builds a where fragment prefixed by AND, OR or spaces, and pressing Enter in a
 * text editor raises FireSearch.
 */
namespace Priratec.Windows.Forms
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Data;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;
	using ControlUtils;
	using Priratec.Common.CommonVar;
	using Priratec.Global;
	using Priratec.RemotingManagement.Data;
	using Priratec.Windows.Forms.ResourceMng;

	public class CConditionPanel : CPanel
	{
		/// <summary>
		/// The three flag radio buttons exist only when the column matches a flag column. Otherwise
		/// they stay null, and Reset and GetSqlWhereString use that null to choose their branch.
		/// </summary>
		private CRadioButton rbnAll;

		private CRadioButton rbnPass;

		private CRadioButton rbnNoPass;

		/// <summary>
		/// Item order is a contract used by ConditionInfo, GetSqlWhereString and the index-changed
		/// handler: 0 means no null filter, 1 means IS NULL and 2 means IS NOT NULL.
		/// </summary>
		private CComboBox cbxContainNull;

		private Label lblOperator;

		private Label lblComparer;

		private Label lblTo;

		private Label lblField;

		private CButtonXP btnDeleteCondition;

		/// <summary>
		/// Begin/end pairs of three editor kinds, created only on non-flag panels. Which begin
		/// editor is visible is how ConditionInfo and GetSqlWhereString tell which kind is active.
		/// </summary>
		private CTextBox tbxEnd;

		private CTextBox tbxBegin;

		private CDateTimeTextBox dtxBegin;

		private CDateTimeTextBox dtxEnd;

		private CTextBox4Button tb4bEnd;

		private CTextBox4Button tb4bBegin;

		/// <summary>
		/// Created only on non-flag panels. When it is checked and enabled, an Equal condition
		/// expands to the value and all its descendants in the lookup hierarchy.
		/// </summary>
		private CCheckBox cbxContainUnder;

		/// <summary>
		/// The caller's object itself. The ConditionInfo getter writes into it rather than into a
		/// copy.
		/// </summary>
		private CConditionInfo m_ConditionInfo;

		private string m_BillFormId;

		/// <summary>
		/// Set only in service connection state, and only when the dictionary row names a lookup
		/// field found in QueryWinHelper.QueryWinField. It stays null otherwise, which disables
		/// lookup editors and the hierarchy expansion.
		/// </summary>
		private QueryWinField m_queryWinField;

		/// <summary>
		/// Toggled by clicks on the panel or its labels, and only outside the 2.0 layout.
		/// </summary>
		private bool m_IsSelect;

		/// <summary>
		/// Static, so it is shared by all panels. Its ExtendedProperties keys record which tables
		/// have already been requested, so each table's DICT_FLD rows are fetched at most once per
		/// process.
		/// </summary>
		private static DataSet dsDictFld;

		private CFlagColumn flagCol;

		/// <summary>
		/// The Fore* pair is applied to the panel background and the Back* pair to its text colour
		/// by the click handlers below.
		/// </summary>
		private Color ForeColorFocus = SystemColors.ActiveCaption;

		private Color ForeColorNoFocus = Color.FromArgb(189,222,231);

		private Color BackColorFocus = Color.White;

		private Color BackColorNoFocus = Color.Black;

		/// <summary>
		/// True when the dictionary gives field type "M" or a length of at least 200. A non-range
		/// condition on such a column is always rendered as a contains-LIKE.
		/// </summary>
		private bool isbigcolumn = false;

		/// <summary>
		/// Backing delegate for FireSearch, invoked by the Enter-key handlers.
		/// </summary>
		private EventHandler handler;

		private bool hasChange = false;

		public CConditionInfo ConditionInfo
		{
			get
			{
				// Editors are checked in a fixed order (date, then text, then lookup), and the
				// first visible one wins. Begin text fills both ColumnValue and ColumnStartValue.
				// End text is copied even when the end editor is hidden for non-range conditions.
				if (dtxBegin != null && dtxBegin.Visible)
				{//ConditionPanel-DateTime
					m_ConditionInfo.ColumnValue = dtxBegin.Text;
					m_ConditionInfo.ColumnStartValue = dtxBegin.Text;
					m_ConditionInfo.ColumnEndValue = dtxEnd.Text;
				}
				else if (tbxBegin != null && tbxBegin.Visible)
				{//ConditionPanel-TextBox
					m_ConditionInfo.ColumnValue = tbxBegin.Text;
					m_ConditionInfo.ColumnStartValue = tbxBegin.Text;
					m_ConditionInfo.ColumnEndValue = tbxEnd.Text;
				}
				else if (tb4bBegin != null && tb4bBegin.Visible)
				{//ConditionPanel-QueryWin
					m_ConditionInfo.ColumnValue = tb4bBegin.Text;
					m_ConditionInfo.ColumnStartValue = tb4bBegin.Text;
					m_ConditionInfo.ColumnEndValue = tb4bEnd.Text;
				}

				// A null checkbox means a flag panel, where the value and null fields are left as
				// they were.
				if (cbxContainUnder != null)
				{//ConditionPanel-CheckBox
					m_ConditionInfo.ContainUnder = cbxContainUnder.Checked;
				}
				// Maps the combo index back onto the nullable flag: 0 becomes null, 1 becomes
				// true, 2 becomes false.
				if (cbxContainNull != null && cbxContainNull.SelectedIndex == 0)
				{//ConditionPanel-Empty
					m_ConditionInfo.ContainNull = null;
				}
				else if (cbxContainNull != null && cbxContainNull.SelectedIndex == 1)
				{//ConditionPanel-IsNull
					m_ConditionInfo.ContainNull = true;
				}
				else if (cbxContainNull != null && cbxContainNull.SelectedIndex == 2)
				{//ConditionPanel-IsNotNull
					m_ConditionInfo.ContainNull = false;
				}
				return this.m_ConditionInfo;
			}
		}

		/// <summary>
		/// Set to true by every editor TextChanged handler and never cleared here, so callers reset
		/// it themselves.
		/// </summary>
		public bool HasChange
		{
			get
			{
				return hasChange;
			}
			set
			{
				hasChange = value;
			}
		}

		public bool IsSelect
		{
			get
			{
				return m_IsSelect;
			}
		}

		/// <summary>
		/// Unsubscribing first keeps repeated true assignments from stacking handlers. True hides
		/// each lookup button whenever it becomes visible, and false only stops that. This needs
		/// the lookup editors, which exist only on non-flag panels.
		/// </summary>
		public bool HideQueryWinButton
		{
			set
			{
				this.tb4bEnd.Button.VisibleChanged -= this.TextBox4Button_HideButton;
				this.tb4bBegin.Button.VisibleChanged -= this.TextBox4Button_HideButton;
				if (value)
				{
					this.tb4bEnd.Button.VisibleChanged += this.TextBox4Button_HideButton;
					this.tb4bBegin.Button.VisibleChanged += this.TextBox4Button_HideButton;
				}
			}
		}

		/// <summary>
		/// bilID selects a per-form lookup window id, offlineMode picks which configured query URI
		/// is used for the dictionary lookup, and cp is passed on to the lookup editors'
		/// auto-complete setup.
		/// </summary>
		public CConditionPanel(CConditionInfo conditionInfo, string bilID, bool offlineMode, Priratec.Windows.Forms.Helpers.CPropertyDataHelper cp = null)
		{
			// 使用查询视窗控件
			if (ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.Service)
			{
				// Only a two-part "TABLE.FIELD" name is looked up. For example, "ORD.QTY" reads
				// the DICT_FLD rows of TAB_NAME 'ORD.DB' and then picks FLD_NAME 'QTY'.
				string[] fieldNames = conditionInfo.ColumnName.Split('.');
				if (fieldNames.Length == 2)
				{
					if (dsDictFld == null)
					{
						dsDictFld = new DataSet();
					}
					// The table is marked before querying, so it is not requested again later even
					// if the query returns no rows.
					if (!dsDictFld.ExtendedProperties.ContainsKey(fieldNames[0]))
					{
						dsDictFld.ExtendedProperties[fieldNames[0]] = "";
						string sql = "SELECT TAB_NAME,FLD_NO,FLD_NAME,FLD_QW,FLD_TYPE,FLD_LEN FROM DICT_FLD WHERE TAB_NAME='" + fieldNames[0] + ".DB'";
						dsDictFld.Merge((DataSet)CQueryDataManager.DoSQLString(offlineMode ? Priratec.Common.CommonVar.XmlConfig.AppSettings["QueryObjectUri_OfflineMode"] : Priratec.Common.CommonVar.XmlConfig.AppSettings["QueryObjectUri"], string.Empty, "DICT_FLD", sql, string.Empty));
					}
					DataRow[] rows = dsDictFld.Tables["DICT_FLD"].Select("TAB_NAME='" + fieldNames[0] + ".DB' AND FLD_NAME='" + fieldNames[1] + "'");
					if (rows.Length > 0)
					{
						// For example, FLD_TYPE "M" gives true at once. Otherwise FLD_LEN "255"
						// gives true, "50" gives false, and non-numeric text leaves false.
						isbigcolumn = rows[0]["FLD_TYPE"].ToString() == "M";
						if (!isbigcolumn)
						{
							int i = 0;
							if (int.TryParse(rows[0]["FLD_LEN"].ToString(), out i))
							{
								isbigcolumn = i >= 200;
							}
						}

						string FLD_QW = rows[0]["FLD_QW"].ToString();
						// Matches the dictionary's FLD_QW value against each lookup field's
						// FieldID. The first match is kept, or null if there is none.
						m_queryWinField = QueryWinHelper.QueryWinField.Find(delegate (QueryWinField q)
						{
							return q.FieldID == FLD_QW;
						});
					}
				}
			}
			this.m_BillFormId = bilID;
			this.m_ConditionInfo = conditionInfo;

			this.Dock = DockStyle.Top;
			// In the 2.0 layout one row is 24 pixels high, or 26 once the theme font reaches 10.5.
			// The height doubles when a second row is needed for the contain-under checkbox; for
			// example, 10.5 font plus ContainUnder gives 52. Range conditions get a "to" label
			// between the begin and end editors.
			if (Priratec.Global.QueryWinHelper.Version == "2.0")
			{
				int heightShift = 24;

				if (AppTheme.Font.Size >= 10.5)
				{
					heightShift = 26;
				}
				if (this.m_ConditionInfo.ContainUnder || this.HasValueHelpWinColumn())
				{
					this.Size = new Size(338, heightShift * 2);
				}
				else
				{
					this.Size = new Size(338, heightShift);
				}
				if (this.m_ConditionInfo.ConditionType == EConditionType.Range)
				{
					this.lblTo = new Label();
					this.lblTo.Size = new Size(25, 21);
					this.lblTo.Text = ResourceMng.CResourceManager.GetValue("CHBFINDFORM.TO");
					this.lblTo.Location = new Point(191, 3);
					this.lblTo.Parent = this;
				}
			}
			else
			{
				// In the classic layout the panel is 58 high when a second row is needed for a
				// range end value or the contain-under checkbox, and 36 otherwise.
				this.BorderStyle = BorderStyle.Fixed3D;

				if (this.m_ConditionInfo.ConditionType == EConditionType.Range || this.m_ConditionInfo.ContainUnder || this.HasValueHelpWinColumn())
				{
					this.Size = new Size(338, 58);
				}
				else
				{
					this.Size = new Size(338, 36);
				}
			}

			this.lblField = new Label();
			this.lblField.Parent = this;
			if (Priratec.Global.QueryWinHelper.Version == "2.0")
			{
				this.lblField.Location = new Point(5, 1);
				this.lblField.Size = new Size(79, 23);
				this.lblField.TextAlign = ContentAlignment.MiddleRight;
			}
			else
			{
				this.lblField.BorderStyle = BorderStyle.Fixed3D;
				this.lblField.Location = new Point(35, 5);
				this.lblField.Size = new Size(96, 23);
				this.lblField.TextAlign = ContentAlignment.MiddleLeft;
			}

			this.lblField.Text = this.m_ConditionInfo.ColumnText;
			// A leading "H." or "B." is stripped from the label, and the full text stays in a
			// tooltip. For example, "H.Amount" shows as "Amount".
			if (this.lblField.Text.StartsWith("H.") || this.lblField.Text.StartsWith("B."))
			{
				this.lblField.Text = this.lblField.Text.Substring(2);
				ToolTip toolTip1 = new ToolTip();
				toolTip1.SetToolTip(this.lblField, this.m_ConditionInfo.ColumnText);
			}
			// A flag column is recognised by the ColumnName suffix, and the first match in the
			// list wins.
			this.flagCol = DefaultFlagColumns.Columns.Find(delegate(CFlagColumn f)
			{
				return this.m_ConditionInfo.ColumnName.EndsWith(f.DisplayName);
			});
			if (this.flagCol != null)
			{
				this.rbnAll = new CRadioButton();
				this.rbnAll.Parent = this;
				this.rbnAll.AutoSize = true;
				this.rbnAll.Location = new Point(88, 3);
				// Resource entries 1, 2 and 3 label the all, not-pass and pass choices.
				// GetSqlWhereString later passes rbnPass.Checked to the flag column.
				this.rbnAll.Text = this.flagCol.Resource[1];
				this.rbnAll.Checked = true;

				this.rbnNoPass = new CRadioButton();
				this.rbnNoPass.Parent = this;
				this.rbnNoPass.AutoSize = true;
				this.rbnNoPass.Text = this.flagCol.Resource[2];
				this.rbnNoPass.Location = new Point(160, 3);

				this.rbnPass = new CRadioButton();
				this.rbnPass.Parent = this;
				this.rbnPass.AutoSize = true;
				this.rbnPass.Text = this.flagCol.Resource[3];
				this.rbnPass.Location = new Point(240, 3);
				// Flag panels return here. They skip the other editors, SetDateRange, the
				// parent-change link and the click-to-select handlers.
				return;
			}
			else
			{
				this.btnDeleteCondition = new CButtonXP();
				this.btnDeleteCondition.Parent = this;

				// Computed once and applied to both the text and lookup editors so they accept
				// input of the column's type.
				EDataType dataType = this.GetColumnDataType();

				this.tbxBegin = new CTextBox();
				// The condition's hash code is added so controls of different panels get distinct
				// names. The end date picker is later linked to the begin picker by this name.
				this.tbxBegin.Name = "__txtE" + this.m_ConditionInfo.GetHashCode();
				this.tbxBegin.Enter2Tab = false;
				this.tbxBegin.FormatNullText = false;
				this.tbxBegin.Parent = this;
				this.tbxBegin.TextDataType = dataType;
				this.tbxBegin.Visible = false;
				// Enter in a plain text box raises FireSearch when anyone is subscribed.
				this.tbxBegin.KeyUp += delegate(object sender, KeyEventArgs e)
				{
					if (e.KeyCode == Keys.Enter)
					{
						if ((this.handler != null))
						{
							this.handler.Invoke(this, EventArgs.Empty);
						}
					}
				};

				this.tbxEnd = new CTextBox();
				this.tbxEnd.Name = "__txtB" + this.m_ConditionInfo.GetHashCode();
				this.tbxEnd.Enter2Tab = false;
				this.tbxEnd.FormatNullText = false;
				this.tbxEnd.Parent = this;
				this.tbxEnd.TextDataType = dataType;
				this.tbxEnd.Visible = false;
				this.tbxEnd.KeyUp += delegate(object sender, KeyEventArgs e)
				{
					if (e.KeyCode == Keys.Enter)
					{
						if ((this.handler != null))
						{
							this.handler.Invoke(this, EventArgs.Empty);
						}
					}
				};

				this.dtxBegin = new CDateTimeTextBox();
				this.dtxBegin.Name = "__dtB" + this.m_ConditionInfo.GetHashCode();
				this.dtxBegin.TabStop = false;
				this.dtxBegin.Parent = this;
				this.dtxBegin.Visible = false;

				this.dtxEnd = new CDateTimeTextBox();
				this.dtxEnd.Name = "__dtE" + this.m_ConditionInfo.GetHashCode();
				this.dtxEnd.TabStop = false;
				this.dtxEnd.Parent = this;
				this.dtxEnd.Visible = false;

				this.tb4bBegin = new CTextBox4Button();
				this.tb4bBegin.Name = "__txt4B" + this.m_ConditionInfo.GetHashCode();
				this.tb4bBegin.TextBox.Enter2Tab = false;
				this.tb4bBegin.TextBox.KeyDown += delegate(object sender, KeyEventArgs e)
				{
					// Enter raises the search only when the lookup box reports no confirmed
					// selection. After the search the text is reassigned and the box is selected
					// and focused again.
					if (!this.tb4bBegin.GetSelectionConfirmed() && e.KeyCode == Keys.Enter)
					{
						if ((this.handler != null))
						{
							this.handler.Invoke(this, EventArgs.Empty);
							this.tb4bBegin.TextBox.Text = this.tb4bBegin.TextBox.Text;
							this.tb4bBegin.TextBox.Select();
							this.tb4bBegin.TextBox.Focus();
						}
					}
				};
				this.tb4bBegin.Parent = this;
				this.tb4bBegin.TextDataType = dataType;
				this.tb4bBegin.Visible = false;

				this.tb4bEnd = new CTextBox4Button();
				this.tb4bEnd.Name = "__txt4E" + this.m_ConditionInfo.GetHashCode();
				this.tb4bEnd.TextBox.Enter2Tab = false;
				this.tb4bEnd.TextBox.KeyDown += delegate(object sender, KeyEventArgs e)
				{
					if (!this.tb4bEnd.GetSelectionConfirmed() && e.KeyCode == Keys.Enter)
					{
						if ((this.handler != null))
						{
							this.handler.Invoke(this, EventArgs.Empty);
							this.tb4bEnd.TextBox.Text = this.tb4bEnd.TextBox.Text;
							this.tb4bEnd.TextBox.Select();
							this.tb4bEnd.TextBox.Focus();
						}
					}
				};
				this.tb4bEnd.Parent = this;
				this.tb4bEnd.TextDataType = dataType;
				this.tb4bEnd.Visible = false;

				this.cbxContainUnder = new CCheckBox();
				this.cbxContainUnder.TabStop = false;
				this.cbxContainUnder.Parent = this;

				this.lblOperator = new Label();
				this.lblOperator.Parent = this;

				this.lblComparer = new Label();
				this.lblComparer.Parent = this;

				// Editor choice: a DateTime column gets date pickers, a column with a non-empty
				// lookup window id gets lookup boxes, and anything else gets plain text boxes.
				if (this.m_ConditionInfo.ColumnType == typeof(DateTime))
				{//DateTime
					this.dtxBegin.Visible = true;
					this.dtxEnd.Visible = true;
				}
				else
				{//查询视窗带入的控件
					string queryWinID = this.GetQueryWinID();
					if (!string.IsNullOrEmpty(queryWinID))
					{
						this.tb4bBegin.QueryWinID = queryWinID;
						this.tb4bEnd.QueryWinID = queryWinID;

						// A missing, empty or unparsable AC_COLUMN_WIDTH setting leaves the width
						// at 0.
						int SetupAutoComplete_ColumWidth = 0;
						if (CompHelper.Information.DRP_Prop.ContainsKey("AC_COLUMN_WIDTH") && !string.IsNullOrEmpty(CompHelper.Information.DRP_Prop["AC_COLUMN_WIDTH"].ToString()))
						{
							int.TryParse(CompHelper.Information.DRP_Prop["AC_COLUMN_WIDTH"].ToString(), out SetupAutoComplete_ColumWidth);
						}
						this.tb4bBegin.SetupAutoComplete(SetupAutoComplete_ColumWidth, cp);
						this.tb4bEnd.SetupAutoComplete(SetupAutoComplete_ColumWidth, cp);
						this.tb4bBegin.Visible = true;
						this.tb4bEnd.Visible = true;
					}
					else
					{
						this.tbxEnd.Visible = true;
						this.tbxBegin.Visible = true;
					}
				}

				this.cbxContainNull = new CComboBox();
				this.cbxContainNull.TabStop = false;
				this.cbxContainNull.Parent = this;


				this.cbxContainUnder.AutoSize = true;
				if (Priratec.Global.QueryWinHelper.Version == "2.0")
					this.cbxContainUnder.Location = new Point(88, 25);
				else
					this.cbxContainUnder.Location = new Point(170, 29);
				this.cbxContainUnder.Size = new Size(61, 20);
				this.cbxContainUnder.Text = ResourceMng.CResourceManager.GetValue("CCONDITIONPANEL.UNDER");

				// The checkbox is shown when the condition asks for it or the column has a
				// complete parent/child lookup definition.
				if (this.m_ConditionInfo.ContainUnder || this.HasValueHelpWinColumn())
					this.cbxContainUnder.Visible = true;
				else
					this.cbxContainUnder.Visible = false;

				// The condition's own format is used if it has one; otherwise the format is
				// "yyyy-MM-dd".
				this.dtxBegin.CustomFormat = (this.m_ConditionInfo.Format != null && this.m_ConditionInfo.Format.Length > 0 ? this.m_ConditionInfo.Format : "yyyy-MM-dd");
				this.dtxBegin.Format = DateTimePickerFormat.Custom;
				if (Priratec.Global.QueryWinHelper.Version == "2.0")
				{
					this.dtxBegin.Location = new Point(88, 1);
					if (this.m_ConditionInfo.ConditionType == EConditionType.Range)
						this.dtxBegin.Size = new Size(96, 21);
					else
						this.dtxBegin.Size = new Size(224, 21);
				}
				else
				{
					this.dtxBegin.Location = new Point(170, 5);
					this.dtxBegin.Size = new Size(119, 21);
				}
				//显示日期操作栏
				this.dtxBegin.ShowCheckBox = true;
				// A range condition seeds from ColumnStartValue, and any other condition from
				// ColumnValue. The value is normalised to yyyy-MM-dd, and non-empty text that
				// Convert.ToDateTime cannot parse throws here.
				if (this.m_ConditionInfo.ColumnType == typeof(DateTime))
				{//DateTime
					if (this.m_ConditionInfo.ConditionType == EConditionType.Range)
					{
						if (!string.IsNullOrEmpty(this.m_ConditionInfo.ColumnStartValue))
						{
							this.dtxBegin.Text = Convert.ToDateTime(this.m_ConditionInfo.ColumnStartValue).ToString("yyyy-MM-dd");
						}
						else
						{
							this.dtxBegin.Text = "";
						}
					}
					else
					{
						if (!string.IsNullOrEmpty(this.m_ConditionInfo.ColumnValue))
						{
							this.dtxBegin.Text = Convert.ToDateTime(this.m_ConditionInfo.ColumnValue).ToString("yyyy-MM-dd");
						}
						else
						{
							this.dtxBegin.Text = "";
						}
					}

				}
				this.dtxBegin.TextChanged += this.dtxBegin_TextChanged;

				this.dtxEnd.CustomFormat = (this.m_ConditionInfo.Format != null && this.m_ConditionInfo.Format.Length > 0 ? this.m_ConditionInfo.Format : "yyyy-MM-dd");
				this.dtxEnd.Format = DateTimePickerFormat.Custom;
				if (Priratec.Global.QueryWinHelper.Version == "2.0")
				{
					if (this.m_ConditionInfo.ConditionType == EConditionType.Range)
					{
						this.dtxEnd.Location = new Point(216, 1);
						this.dtxEnd.Size = new Size(96, 21);
					}
					else
					{
						this.dtxEnd.Location = new Point(88, 25);
						this.dtxEnd.Size = new Size(224, 21);
					}
				}
				else
				{
					this.dtxEnd.Location = new Point(170, 29);
					this.dtxEnd.Size = new Size(119, 21);
				}
				//显示日期操作栏
				this.dtxEnd.ShowCheckBox = true;

				if (this.m_ConditionInfo.ColumnType == typeof(DateTime))
				{//DateTime
					if (this.m_ConditionInfo.ConditionType == EConditionType.Range)
					{
						if (!string.IsNullOrEmpty(this.m_ConditionInfo.ColumnEndValue))
						{
							this.dtxEnd.Text = Convert.ToDateTime(this.m_ConditionInfo.ColumnEndValue).ToString("yyyy-MM-dd");
						}
						else
						{
							this.dtxEnd.Text = "";
						}
					}
					else
					{
						// A single-value date condition needs no end picker.
						this.dtxEnd.Visible = false;
					}

				}
				this.dtxEnd.TextChanged += this.dtxEnd_TextChanged;

				if (Priratec.Global.QueryWinHelper.Version == "2.0")
				{
					this.tb4bBegin.Location = new Point(88, 1);
					if (this.m_ConditionInfo.ConditionType == EConditionType.Range)
						this.tb4bBegin.Size = new Size(96, 21);
					else
						this.tb4bBegin.Size = new Size(224, 20);
				}
				else
				{
					this.tb4bBegin.Location = new Point(170, 5);
					this.tb4bBegin.Size = new Size(119, 20);
				}
				// Both lookup and text boxes are seeded whichever kind is visible, so the
				// ConditionInfo getter and Reset see consistent values.
				if (this.m_ConditionInfo.ConditionType == EConditionType.Range)
				{
					this.tb4bBegin.Text = this.m_ConditionInfo.ColumnStartValue;
				}
				else
				{
					this.tb4bBegin.Text = this.m_ConditionInfo.ColumnValue;
				}

				this.tb4bBegin.TextChanged += this.TextBox4Button_TextChanged;

				if (Priratec.Global.QueryWinHelper.Version == "2.0")
				{
					if (this.m_ConditionInfo.ConditionType == EConditionType.Range)
					{
						this.tb4bEnd.Location = new Point(216, 1);
						this.tb4bEnd.Size = new Size(96, 21);
					}
					else
					{
						this.tb4bEnd.Location = new Point(88, 25);
						this.tb4bEnd.Size = new Size(224, 20);
					}
				}
				else
				{
					this.tb4bEnd.Location = new Point(170, 29);
					this.tb4bEnd.Size = new Size(119, 20);
				}

				if (this.m_ConditionInfo.ConditionType == EConditionType.Range)
				{
					this.tb4bEnd.Text = this.m_ConditionInfo.ColumnEndValue;
				}
				else
				{
					this.tb4bEnd.Visible = false;
				}

				this.tb4bEnd.TextChanged += this.TextBox4Button_TextChanged;


				//TextBox
				if (Priratec.Global.QueryWinHelper.Version == "2.0")
				{
					this.tbxBegin.Location = new Point(88, 1);
					if (this.m_ConditionInfo.ConditionType == EConditionType.Range)
						this.tbxBegin.Size = new Size(96, 21);
					else
						this.tbxBegin.Size = new Size(224, 21);
				}
				else
				{
					this.tbxBegin.Location = new Point(170, 5);
					this.tbxBegin.Size = new Size(119, 21);
				}
				if (this.m_ConditionInfo.ConditionType == EConditionType.Range)
				{
					this.tbxBegin.Text = this.m_ConditionInfo.ColumnStartValue;
				}
				else
				{
					this.tbxBegin.Text = this.m_ConditionInfo.ColumnValue;
				}

				this.tbxBegin.TextChanged += this.Text_TextChanged;

				if (Priratec.Global.QueryWinHelper.Version == "2.0")
				{
					if (this.m_ConditionInfo.ConditionType == EConditionType.Range)
					{
						this.tbxEnd.Location = new Point(216, 1);
						this.tbxEnd.Size = new Size(96, 21);
					}
					else
					{
						this.tbxEnd.Location = new Point(88, 25);
						this.tbxEnd.Size = new Size(224, 21);
					}
				}
				else
				{
					this.tbxEnd.Location = new Point(170, 29);
					this.tbxEnd.Size = new Size(119, 21);
				}

				if (this.m_ConditionInfo.ConditionType == EConditionType.Range)
				{
					this.tbxEnd.Text = this.m_ConditionInfo.ColumnEndValue;
				}
				else
				{
					this.tbxEnd.Visible = false;
				}
				this.tbxEnd.TextChanged += this.Text_TextChanged;



				// The delete button is created and positioned but stays hidden.
				this.btnDeleteCondition.AdjustImageLocation = new Point(0, 0);
				this.btnDeleteCondition.Location = new Point(285, 5);
				this.btnDeleteCondition.Size = new Size(49, 23);
				this.btnDeleteCondition.Text = ResourceMng.CResourceManager.GetValue("CCONDITIONPANEL.DELETE");
				this.btnDeleteCondition.Click += this.btnDeleteCondition_Click;
				this.btnDeleteCondition.Visible = false;

				this.cbxContainNull.DropDownStyle = ComboBoxStyle.DropDownList;
				this.cbxContainNull.Items.AddRange(new object[]{ResourceMng.CResourceManager.GetValue("CCONDITIONPANEL.ALL"),
                                      ResourceMng.CResourceManager.GetValue("CCONDITIONPANEL.NULL"),
                                      ResourceMng.CResourceManager.GetValue("CCONDITIONPANEL.NOTNULL")});
				if (isbigcolumn)
				{//大文本栏位
					this.cbxContainNull.Location = new Point(290, 5);
				}
				else
				{
					this.cbxContainNull.Location = new Point(290, 5);
				}

				this.cbxContainNull.Size = new Size(ControlHelper.ScaleByDefault(80), 20);
				this.cbxContainNull.SelectedIndexChanged += this.cbxContainNull_SelectedIndexChanged;
				// The index-changed handler is already subscribed, so starting at index 1 or 2
				// clears the values seeded above and locks the text and lookup editors.
				if (this.m_ConditionInfo.ContainNull == null)
					this.cbxContainNull.SelectedIndex = 0;
				else if (this.m_ConditionInfo.ContainNull.GetValueOrDefault() == true && this.m_ConditionInfo.ContainNull.HasValue == true)
					this.cbxContainNull.SelectedIndex = 1;
				else
					this.cbxContainNull.SelectedIndex = 2;

				// In the 2.0 layout the null-filter combo, comparer label and operator label are
				// hidden. The combo's index still feeds GetSqlWhereString.
				if (Priratec.Global.QueryWinHelper.Version == "2.0")
				{
					this.cbxContainNull.Visible = false;
				}


				this.lblComparer.Location = new Point(132, 5);
				this.lblComparer.Size = new Size(ControlHelper.ScaleByDefault(33), 23);
				this.lblComparer.TextAlign = ContentAlignment.MiddleCenter;
				// Types without a branch here, such as EndWith, leave the comparer label empty.
				if (this.m_ConditionInfo.ConditionType == EConditionType.Equal)
				{
					this.lblComparer.Text = ResourceMng.CResourceManager.GetValue("CQUERYCONDITIONFORM.EQUAL");
				}
				else if (this.m_ConditionInfo.ConditionType == EConditionType.Like)
				{
					this.lblComparer.Text = ResourceMng.CResourceManager.GetValue("CQUERYCONDITIONFORM.LIKE");
				}
				else if (this.m_ConditionInfo.ConditionType == EConditionType.StartWith)
				{
					this.lblComparer.Text = ResourceMng.CResourceManager.GetValue("CQUERYCONDITIONFORM.STARTWITH");
				}
				else if (this.m_ConditionInfo.ConditionType == EConditionType.Range)
				{
					this.lblComparer.Text = ResourceMng.CResourceManager.GetValue("CQUERYCONDITIONFORM.RANGE");
				}
				if (Priratec.Global.QueryWinHelper.Version == "2.0")
				{
					this.lblComparer.Visible = false;
				}

				this.lblOperator.BorderStyle = BorderStyle.Fixed3D;
				this.lblOperator.Location = new Point(3, 5);
				this.lblOperator.Size = new Size(30, 23);
				this.lblOperator.TextAlign = ContentAlignment.MiddleCenter;
				if (this.m_ConditionInfo.OperatorType == EOperatorType.And)
				{
					this.lblOperator.Text = ResourceMng.CResourceManager.GetValue("CQUERYCONDITIONFORM.AND");
				}
				else if (this.m_ConditionInfo.OperatorType == EOperatorType.Or)
				{
					this.lblOperator.Text = ResourceMng.CResourceManager.GetValue("CQUERYCONDITIONFORM.OR");
				}

				if (Priratec.Global.QueryWinHelper.Version == "2.0")
				{
					this.lblOperator.Visible = false;
				}
			}

			// Runs after seeding, so a preset date range type overrides the dates taken from the
			// condition.
			this.SetDateRange();
			// Runs on every parent change. Once the panel has a parent and the end picker is
			// visible, the end picker is tied to the begin picker by name and its quick-select
			// panel is built.
			this.ParentChanged += delegate(object sender, EventArgs e)
			{
				if (this.Parent != null && this.dtxEnd.Visible)
				{
					this.dtxEnd.DateRangeStartID = this.dtxBegin.Name;
					this.dtxEnd.SetupQuickSelectPanel();
				}
			};

			// Clicking toggles the selected state and swaps colours, in the classic layout only.
			this.Click += delegate(object sender, EventArgs e)
			{
				if (Priratec.Global.QueryWinHelper.Version != "2.0")
				{
					this.m_IsSelect = !this.m_IsSelect;
					this.BackColor = (this.m_IsSelect ? ForeColorFocus : ForeColorNoFocus);
					this.ForeColor = (this.m_IsSelect ? BackColorFocus : BackColorNoFocus);
				}
			};

			// Only labels that already exist at this point forward clicks. Editors and later-added
			// controls do not toggle selection.
			foreach (Control ctl in this.Controls)
			{
				if (ctl is Label)
				{
					ctl.Click += delegate(object sender, EventArgs e)
					{
						if (Priratec.Global.QueryWinHelper.Version != "2.0")
						{
							this.m_IsSelect = !this.m_IsSelect;
							this.BackColor = (this.m_IsSelect ? ForeColorFocus : ForeColorNoFocus);
							this.ForeColor = (this.m_IsSelect ? BackColorFocus : BackColorNoFocus);
						}
					};
				}
			}
		}

		/// <summary>
		/// Choosing IS NULL or IS NOT NULL empties every value editor, because a value makes no
		/// sense with those filters. Text and lookup boxes become read-only, while the date pickers
		/// are only cleared. Going back to index 0 unlocks them.
		/// </summary>
		private void cbxContainNull_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cbxContainNull.SelectedIndex > 0)
			{
				this.tbxEnd.Text = this.tbxBegin.Text = "";
				this.tb4bEnd.Text = this.tb4bBegin.Text = "";
				this.dtxEnd.Text = this.dtxBegin.Text = "";
				this.tbxEnd.ReadOnly = this.tbxBegin.ReadOnly = true;
				this.tb4bEnd.ReadOnly = this.tb4bBegin.ReadOnly = true;
			}
			else
			{
				this.tbxEnd.ReadOnly = this.tbxBegin.ReadOnly = false;
				this.tb4bEnd.ReadOnly = this.tb4bBegin.ReadOnly = false;
			}
		}

		/// <summary>
		/// Each of these four handlers only marks the panel as changed for HasChange.
		/// </summary>
		private void dtxBegin_TextChanged(object sender, EventArgs e)
		{
			hasChange = true;
		}

		private void dtxEnd_TextChanged(object sender, EventArgs e)
		{
			hasChange = true;
		}

		private void TextBox4Button_TextChanged(object sender, EventArgs e)
		{
			hasChange = true;
		}

		private void Text_TextChanged(object sender, EventArgs e)
		{
			hasChange = true;
		}

		/// <summary>
		/// Add and remove use a compare-exchange loop. The delegate is read, combined or removed,
		/// and swapped in only if no other thread replaced it meanwhile; otherwise the loop retries
		/// with the newer value.
		/// </summary>
		public event System.EventHandler FireSearch
		{
			add
			{
				System.EventHandler current = this.handler;
				System.EventHandler previous;
				do
				{
					previous = current;
					System.EventHandler updated = (System.EventHandler)System.Delegate.Combine(previous, value);
					current = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.handler, updated, previous);
				}
				while ((current != previous));
			}
			remove
			{
				System.EventHandler current = this.handler;
				System.EventHandler previous;
				do
				{
					previous = current;
					System.EventHandler updated = (System.EventHandler)System.Delegate.Remove(previous, value);
					current = System.Threading.Interlocked.CompareExchange<System.EventHandler>(ref this.handler, updated, previous);
				}
				while ((current != previous));
			}
		}
		/// <summary>
		/// The sender must be the lookup button. It is hidden again whenever it turns visible.
		/// </summary>
		private void TextBox4Button_HideButton(object sender, EventArgs e)
		{
			if((sender as Button).Visible)
				(sender as Button).Visible = false;
		}

		private void btnDeleteCondition_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Disabling makes GetSqlWhereString ignore a checked box and fall back to plain equality.
		/// Flag panels have no checkbox, so the call does nothing there.
		/// </summary>
		public void EnableUnder(bool enabled)
		{
			if (this.cbxContainUnder != null)
				this.cbxContainUnder.Enabled = enabled;
		}

		/// <summary>
		/// Presets fill the date pickers relative to the current day, and any other range type
		/// leaves them untouched. Week runs Monday to Sunday: (DayOfWeek+6)%7 counts the days since
		/// Monday, so Wednesday (3) steps back 2 and the end adds 6. Month runs from
		/// AddDays(1-Day), so day 15 steps back 14, to the first of the next month minus one day.
		/// Year runs from January 1 to December 31. Begin values in Day, Week and Month keep the
		/// current time of day.
		/// </summary>
		private void SetDateRange()
		{
			EDateRangeType dateRangeType = m_ConditionInfo.DateRangeType;
			switch (dateRangeType)
			{
				case EDateRangeType.Empty:
					this.dtxBegin.Value = null;
					this.dtxEnd.Value = null;
					break;

				case EDateRangeType.Day:
					this.dtxBegin.Value = DateTime.Now;
					this.dtxEnd.Value = DateTime.Now;
					break;

				case EDateRangeType.Week:
					this.dtxBegin.Value = DateTime.Now.AddDays(-(((int)DateTime.Now.DayOfWeek + 6) % 7));
					this.dtxEnd.Value = DateTime.Now.AddDays(-(((int)DateTime.Now.DayOfWeek + 6) % 7)).AddDays(6);
					break;

				case EDateRangeType.Month:
					this.dtxBegin.Value = DateTime.Now.AddDays(1 - DateTime.Now.Day);
					this.dtxEnd.Value = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-01")).AddMonths(1).AddDays(-1);
					break;

				case EDateRangeType.Year:
					this.dtxBegin.Value = DateTime.Parse(DateTime.Now.ToString("yyyy-01-01"));
					this.dtxEnd.Value = DateTime.Parse(DateTime.Now.ToString("yyyy-01-01")).AddYears(1).AddDays(-1);
					break;
			}
		}

		/// <summary>
		/// True only for a two-part column name on a non-default condition whose lookup field names
		/// a table, a key field and a parent field. These are the three inputs GetUpID needs to
		/// walk the hierarchy.
		/// </summary>
		private bool HasValueHelpWinColumn()
		{
			string[] fieldNames = this.m_ConditionInfo.ColumnName.Split('.');
			if (fieldNames.Length != 2)
				return false;

			if (this.m_ConditionInfo.IsDefault)
				return false;

			return this.m_queryWinField != null && !string.IsNullOrEmpty(this.m_queryWinField.TableName) && !string.IsNullOrEmpty(this.m_queryWinField.PkFieldName) && !string.IsNullOrEmpty(this.m_queryWinField.UpFieldName);
		}

		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted SQL literal. For example,
		/// O'Neil becomes O''Neil. Null passes through unchanged.
		/// </summary>
		private static string EscapeSqlValue(string value)
		{
			return value == null ? value : value.Replace("'", "''");
		}

		/// <summary>
		/// Builds the "value and its descendants" filter. It returns "" when there is no text or no
		/// lookup field. On the server it becomes an IN sub-select of the key field from
		/// SqlFuncName. That name is part of the format string, so a {0} inside it is replaced by
		/// the escaped text. Locally, the lookup's data set is loaded and GetUpID lists the keys.
		/// </summary>
		private string GetQueryDataWhere(ESourceType sourceType)
		{
			string ret = "";
			string text = "";
			if (this.tb4bBegin.Visible)
				text = this.tb4bBegin.Text;
			else if (this.tbxBegin.Visible)
				text = this.tbxBegin.Text;
			text = EscapeSqlValue(text);

			if (!string.IsNullOrEmpty(text) && this.m_queryWinField != null)
			{
				if (sourceType == ESourceType.Server)
				{
					ret = this.m_ConditionInfo.ColumnName + string.Format(" IN (SELECT {1} FROM " + this.m_queryWinField.SqlFuncName + ")", text, this.m_queryWinField.PkFieldName);
				}
				else
				{
					LocalDataItem localDataItem = LocalDataHelper.GetItemByID(this.m_queryWinField.LocalDataID);
					QueryItem sqlliteLDB = (QueryItem)localDataItem.QueryItems[0];

					DataSet dsLocalData;
					// A SQLite source without seed find fields is read with an empty query;
					// anything else comes from the cached local data set.
					if(localDataItem.IsSQLite && string.IsNullOrEmpty(sqlliteLDB.SeedFindFields))
						dsLocalData = CLocalDataManager.ExecuteDataSet(this.m_queryWinField.LocalDataID, "");
					else
						dsLocalData = CLocalDataManager.GetLocalDataSet(this.m_queryWinField.LocalDataID);

					ret = this.m_ConditionInfo.ColumnName + " IN (" + this.GetUpID(text, dsLocalData, this.m_queryWinField.TableName, this.m_queryWinField.PkFieldName, this.m_queryWinField.UpFieldName) + ")";
				}
			}
			return ret;
		}

		/// <summary>
		/// Breadth-first walk down the parent links. It starts with the quoted id, appends the keys
		/// of matching rows, then repeatedly selects rows whose parent is in the list and whose key
		/// is not, until a pass finds none. For id A with children B and C, the result is
		/// 'A','A','B','C'. The NOT IN clause stops the loop on already collected keys. A null data
		/// set returns just the quoted id.
		/// </summary>
		private string GetUpID(string id, DataSet ds, string table, string PK, string UP)
		{
			StringBuilder sb = new StringBuilder("'" + id + "'");
			if (ds != null)
			{
				DataRow[] rows = ds.Tables[table].Select(PK + " = " + sb.ToString());
				while (rows.Length > 0)
				{
					foreach (DataRow row in rows)
					{
						if (sb.ToString() != "")
							sb.Append(",");
						sb.Append("'" + row[PK].ToString() + "'");
					}
					rows = ds.Tables[table].Select(UP + " IN (" + sb.ToString() + ") AND " + PK + " NOT IN (" + sb.ToString() + ")");
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Maps the column's CLR type to the editor data type. Null, string, DateTime and any
		/// unlisted type fall back to DTText.
		/// </summary>
		private EDataType GetColumnDataType()
		{
			EDataType dataType = EDataType.DTText;
			Type type = this.m_ConditionInfo.ColumnType;
			if (type == typeof(decimal))
			{
				dataType = EDataType.DTDecimal;
			}
			else if (type == typeof(short))
			{
				dataType = EDataType.DTInt16;
			}
			else if (type == typeof(int))
			{
				dataType = EDataType.DTInt32;
			}
			else if (type == typeof(long))
			{
				dataType = EDataType.DTInt64;
			}
			else if (type == typeof(System.UInt16))
			{
				dataType = EDataType.DTUInt16;
			}
			else if (type == typeof(System.UInt32))
			{
				dataType = EDataType.DTUInt32;
			}
			else if (type == typeof(System.UInt64))
			{
				dataType = EDataType.DTUInt64;
			}
			else
			{
				dataType = EDataType.DTText;
			}
			return dataType;
		}

		/// <summary>
		/// A per-form id keyed by m_BillFormId wins over the "Default" entry. An empty result means
		/// no lookup editors are used.
		/// </summary>
		private string GetQueryWinID()
		{
			if (this.m_queryWinField != null)
			{
				if (this.m_queryWinField.QueryWinID.ContainsKey(this.m_BillFormId))
				{
					return this.m_queryWinField.QueryWinID[this.m_BillFormId];
				}
				if (this.m_queryWinField.QueryWinID.ContainsKey("Default"))
				{
					return this.m_queryWinField.QueryWinID["Default"];
				}
			}
			return "";
		}

		/// <summary>
		/// Returns "" for a column without a name, for a flag panel left on "all", and for empty
		/// inputs with no null filter. Otherwise the fragment is wrapped with its operator. For
		/// example, an And/Equal condition with text abc on the server gives " AND (COL = N'abc')",
		/// and a condition with operator None gives "   (...)".
		/// </summary>
		public string GetSqlWhereString(ESourceType sourceType,bool isSQLite = false)
		{
			string result = "";
			if (string.IsNullOrEmpty(this.m_ConditionInfo.ColumnName))
				return "";

			if (this.flagCol != null)
			{
				if (!this.rbnAll.Checked)
				{
					result = this.flagCol.GetSqlWhere(this.m_ConditionInfo.ColumnName, this.rbnPass.Checked);
				}
			}
			else
			{
				string beginVal = "";
				string valueStart = "";
				string valueEnd = "";
				if (this.dtxBegin.Visible)
				{
					beginVal = this.dtxBegin.Text;
					valueStart = this.dtxBegin.Text;
					valueEnd = this.dtxEnd.Text;
				}
				else if (this.tbxBegin.Visible)
				{
					beginVal = this.tbxBegin.Text;
					valueStart = this.tbxBegin.Text;
					valueEnd = this.tbxEnd.Text;
				}
				else
				{
					beginVal = this.tb4bBegin.Text;
					valueStart = this.tb4bBegin.Text;
					valueEnd = this.tb4bEnd.Text;
				}
				beginVal = EscapeSqlValue(beginVal);
				valueStart = EscapeSqlValue(valueStart);
				valueEnd = EscapeSqlValue(valueEnd);


				// Range bounds are compared as quoted text, and each side is added only when
				// non-empty. For example, 1 and 9 give COL>='1' AND COL<='9'.
				if (this.m_ConditionInfo.ConditionType == EConditionType.Range)
				{
					if (!string.IsNullOrEmpty(valueStart))
						result += this.m_ConditionInfo.ColumnName + ">='" + valueStart + "'";
					if (!string.IsNullOrEmpty(valueEnd))
					{
						if (result.Length > 0)
							result += " AND ";
						result += this.m_ConditionInfo.ColumnName + "<='" + valueEnd + "'";
					}
				}
				else if (!string.IsNullOrEmpty(beginVal))
				{
					// Only server SQL gets the N prefix for Unicode literals.
					string Nstr = sourceType == ESourceType.Server ? "N" : "";

					EConditionType m_ConditionType = this.m_ConditionInfo.ConditionType;
					// A Like condition on a column typed as something other than string is treated
					// as Equal.
					if (this.m_ConditionInfo.ConditionType == EConditionType.Like
						&& this.m_ConditionInfo.ColumnType != null
						&& this.m_ConditionInfo.ColumnType != typeof(string))
					{
						m_ConditionType = EConditionType.Equal;
					}

					if (m_ConditionType == EConditionType.Like || this.isbigcolumn)
					{
						// Outside server and SQLite sources, * is wrapped as [*] so the local
						// filter treats it as a literal character.
						result = this.m_ConditionInfo.ColumnName + " LIKE " + Nstr + "'%" + ((sourceType == ESourceType.Server || isSQLite) ? beginVal : beginVal.Replace("*", "[*]")) + "%'";
					}
					else if (m_ConditionType == EConditionType.StartWith)
					{
						result = this.m_ConditionInfo.ColumnName + " LIKE " + Nstr + "'" + ((sourceType == ESourceType.Server || isSQLite) ? beginVal : beginVal.Replace("*", "[*]")) + "%'";
					}
					else if (m_ConditionType == EConditionType.EndWith)
					{
						result = this.m_ConditionInfo.ColumnName + " LIKE " + Nstr + "'%" + ((sourceType == ESourceType.Server || isSQLite) ? beginVal : beginVal.Replace("*", "[*]")) + "'";
					}
					else if (m_ConditionType == EConditionType.Equal)
					{
						// The hierarchy expansion replaces the equality. Its result is "" when the
						// column has no lookup field.
						if (this.cbxContainUnder.Checked && this.cbxContainUnder.Enabled)
						{
							result = this.GetQueryDataWhere(sourceType);
						}
						else
						{
							result = this.m_ConditionInfo.ColumnName + " = " + Nstr + "'" + beginVal + "'";
						}
					}
				}
				// The null filter is combined with AND after any value filter, using the combo's
				// index contract.
				if (this.cbxContainNull.SelectedIndex == 1)
				{
					if (result.Length > 0)
						result += " AND ";
					result += this.m_ConditionInfo.ColumnName + " IS NULL";
				}
				else if (this.cbxContainNull.SelectedIndex == 2)
				{
					if (result.Length > 0)
						result += " AND ";
					result += this.m_ConditionInfo.ColumnName + " IS NOT NULL";
				}
			}
			if (!string.IsNullOrEmpty(result))
			{
				if (this.m_ConditionInfo.OperatorType == EOperatorType.And)
				{
					result = " AND (" + result + ")";
				}
				else if (this.m_ConditionInfo.OperatorType == EOperatorType.Or)
				{
					result = " OR (" + result + ")";
				}
				else
				{
					result = "   (" + result + ")";
				}
			}
			return result;
		}

		/// <summary>
		/// Setting OperatorType to None makes GetSqlWhereString wrap this panel's fragment with
		/// spaces instead of AND or OR, and the label is blanked to match.
		/// </summary>
		public void ClearOperation()
		{
			if (this.m_ConditionInfo != null)
			{
				this.m_ConditionInfo.OperatorType = EOperatorType.None;
			}
			if (this.lblOperator != null)
				this.lblOperator.Text = "";
		}

		/// <summary>
		/// Flag panels return to "all". Other panels clear every editor and the contain-under box,
		/// and setting the null filter back to index 0 also unlocks the editors through its
		/// handler.
		/// </summary>
		public void Reset()
		{
			if (this.rbnAll != null)
			{
				this.rbnAll.Checked = true;
			}
			else
			{
				this.tbxEnd.Text = string.Empty;
				this.tbxBegin.Text = string.Empty;
				this.dtxBegin.Text = string.Empty;
				this.dtxEnd.Text = string.Empty;
				this.tb4bEnd.Text = string.Empty;
				this.tb4bBegin.Text = string.Empty;
				this.cbxContainUnder.Checked = false;
				this.cbxContainNull.SelectedIndex = 0;
			}
		}

	}
}
