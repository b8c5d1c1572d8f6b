/*
 * Provides a base class for section reports that loads rows from SQL Server, reshapes them for
 * printing, and spells figures in Chinese or Vietnamese words. The constructor hooks ReportStart,
 * DataInitialize, FetchData and ReportEnd. The start handler wires per-section handlers, runs the
 * query unless a DataSet is already bound, then slices, blanks and pads the rows and computes
 * PageRows, which the DataInitialize handler turns into a page count. Section handlers clear
 * amount, price, quantity and cost text boxes according to the Rights entry of ExtendParameter,
 * and footer handlers rewrite tagged text boxes using m_DataEnd, which the fetch handler sets.
 * ConnString, ParameterValue, ExtendParameter and SqlParameter feed every query path,
 * CommonDataSet feeds the lookup helpers, and the layout load and save methods carry extra
 * properties and an ErpSettings element inside the layout XML. Signature helpers run their SQL
 * through the static OnGetErpData event supplied by the host.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using GrapeCity.ActiveReports;
using GrapeCity.ActiveReports.Data;
using GrapeCity.ActiveReports.Design;
using GrapeCity.ActiveReports.Document;
using GrapeCity.ActiveReports.Document.Section;
using GrapeCity.ActiveReports.SectionReportModel;
using Microsoft.VisualBasic;
namespace Priratec.ActiveReport9
{
	/// <summary>
	/// 类说明：ERP Report基类,要套ERP Report的子类必须从此类继承！
	/// Comments:
	///		ERP Report Base Type,
	///		All ERP Reports must inherit from this class.
	/// </summary>
	public class ReportBase9 : SectionReport
	{
		/// <summary>
		/// Chooses the default language for DX footer tags: 0 means simplified Chinese and any
		/// other value traditional, unless the tag itself names a language.
		/// </summary>
		private int _rpt_LNG = 0;		
		[Browsable(false)]
		public bool NoSql
		{
			// True once a layout's ErpSettings element has been loaded, because LoadErpSettings
			// creates the FieldTable table in this dataset; a null dataset gives false.
			get { return m_CommonDataSet!=null && m_CommonDataSet.Tables.Contains("FieldTable"); }
		}

		/// <summary>
		/// Shared lookup store. GetComp, GetPswd and the PMARK helpers read its COMP, PSWD, PMARK,
		/// PMARK_DSC and INDX tables, while the layout load and save methods fill and persist its
		/// FieldTable and SqlTable tables.
		/// </summary>
		private System.Data.DataSet m_CommonDataSet;
		/// <summary>
	/// 得到公共数据集
	/// </summary>
		[Browsable(false)]
		public System.Data.DataSet CommonDataSet
		{
			get { return m_CommonDataSet; }
			set { m_CommonDataSet=value; }
		}

		private string _rpt_PGM = ""; //param for ERP
		private string _rpt_MOD = ""; //param for ERP
		private string _rpt_DSC_CN = "";
		private string _rpt_DSC_TW = "";
		private string _rpt_DSC_EN = "";
		/// <summary>
		/// 得到和设置Sql语句=
		///  Get or set sql string
		/// </summary>
		[Browsable(false)]
		protected string SqlString
		{
			// Fallback command text, used as is when the bound data source is not a
			// SqlDBDataSource; SetDataSet overwrites it with the query found on the report passed
			// in.
			get{ return _sqlString; }
			set{ _sqlString = value;}
		}
		//sql parameters
		private System.Data.SqlClient.SqlParameter[] _pts =null;
		/// <summary>
		/// 设置参数
		/// </summary>
		public SqlParameter[] SqlParameter
		{
			// Extra parameters appended after the built-in ones on every command this class
			// builds. Each object is attached as is, and ADO.NET refuses a parameter that already
			// belongs to another command's collection.
			get{return _pts;}
			set{_pts = value;}
		}
		//desp condition from form 
		/// <summary>
		/// 得到和设置条件值
		/// Get or set parameter values
		/// </summary>
		[Browsable(false)]
		public string ParameterValue
		{
			// Bill number bound to @BIL_NO, sized at 1000 characters. In multi-bill and merge
			// modes it is instead split on ';' into one parameter per bill.
			get{return _parameterValue;}
			set{_parameterValue = value;}
		}
		/// <summary>
		/// Number of detail rows that fit on one page, computed in the start handler from the
		/// section heights. BaseActiveReport_Init divides the record count by it, and blank-row
		/// padding fills up to it.
		/// </summary>
		private int PageRows;
		/// <summary>
		/// Page count derived from m_iRecCnt and PageRows when the data is initialized.
		/// </summary>
		private int m_Pages;
		/// <summary>
		/// Record count after invoice slicing but before blank rows are added, so page math counts
		/// real rows only.
		/// </summary>
		private int m_iRecCnt;
		private int m_iCnt;
		/// <summary>
		///  是否等高
		/// </summary>
		private bool m_SameHeight = false;
		// extend parameters
		private Hashtable _extendParameter = null;
		/// <summary>
		/// Loosely typed options from the host. The keys read here are Rights, CompNo, UserNo,
		/// BilItm, isMerge and PGM. CompNo and UserNo must be present whenever a query is built
		/// from SQL, since their values are read without a check.
		/// </summary>
		[Browsable(false)]
		public Hashtable ExtendParameter
		{
			get{return _extendParameter;}
			set{_extendParameter = value;}
		}
		//database connect string
		private string _connStr = "";
		/// <summary>
		/// Get or Set ConnectString
		/// </summary>
		[Browsable(false)]
		public string ConnString
		{
			// Connection string for every SqlConnection created here. The adapter's Fill opens a
			// closed connection and closes it again, so no method opens one explicitly.
			get{return _connStr;}
			set{_connStr = value;}
		}

		private bool m_IsMultiBilNo;
		/// <summary>
	/// 是否使用多单号报表
	/// </summary>
		[Browsable(false)]
		public bool IsMultiBilNo
		{
			// When true, the start handler replaces each @BIL_NO in the query text with a comma
			// list of per-bill parameters, so the SQL should use @BIL_NO inside an IN list.
			get{return m_IsMultiBilNo;}
			set{m_IsMultiBilNo = value;}
		}

		/// <summary>
		/// Sql Command Text
		/// </summary>
		private string _sqlString = "";
		/// <summary>
		/// Command type applied to every query built here. With Text, the SQL runs as a batch,
		/// which lets the isolation-level statements wrap it.
		/// </summary>
		private CommandType _commandType = System.Data.CommandType.Text;

		//parameter value from source form
		private string _parameterValue  = "";

		/// <summary>
		/// Columns whose repeated consecutive values the start handler blanks, so each value prints
		/// only where it changes.
		/// </summary>
		private string[] sLadderViewColumns;
		/// <summary>
		/// Decimal columns whose zero or null values the start handler turns into DBNull, so they
		/// print empty.
		/// </summary>
		private string[] sClearNullColumns;
		/// <summary>
		/// Together with m_InvNum, selects a slice of rows: m_InvQty rows per part, with m_InvNum
		/// as the 1-based part number. Slicing happens only when both are nonzero.
		/// </summary>
		private int m_InvQty;
		private int m_InvNum;

		/// <summary>
		/// Digit and unit tables for Cap. The Text arrays map 0–9 to characters. The Digit arrays
		/// hold ten, hundred, thousand, ten-thousand and hundred-million, and indexes 3 and 4 are
		/// the group markers ConvertIntegral tests for. The RMB set uses the financial forms, and
		/// chnRMBUnit supplies jiao and fen.
		/// </summary>
		private readonly char[] chnGenText;
		private readonly char[] chnGenDigit;
		private readonly char[] chnRMBText;
		private readonly char[] chnRMBDigit;
		private readonly char[] chnRMBUnit;

		// 是否需要补空行
		private bool bFillBlank = true;
		/// <summary>
		/// 设置当前行的补空行标记
		/// </summary>
		/// <param name="value"></param>		
		[Category("OnlineERP")]
		[DefaultValue(true)]	
		[Description("是否补空行")]
		[Bindable(true)]
		[Browsable(true)]
		public bool FillBlank
		{
			// Whether the start handler pads the data with empty rows to fill the last page.
			// GetHeight may turn it off from section names or a footer tag before the padding step
			// reads it.
			get{return bFillBlank;}
			set
			{
				if (!bFillBlank.Equals(value))
				{
					bFillBlank = value;
				}				
			}
		}
		/// <summary>
		/// Whether the start handler resizes the paper to fit all rows instead of padding. Row
		/// slicing turns it off before GetHeight reads the section names, and Detail names
		/// containing AUTO, NOAUTO or FIX can then switch it again.
		/// </summary>
		private bool bAutoAdjustPaperHeight = false;		
		[Category("OnlineERP")]
		[DefaultValue(false)]	
		[Description("自动调整纸长，如：POS小票")]
		[Bindable(true)]
		[Browsable(true)]		
		public bool AutoAdjustPaperHeight
		{
			get{return bAutoAdjustPaperHeight;}
			set
			{
				if (!bAutoAdjustPaperHeight.Equals(value))
				{
					bAutoAdjustPaperHeight = value;
				}				
			}
		}

		/// <summary>
		/// Data field names bound by detail controls and by page header and footer controls,
		/// collected by GetHeaderValue. Padded rows get nulls for detail fields and copy the first
		/// row's values for header-only fields.
		/// </summary>
		private List<string> m_DetailFields=new List<string>();
		private List<string> m_HeaderFields = new List<string>();
		/// <summary>
		/// Data field of the group header, if any. It is used to count groups and to keep padded
		/// rows in the last group.
		/// </summary>
		private string m_GroupField = "";
		/// <summary>
		/// Column that receives the blank-below marker text on the first padded row. It is taken
		/// from a Detail section name starting with BH_.
		/// </summary>
		private string m_blankHintField = string.Empty;
		
		#region 构造函数
		/// <summary>
		/// The handlers are attached once per instance, so every run goes through the base start,
		/// initialize, fetch and end logic. Start, Init and End are protected virtual, so a derived
		/// class's override is what the event invokes.
		/// </summary>
		public ReportBase9()
		{
			ReportStart += BaseActiveReport_Start;
			DataInitialize += new EventHandler(BaseActiveReport_Init);
			FetchData += new FetchEventHandler(BaseActiveReport_Fetch);
			ReportEnd += BaseActiveReport_End;
			chnGenText = new char[] { '零', '一', '二', '三', '四', '五', '六', '七', '八', '九' };
			chnGenDigit = new char[] { '十', '百', '千', '万', '亿' };
			chnRMBText = new char[] { '零', '壹', '贰', '叁', '肆', '伍', '陆', '柒', '捌', '玖' };
			chnRMBDigit = new char[] { '拾', '佰', '仟', '萬', '億' };
			chnRMBUnit = new char[] { '角', '分' };
		}		
		#endregion

		#region 判断权限
		/// <summary>
		/// Clears a text box when the Rights string denies the group its data field belongs to.
		/// Position 0 governs fields starting AMT, DIS_CNT or TAX; position 1 fields starting UP;
		/// position 2 QTY; and position 3 CST. Only the character N denies. Because the UP test
		/// comes first, UP_STD, UP_MAIN and UP_CST follow position 1. Example: Rights YNYY blanks
		/// every UP field but keeps AMT ones. A Rights value shorter than the position read throws.
		/// </summary>
		private void SetRights(TextBox textBox)
		{
			if(_extendParameter != null && _extendParameter.ContainsKey("Rights"))
			{
				String _rights = _extendParameter["Rights"].ToString();
				if(!string.IsNullOrEmpty(textBox.DataField))
				{
					// ToUpper makes the prefix test ignore the field name's case, so amt_tot
					// matches AMT.
					if(textBox.DataField.ToUpper().StartsWith("AMT") || textBox.DataField.ToUpper().StartsWith("DIS_CNT") || textBox.DataField.ToUpper().StartsWith("TAX"))
					{					
						if(_rights.Substring(0,1) == "N")
						{
							textBox.Text = "";
						}
					}
					else if(textBox.DataField.ToUpper().StartsWith("UP"))
					{					
						if(_rights.Substring(1,1) == "N")
						{
							textBox.Text = "";
						}
					}
					else if(textBox.DataField.ToUpper().StartsWith("QTY"))
					{					
						if(_rights.Substring(2,1) == "N")
						{
							textBox.Text = "";
						}
					}
					else if(textBox.DataField.ToUpper().StartsWith("CST") || textBox.DataField.ToUpper() == "UP_STD" || textBox.DataField.ToUpper() == "UP_MAIN" || textBox.DataField.ToUpper() == "UP_CST")
					{					
						if(_rights.Substring(3,1) == "N")
						{
							textBox.Text = "";
						}
					}
				}
			}
		}
		#endregion

		#region 隐藏为空的字段
		/// <summary>
		/// Makes every control in a Detail section as tall as its tallest one, when the section
		/// name contains SAMEHEIGHT or m_SameHeight is set. Example: controls of height 0.2 and
		/// 0.35 both become 0.35.
		/// </summary>
		private void ReportBase_BeforePrint(object sender, System.EventArgs e)
		{
			GrapeCity.ActiveReports.SectionReportModel.Detail _detail = sender as GrapeCity.ActiveReports.SectionReportModel.Detail;
			
			if (_detail.Name.IndexOf("SAMEHEIGHT") > -1 || m_SameHeight == true)
			{
				if (_detail != null)
				{
					double _height = 0;
					foreach (GrapeCity.ActiveReports.SectionReportModel.ARControl oneControl in _detail.Controls)
					{
						if (oneControl != null)
						{
							if (_height < oneControl.Height)
							{
								_height = oneControl.Height;
							}
						}
					}

					foreach (GrapeCity.ActiveReports.SectionReportModel.ARControl oneControl in _detail.Controls)
					{
						if (oneControl != null)
						{
							oneControl.Height = (float) _height;
						}
					}
				}
			}			
		}
		private int pageCurrent = 0;
		private int pageTotal = 0;
		private bool m_DataEnd = false;
		/// <summary>
		/// Shared BeforePrint handler for page, group and report footers. It picks the sender's
		/// controls, applies SetRights to each text box, then reads the box's Tag as ';'-separated
		/// commands: DX rewrites the printed number in words, and LASTPAGE controls what shows
		/// before the data ends. pageCurrent counts the group and page footers printed.
		/// </summary>
		private void Footer_BeforePrint(object sender, System.EventArgs e)
		{
			GrapeCity.ActiveReports.SectionReportModel.ControlCollection _Controls = null;
			GrapeCity.ActiveReports.SectionReportModel.GroupFooter _groughFooter = sender as GrapeCity.ActiveReports.SectionReportModel.GroupFooter;
			if (_groughFooter != null)
			{
				pageCurrent += 1;
				_Controls = _groughFooter.Controls;
			}

			GrapeCity.ActiveReports.SectionReportModel.PageFooter _pageFooter = sender as GrapeCity.ActiveReports.SectionReportModel.PageFooter;
			if (_pageFooter != null)
			{
				if(_groughFooter == null)
				{
					pageCurrent += 1;
				}
				_Controls = _pageFooter.Controls;
			}

			GrapeCity.ActiveReports.SectionReportModel.ReportFooter _reportFooter = sender as GrapeCity.ActiveReports.SectionReportModel.ReportFooter;
			if (_reportFooter != null)
			{				
				_Controls = _reportFooter.Controls;
			}
			
			// Any other section type leaves nothing to process.
			if (_Controls == null) return;

			for(int i=0;i<_Controls.Count;i++)
			{
				GrapeCity.ActiveReports.SectionReportModel.TextBox _textbox = _Controls[i] as GrapeCity.ActiveReports.SectionReportModel.TextBox;
				if (_textbox != null)
					this.SetRights(_textbox);

				if (_textbox != null && _textbox.Tag != null)
				{
					#region Tag
					// Tags are uppercased, so dx and DX behave alike. The unit suffix read later
					// comes from the unmodified Tag and keeps its case.
					String strTag = _textbox.Tag.ToString().ToUpper();

					foreach (String oneTag in strTag.Split(';'))
					{
						String strSQL = oneTag.Trim();
						#region DX 
						if (strSQL.StartsWith("DX"))
						{
							// 先检查是否有语言标记
							AcReportLangType langType = _rpt_LNG == 0 ? AcReportLangType.CHS : AcReportLangType.CHT;
							if (strSQL.StartsWith("DX_CHT"))
							{
								langType = AcReportLangType.CHT;
							}
							else if (strSQL.StartsWith("DX_VN"))
							{
								langType = AcReportLangType.VN;
							}
							if (langType == AcReportLangType.VN)
							{
								// Vietnamese text drops everything from the first '.' on and
								// spells the integer digits. The remaining string must be digits
								// only, since getVndmoney parses it.
								String money = _textbox.Text;
								if (money.IndexOf(".") >= 0)
								{
									money = money.Substring(0, money.IndexOf("."));
								}
								_textbox.Text = VietnameseConvert.getVndmoney(money);
							}
							else
							{
								// A bracketed number picks one digit. In DX[n], a positive n
								// counts positions from the right of the integer part, and a
								// negative n takes the |n|-th decimal digit. Example: for the text
								// 1234.56, DX[2] gives index 4 − 2 = 2, digit 3, shown as its
								// financial numeral, and DX[-1] gives decimal digit 5. A bracket
								// that does not hold an integer falls back to whole-value
								// conversion.
								int iStart = strSQL.IndexOf('[') + 1;
								int iEnd = strSQL.IndexOf(']');
								string subParam = string.Empty;
								int subParamInt = 0;
								bool hasSubPara = false;
								if (iStart > -1 && iEnd > -1)
								{
									try
									{
										subParam = strSQL.Substring(iStart, iEnd - iStart);
										subParamInt = System.Convert.ToInt32(subParam);
										hasSubPara = true;
									}
									catch
									{
										hasSubPara = false;
									}
								}
								if (hasSubPara)
								{
									string controlValue = _textbox.Text;
									int dotIndex = controlValue.IndexOf(".");
									string intPart = string.Empty;
									string decPart = string.Empty;
									if (dotIndex > -1)
									{
										decPart = controlValue.Substring(dotIndex + 1);
										intPart = controlValue.Substring(0, dotIndex);
									}
									else
									{
										intPart = controlValue;
									}
									char c = ' ';
									int index = 0;
									if (subParamInt > 0)
									{
										index = intPart.Length - subParamInt;
										// An out-of-range position blanks the box and moves on to
										// the next tag command. This includes DX[0], which yields
										// index -1 against the decimals.
										if (intPart.Length == 0 || index < 0 || index > intPart.Length - 1)
										{
											_textbox.Text = string.Empty;
											continue;
										}
										c = intPart[index];
									}
									else
									{
										index = Math.Abs(subParamInt) - 1;
										if (decPart.Length == 0 || index < 0 || index > decPart.Length - 1)
										{
											_textbox.Text = string.Empty;
											continue;
										}
										if (subParamInt < 0)
										{
											c = decPart[index];
										}
									}
									if (c != ' ')
									{
										_textbox.Text = ChineseConvert.NumToChinese(c).ToString();
									}
								}
								else
								{
									// Fields whose name contains QTY are treated as quantities and
									// spelled with 点 before the decimals; every other field is
									// treated as money. Text that does not parse counts as 0.
									bool isInt = _textbox.DataField.ToUpper().IndexOf("QTY") >= 0;

									decimal fvalue = 0;
									decimal.TryParse(_textbox.Text, out fvalue);

									// A tag with exactly one '|' supplies a unit: it is appended
									// after a quantity, or used in place of 元 for money. Whole
									// money values end with 整; with no unit, 100 gives 壹佰元 and
									// then 壹佰元整.
									string[] Coins = _textbox.Tag.ToString().Split('|');
									if (Coins.Length == 2)
									{
										if (isInt)
										{
											// 数量保留2位小数时，小数点后以零计
											_textbox.Text = ChineseConvert.FormatToNumber(Convert.ToDouble(fvalue).ToString(), langType) + Coins[1];
										}
										else
										{
											_textbox.Text = ChineseConvert.FormatToCurrency(fvalue, Coins[1], langType);
											if (fvalue % 1 == 0 && !_textbox.Text.EndsWith("整"))
											{
												_textbox.Text = _textbox.Text + "整";
											}
										}
									}
									else
									{
										if (isInt)
										{
											_textbox.Text = ChineseConvert.FormatToNumber(Convert.ToDouble(fvalue).ToString(), langType);
										}
										else
										{
											_textbox.Text = ChineseConvert.FormatToCurrency(fvalue, "元", langType);
											if (fvalue % 1 == 0 && !_textbox.Text.EndsWith("整"))
											{
												_textbox.Text = _textbox.Text + "整";
											}
										}
									}
								}
							}
						}
						#endregion

						#region LASTPAGE
						// Applies only in a page footer. Once the fetch handler has seen the end
						// of the data, the box is shown. Before that, LASTPAGE[text] prints the
						// bracket content instead, and a bare LASTPAGE hides the box. The bracket
						// text comes from the uppercased tag.
						if (strSQL.StartsWith("LASTPAGE") && _pageFooter != null)
						{
							int iStart = strSQL.IndexOf('[') + 1;
							int iEnd = strSQL.IndexOf(']');
							string subParam = string.Empty;
							if (iStart > -1 && iEnd > -1)
							{
								subParam = strSQL.Substring(iStart, iEnd - iStart);
							}
							if (m_DataEnd)
							{
								_textbox.Visible = true;
							}
							else if (subParam != string.Empty)
							{
								_textbox.Text = subParam;
							}
							else
							{
								_textbox.Visible = false;
							}
						}
						#endregion					
					}
					#endregion
				}
			}
		}

		/// <summary>
		/// Applies the rights check to header text boxes as each page header formats.
		/// </summary>
		private void ReportPageHeader_Format(object sender, System.EventArgs e)
		{
			GrapeCity.ActiveReports.SectionReportModel.PageHeader _pageHeader = sender as GrapeCity.ActiveReports.SectionReportModel.PageHeader;
			
			for(int i=0;i<_pageHeader.Controls.Count;i++)
			{
				GrapeCity.ActiveReports.SectionReportModel.TextBox _textbox = _pageHeader.Controls[i] as GrapeCity.ActiveReports.SectionReportModel.TextBox;
				if (_textbox != null)
					this.SetRights(_textbox);
			}
		}

		/// <summary>
		/// Applies the same rights check to every text box of each detail row as it formats.
		/// </summary>
		private void ReportPageDetail_Format(object sender, System.EventArgs e)
		{
			GrapeCity.ActiveReports.SectionReportModel.Detail _detail = sender as GrapeCity.ActiveReports.SectionReportModel.Detail;
			
			for(int i=0;i<_detail.Controls.Count;i++)
			{
				GrapeCity.ActiveReports.SectionReportModel.TextBox _textbox = _detail.Controls[i] as GrapeCity.ActiveReports.SectionReportModel.TextBox;
				if (_textbox != null)
					this.SetRights(_textbox);
			}
		}

		/// <summary>
		/// Counts formatted page footers in pageTotal, then applies the rights check to the
		/// footer's text boxes.
		/// </summary>
		private void ReportPageFooter_Format(object sender, System.EventArgs e)
		{
			pageTotal += 1;

			GrapeCity.ActiveReports.SectionReportModel.PageFooter _pageFooter = sender as GrapeCity.ActiveReports.SectionReportModel.PageFooter;
			
			for(int i=0;i<_pageFooter.Controls.Count;i++)
			{
				GrapeCity.ActiveReports.SectionReportModel.TextBox _textbox = _pageFooter.Controls[i] as GrapeCity.ActiveReports.SectionReportModel.TextBox;
				if (_textbox != null)
					this.SetRights(_textbox);
			}
		}
		#endregion

		#region SetDataSet
		/// <summary>
		///  设置数据集
		/// </summary>
		/// <param name="_OBJRep"></param>
		/// <param name="TypeId"></param>
		/// <returns></returns>
		public object SetDataSet(object _OBJRep, string TypeId)
		{
			// Prepares a report object for data. TypeId 4 marks a SectionReport: its
			// SqlDBDataSource query, if any, becomes the SQL, and SetDatasource binds the result.
			// Any other value treats the object as a PageReport: the first data set's command text
			// is taken, and the query runs later, when the engine raises LocateDataSource.
			if(TypeId.Equals("4"))
			{
				GrapeCity.ActiveReports.SectionReport _default = _OBJRep as GrapeCity.ActiveReports.SectionReport;
				SqlDBDataSource sqlSource = _default.DataSource as SqlDBDataSource;
				if (sqlSource != null)
				{
					_sqlString = sqlSource.SQL;
				}
				return this.SetDatasource(_default);
			}
			else
			{
				GrapeCity.ActiveReports.PageReport _pageReport = _OBJRep as GrapeCity.ActiveReports.PageReport;
				this._sqlString = (string)_pageReport.Report.DataSets[0].Query.CommandText;

				_pageReport.Document.LocateDataSource += new GrapeCity.ActiveReports.LocateDataSourceEventHandler(OnLocateDataSource);
				return _pageReport;
			}
		}
		#endregion

		#region 加载最终水晶报表时的数据连接
		/// <summary>
		/// 加载最终水晶报表时的数据连接
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		private void OnLocateDataSource(object sender, LocateDataSourceEventArgs args)
		{
			// Supplies data to a page report on request. The SQL's <%NAME%> placeholders become
			// @NAME, so <%BIL_NO%> binds to the @BIL_NO parameter added below. ExtendParameter
			// must hold CompNo and UserNo. Only the first result table is handed back.
			DataSet ds = new DataSet();
			SqlConnection MyConn = new SqlConnection(this._connStr);
			SqlCommand cmd = MyConn.CreateCommand();
			cmd.CommandType = this._commandType;
			if (this._sqlString != null)
			{		
				// The query runs between statements that switch the session to READ UNCOMMITTED
				// and back. The read therefore does not wait on locks held by writers, but it may
				// see uncommitted rows.
				cmd.CommandText = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED " + this._sqlString.Replace("<%", "@").Replace("%>", "") + " SET TRANSACTION ISOLATION LEVEL READ COMMITTED";
				SqlParameter bilNoPar = new SqlParameter("@BIL_NO", this.ParameterValue);
				bilNoPar.Size = 1000;
				cmd.Parameters.Add(bilNoPar);

				cmd.Parameters.Add(new SqlParameter("@COMPNO", this.ExtendParameter["CompNo"].ToString()));
				cmd.Parameters.Add(new SqlParameter("@USER_NO", this.ExtendParameter["UserNo"].ToString()));
				if (this.ExtendParameter.ContainsKey("BilItm"))
				{
					cmd.Parameters.Add(new SqlParameter("@BIL_ITM", this.ExtendParameter["BilItm"].ToString()));
				}
			}
			else
			{
				cmd.CommandText = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED " + this._sqlString + " SET TRANSACTION ISOLATION LEVEL READ COMMITTED";
			}
			if (this._pts != null)
			{
				foreach (SqlParameter pa in this._pts)
				{
					cmd.Parameters.Add(pa);
				}
			}
			
			SqlDataAdapter da = new SqlDataAdapter();
			da.SelectCommand = cmd;
			ds = new DataSet();
			da.Fill(ds);
			args.Data = ds.Tables[0];
		}

		/// <summary>
		/// 多单号以参数列表传入
		/// </summary>
		/// <param name="cmd"></param>
		/// <returns></returns>
		private string AddBilNoListParameters(SqlCommand cmd)
		{
			// Expands a ';'-separated bill list into numbered parameters and returns their names
			// joined by commas. Example: A;B adds @BIL_NO_LIST0 = A and @BIL_NO_LIST1 = B, and
			// returns @BIL_NO_LIST0,@BIL_NO_LIST1. An empty value still yields one parameter
			// holding an empty string.
			string[] bilNos = this.ParameterValue.Split(';');
			List<string> names = new List<string>();
			for (int i = 0; i < bilNos.Length; i++)
			{
				string name = "@BIL_NO_LIST" + i;
				cmd.Parameters.Add(new SqlParameter(name, bilNos[i]));
				names.Add(name);
			}
			return string.Join(",", names.ToArray());
		}
		#endregion

		#region SetDatasource
		/// <summary>
		/// Builds the command the same way as the page-report path, but binds the result directly.
		/// The DataSet becomes the report's DataSource, and its first table's name, which the
		/// adapter sets to Table, becomes the DataMember.
		/// </summary>
		private SectionReport SetDatasource(SectionReport secReport)
		{
			DataSet ds = new DataSet();
			SqlConnection MyConn = new SqlConnection(this._connStr);
			SqlCommand cmd = MyConn.CreateCommand();
			cmd.CommandType = this._commandType;
			if (this._sqlString != null)
			{				
				cmd.CommandText = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED " + this._sqlString.Replace("<%", "@").Replace("%>", "") + " SET TRANSACTION ISOLATION LEVEL READ COMMITTED";
				SqlParameter bilNoPar = new SqlParameter("@BIL_NO", this.ParameterValue);
				bilNoPar.Size = 1000;				
				cmd.Parameters.Add(bilNoPar);
				
				cmd.Parameters.Add(new SqlParameter("@COMPNO", this.ExtendParameter["CompNo"].ToString()));
				cmd.Parameters.Add(new SqlParameter("@USER_NO", this.ExtendParameter["UserNo"].ToString()));
				if (this.ExtendParameter.ContainsKey("BilItm"))
				{
					cmd.Parameters.Add(new SqlParameter("@BIL_ITM", this.ExtendParameter["BilItm"].ToString()));
				}
			}
			else
			{
				cmd.CommandText = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED " + this._sqlString + " SET TRANSACTION ISOLATION LEVEL READ COMMITTED";
			}
			if (this._pts != null)
			{
				foreach (SqlParameter pa in this._pts)
				{
					cmd.Parameters.Add(pa);
				}
			}			
			
			SqlDataAdapter da = new SqlDataAdapter();
			da.SelectCommand = cmd;
			ds = new DataSet();
			da.Fill(ds);

			secReport.DataMember = ds.Tables[0].TableName;
			secReport.DataSource = ds;
			return secReport;
		}
		#endregion

		#region 取COMP值 GetComp
		/// <summary>
		/// 取COMP值
		/// </summary>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		public string GetComp(string fieldName)
		{
			// Reads a column from the first row of COMP. An empty string comes back when the
			// dataset, table, column or row is missing.
			if (m_CommonDataSet != null && m_CommonDataSet.Tables.Contains("COMP") && m_CommonDataSet.Tables["COMP"].Columns.Contains(fieldName))
			{
				if (m_CommonDataSet.Tables["COMP"].Rows.Count > 0)
				{
					return m_CommonDataSet.Tables["COMP"].Rows[0][fieldName].ToString();
				}
			}
			return "";
		}
		#endregion

		#region 取PSWD值 GetPswdString
		/// <summary>
		/// 取PSWD值
		/// </summary>
		/// <param name="fieldName"></param>
		/// <returns></returns>
		public string GetPswd(string fieldName)
		{
			// Reads a column from the first row of PSWD in the same way, with an empty string for
			// anything missing.
			if (m_CommonDataSet != null && m_CommonDataSet.Tables.Contains("PSWD") &&m_CommonDataSet.Tables["PSWD"].Columns.Contains(fieldName))
			{
				if (m_CommonDataSet.Tables["PSWD"].Rows.Count > 0)
				{
					return m_CommonDataSet.Tables["PSWD"].Rows[0][fieldName].ToString();
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Picks the PSWD row whose USR equals usr, instead of the first row. The value is placed
		/// inside a quoted filter expression.
		/// </summary>
		public string GetPswd(string usr, string fieldName)
		{
			if (m_CommonDataSet != null && m_CommonDataSet.Tables.Contains("PSWD") && m_CommonDataSet.Tables["PSWD"].Columns.Contains(fieldName))
			{
				DataRow[] r = m_CommonDataSet.Tables["PSWD"].Select(string.Format("USR = '{0}'", usr));
				if (r.Length > 0)
				{
					return r[0][fieldName].ToString();
				}
			}
			return "";
		}
		#endregion

		/// <summary>
		/// Returns ParameterValue unchanged, including a ';'-separated multi-bill list.
		/// </summary>
		public string GetBIL_NO()
		{
			return this.ParameterValue;
		}

		#region PMARK表头
		/// <summary>
		/// PMARK表头
		/// </summary>
		/// <param name="itm"></param>
		/// <returns></returns>
		public string GetPMarkHeaderText(int itm)
		{
			// Returns the DSC of the PMARK row whose ITM equals itm, or an empty string.
			if (CommonDataSet != null)
			{
				if (m_CommonDataSet.Tables.Contains("PMARK"))
				{
					DataTable dt = m_CommonDataSet.Tables["PMARK"];
					DataRow[] rows = dt.Select(string.Format("ITM = {0}", itm));
					if (rows.Length > 0)
					{
						return rows[0]["DSC"].ToString();
					}
				}
			}
			return "";
		}
		#endregion

		#region PMARK表身文本
		/// <summary>
		/// 取得批号字典中的值
		/// </summary>
		/// <param name="prdNo"></param>
		/// <param name="prdMark"></param>
		/// <param name="itm"></param>
		/// <returns></returns>
		public string GetPMarkDetailText(string prdNo, string prdMark, int itm)
		{
			// Passes an empty idx, which only matters for segment types filtered by category.
			return GetPMarkDetailText(prdNo, prdMark, "", itm);
		}
		/// <summary>
		/// 取得批号字典中的值
		/// </summary>
		/// <param name="prdNo"></param>
		/// <param name="prdMark"></param>
		/// <param name="itm"></param>
		/// <returns></returns>
		public string GetPMarkDetailText(string prdNo, string prdMark, string idx, int itm)
		{
			// Decodes one segment of a batch mark. PMARK rows, ordered by ITM, describe
			// consecutive segments of SIZE characters; the loop sums the sizes before the wanted
			// ITM into iStart and counts those segments in c. Example: rows ITM 1 SIZE 3 and ITM 2
			// SIZE 2, with mark ABC12 and itm 2, give iStart 3, c 1 and value 12. When COMP's
			// TZ_SPLIT is set, the mark is split on that character instead, so ABC-12 also yields
			// 12.
			if (!string.IsNullOrEmpty(prdMark) && CommonDataSet != null)
			{
				if (m_CommonDataSet.Tables.Contains("PMARK"))
				{
					DataRow[] rows = m_CommonDataSet.Tables["PMARK"].Select("","ITM");
					DataRow rowFind = null;
					int iStart = 0;
					int c = 0;
					string tz_s = GetComp("TZ_SPLIT");
					foreach (DataRow row in rows)
					{
						if (Convert.ToInt32(row["ITM"]) == itm)
						{
							rowFind = row;
							break;
						}
						iStart += Convert.ToInt32(row["SIZE"]);
						c++;
					}
					if (rowFind != null)
					{
						// The length check applies only to fixed-width marks. A separated mark
						// skips it, and a missing segment becomes an empty string.
						if (prdMark.Length >= iStart + Convert.ToInt32(rowFind["SIZE"]) || !string.IsNullOrEmpty(tz_s))
						{
							string tableName = "PMARK_DSC";
							string idxFilter = "";
							// TYPE picks the description table and filter. 0 uses PMARK_DSC with
							// no filter, 1 uses PMARK_DSC1 filtered by product, and 2 uses
							// PMARK_DSC2 filtered by IDX1. 3 uses PMARK_DSC2, and any other type
							// uses PMARK_DSC plus the type; both of these are filtered by the
							// category and its ancestors.
							if (rowFind["TYPE"].ToString() != "0")
							{
								if (rowFind["TYPE"].ToString() == "3")
								{
									tableName += "2";
								}
								else
								{
									tableName += rowFind["TYPE"].ToString();
								}
								if (rowFind["TYPE"].ToString() == "1") //按客户+型号过滤
								{
									idxFilter = string.Format("AND PRD_NO = '{0}'", prdNo);
								}
								else if (rowFind["TYPE"].ToString() == "2") //按码体过滤
								{
									idxFilter = string.Format("AND IDX1 = '{0}'", idx);
								}
								else // 按品类过滤
								{
									// Climbs the INDX tree through IDX_UP from idx to the root,
									// ORing one IDX1 test per level onto 1<>1. That seed is always
									// false and only starts the OR chain. Without an INDX table,
									// the filter stays (1<>1 ) and matches nothing.
									List<string> idxList = new List<string>();
									idxList.Add(idx);
									idxFilter = " AND (1<>1 ";
									if (m_CommonDataSet.Tables.Contains("INDX"))
									{
										DataRow[] IDXRows = m_CommonDataSet.Tables["INDX"].Select("IDX_NO='" + idx + "'");
										while (IDXRows.Length > 0 && !string.IsNullOrEmpty(IDXRows[0]["IDX_UP"].ToString()))
										{
											idx = IDXRows[0]["IDX_UP"].ToString();
											IDXRows = m_CommonDataSet.Tables["INDX"].Select("IDX_NO='" + idx + "'");
											idxList.Add(idx);
										}
										foreach (var item in idxList)
										{
											idxFilter = idxFilter + " OR IDX1='" + item + "'";
										}
									}
									idxFilter += ")";
								}
							}
							string sValue = string.Empty;
							if (string.IsNullOrEmpty(tz_s))
							{
								sValue = prdMark.Substring(iStart, Convert.ToInt32(rowFind["SIZE"])).Trim();
							}
							else
							{
								// Convert.ToChar needs TZ_SPLIT to be exactly one character. The
								// piece index c follows the ITM order of the PMARK rows.
								string[] spdList = prdMark.Split(Convert.ToChar(tz_s));
								sValue = (spdList.Length > c ? spdList[c] : string.Empty);
							}
							// The chosen table must exist in CommonDataSet, and only the first
							// matching row's DSC is used.
							DataRow[] rows2 = m_CommonDataSet.Tables[tableName].Select(string.Format("FLDNAME = '{0}' AND VALUE = '{1}'", rowFind["FLDNAME"].ToString(), sValue) + idxFilter);
							if (rows2.Length > 0)
							{
								return rows2[0]["DSC"].ToString();
							}
						}
					}
				}
			}
			return "";
		}
		#endregion

		#region 从报表实例中读取报表定义(默认读取文件)
		/// <summary>
		/// Loads a layout from a stream in two passes. The base class reads the layout itself; then
		/// the stream is rewound and parsed again as XML so LoadProperty and LoadErpSettings can
		/// pick up the extra attributes and the ErpSettings element. The stream must be seekable,
		/// and its text is decoded as UTF-16 unless a byte order mark says otherwise.
		/// </summary>
		public void LoadLayoutExtend(Stream stream)
		{
			System.Xml.XmlReader _xmlReader = System.Xml.XmlReader.Create(stream);			
			base.LoadLayout(_xmlReader);

			System.Xml.XmlDocument doc=new XmlDocument();
			stream.Position = 0;
			using (System.Xml.XmlTextReader r = new System.Xml.XmlTextReader(new StreamReader(stream, System.Text.Encoding.Unicode)))
			{
				// A null resolver stops the reader from fetching external DTDs or entities while
				// parsing.
				r.XmlResolver = null;
				doc.Load(r);
				LoadProperty(doc);
				LoadErpSettings(doc);
				if(doc is System.IDisposable)
				{
					((System.IDisposable)doc).Dispose();
				}
			}
		}
		#endregion

		#region 从报表实例中读取报表定义(默认读取文件)
		/// <summary>
		/// Makes the same two passes over a file. The XML reader takes the encoding from the file
		/// itself.
		/// </summary>
		public void LoadLayoutExtend(string fileName)
		{
			base.LoadLayout(fileName);
			System.Xml.XmlDocument doc=new XmlDocument();
			using (System.Xml.XmlTextReader r = new System.Xml.XmlTextReader(fileName))
			{
				r.XmlResolver = null;
				doc.Load(r);
				LoadProperty(doc);
				LoadErpSettings(doc);
				if(doc is System.IDisposable)
				{
					((System.IDisposable)doc).Dispose();
				}
			}			
		}
		#endregion

		#region 保存报表定义
		/// <summary>
		/// Saves through a memory stream, so the extra attributes and ErpSettings can be inserted
		/// into the XML the base class produced before the result reaches the caller's stream.
		/// </summary>
		public void SaveLayoutExtend(Stream stream)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				base.SaveLayout(ms);
				ms.Position = 0;
				System.Xml.XmlDocument doc = new XmlDocument();
				using (System.Xml.XmlTextReader r = new System.Xml.XmlTextReader(new StreamReader(ms, System.Text.Encoding.Unicode)))
				{
					doc.Load(r);
					SaveProperty(doc);
					SaveErpSettings(doc);
					doc.Save(stream);
					if (doc is System.IDisposable)
					{
						((System.IDisposable)doc).Dispose();
					}
				}
			}
		}
		#endregion

		#region 保存报表定义
		/// <summary>
		/// Writes the file, reads it back, adds the extras and overwrites it. The reader's using
		/// block ends before doc.Save, so the file is no longer open for reading when it is
		/// rewritten.
		/// </summary>
		public void SaveLayoutExtend(string fileName)
		{
			base.SaveLayout(fileName);
			System.Xml.XmlDocument doc = new XmlDocument();
			using (System.Xml.XmlTextReader r= new System.Xml.XmlTextReader(fileName))
			{
				doc.Load(r);
			}
			SaveProperty(doc);
			SaveErpSettings(doc);
			doc.Save(fileName);
			if (doc is System.IDisposable)
			{
				((System.IDisposable)doc).Dispose();
			}
		}
		#endregion

		#region 保存ERP数据集定义
		/// <summary>
		/// Persists CommonDataSet's field and SQL definitions as an ErpSettings child appended to
		/// the layout root, only when both FieldTable and SqlTable exist. Pgm is written only when
		/// non-empty, and Text with SqlItm only for fields of Type 3. LoadErpSettings reads these
		/// attributes back under the same names.
		/// </summary>
		private void SaveErpSettings(System.Xml.XmlDocument layoutDoc)
		{
			if(this.m_CommonDataSet != null)
			{
				if(this.m_CommonDataSet.Tables.Contains("FieldTable") && this.m_CommonDataSet.Tables.Contains("SqlTable"))
				{
					XmlElement pSettingsNode = layoutDoc.CreateElement("ErpSettings");
                
					foreach(System.Data.DataRow dr in this.m_CommonDataSet.Tables["FieldTable"].Select())
					{
						XmlElement pFieldNode = layoutDoc.CreateElement("Field");
						pFieldNode.SetAttribute("Type", dr["Type"].ToString());
						pFieldNode.SetAttribute("DataField", dr["DataField"].ToString());
						if(dr["Pgm"].ToString() != "")
						{
							pFieldNode.SetAttribute("Pgm", dr["Pgm"].ToString());
						}
						if(dr["Type"].ToString() == "3")
						{
							pFieldNode.SetAttribute("Text", dr["Text"].ToString());
							pFieldNode.SetAttribute("SqlItm", dr["SqlItm"].ToString());
						}
						pSettingsNode.AppendChild(pFieldNode);
					}

					foreach(System.Data.DataRow dr in this.m_CommonDataSet.Tables["SqlTable"].Select())
					{
						XmlElement pFieldNode = layoutDoc.CreateElement("SqlSource");
						pFieldNode.SetAttribute("Itm", dr["Itm"].ToString());
						pFieldNode.SetAttribute("Sql", dr["Sql"].ToString());
						pSettingsNode.AppendChild(pFieldNode);
					}
					layoutDoc.DocumentElement.AppendChild(pSettingsNode);
				}
			}

		}
		#endregion

		#region 读取ERP数据集定义
		/// <summary>
		/// 读取ERP数据集定义
		/// </summary>
		/// <param name="layoutDoc"></param>
		private void LoadErpSettings(System.Xml.XmlDocument layoutDoc)
		{
			// Rebuilds FieldTable and SqlTable from the layout's ErpSettings element. It creates
			// CommonDataSet and the tables when needed and clears them otherwise, so a second load
			// replaces rather than appends. Field nodes must carry Type and DataField, and
			// SqlSource nodes Sql and Itm. Itm and SqlItm go through Convert.ToInt16, so values
			// outside -32768 to 32767 throw. Missing optional attributes default to an empty
			// string or 0.
			if(layoutDoc.SelectSingleNode("//ErpSettings") != null)
			{
				XmlNode pSettingsNode = layoutDoc.SelectSingleNode("//ErpSettings");
				if(pSettingsNode != null)
				{
					if(this.m_CommonDataSet == null)
					{
						this.m_CommonDataSet = new DataSet();
					}
					#region 字段列表
					if(!this.m_CommonDataSet.Tables.Contains("FieldTable"))
					{
						DataTable pFieldTable = this.m_CommonDataSet.Tables.Add("FieldTable");
						pFieldTable.Columns.Add("Pgm");							
						pFieldTable.Columns.Add("Type");
						pFieldTable.Columns.Add("DataField");
						pFieldTable.Columns.Add("Text");
						pFieldTable.Columns.Add("SqlItm", typeof(int));
					}
					else
					{
						this.m_CommonDataSet.Tables["FieldTable"].Clear();
					}
					#endregion
					#region SQL列表
					if(!this.m_CommonDataSet.Tables.Contains("SqlTable"))
					{
						DataTable pSqlTable = this.m_CommonDataSet.Tables.Add("SqlTable");
						pSqlTable.Columns.Add("Itm", typeof(int));
						pSqlTable.Columns.Add("Sql");
					}
					else
					{
						this.m_CommonDataSet.Tables["SqlTable"].Clear();
					}
					#endregion

					// Child nodes other than Field and SqlSource are skipped.
					foreach(XmlNode xnode in pSettingsNode.ChildNodes)
					{
						if(xnode.Name == "Field")
						{
							string pType = xnode.Attributes["Type"].Value;
							string pDataField = xnode.Attributes["DataField"].Value;
							string pText = "";
							if(xnode.Attributes["Text"]!=null)
							{
								pText = xnode.Attributes["Text"].Value;
							}
							int pSqlItm = 0;
							if(xnode.Attributes["SqlItm"]!=null)
							{
								pSqlItm = Convert.ToInt16(xnode.Attributes["SqlItm"].Value);
							}
							string  pPgm = "";
							if(xnode.Attributes["Pgm"]!=null)
							{
								pPgm = xnode.Attributes["Pgm"].Value;
							}

							DataRow pFieldRow = m_CommonDataSet.Tables["FieldTable"].NewRow();
							pFieldRow["Pgm"] = pPgm;
							pFieldRow["Type"] = pType;
							pFieldRow["DataField"] = pDataField;
							pFieldRow["Text"] = pText;
							pFieldRow["SqlItm"] = pSqlItm;
							this.m_CommonDataSet.Tables["FieldTable"].Rows.Add(pFieldRow);
						}
						else if(xnode.Name == "SqlSource")
						{
							string pSql = xnode.Attributes["Sql"].Value;
							int pItm = Convert.ToInt16(xnode.Attributes["Itm"].Value);
							DataRow pSqlRow = m_CommonDataSet.Tables["SqlTable"].NewRow();
							pSqlRow["Itm"] = pItm;
							pSqlRow["Sql"] = pSql;
							m_CommonDataSet.Tables["SqlTable"].Rows.Add(pSqlRow);
						}
					}
				}
			}
		}

		#endregion

		#region PageReport
		/// <summary>
		/// Serializes a page report to RDL text and appends the same ErpSettings element
		/// SaveErpSettings writes, so section and page layouts store field and SQL definitions
		/// alike. The whole document is returned as its InnerXml string.
		/// </summary>
		public static string ToPageReportString(PageReport pageReport, System.Data.DataSet commonDataSet)
		{
			string strReport = pageReport.ToRdlString();
			System.Xml.XmlDocument doc = new XmlDocument();
			doc.LoadXml(strReport);

			if (commonDataSet != null)
			{
				if (commonDataSet.Tables.Contains("FieldTable") && commonDataSet.Tables.Contains("SqlTable"))
				{
					XmlElement pSettingsNode = doc.CreateElement("ErpSettings");

					foreach (System.Data.DataRow dr in commonDataSet.Tables["FieldTable"].Select())
					{
						XmlElement pFieldNode = doc.CreateElement("Field");
						pFieldNode.SetAttribute("Type", dr["Type"].ToString());
						pFieldNode.SetAttribute("DataField", dr["DataField"].ToString());
						if (dr["Pgm"].ToString() != "")
						{
							pFieldNode.SetAttribute("Pgm", dr["Pgm"].ToString());
						}
						if (dr["Type"].ToString() == "3")
						{
							pFieldNode.SetAttribute("Text", dr["Text"].ToString());
							pFieldNode.SetAttribute("SqlItm", dr["SqlItm"].ToString());
						}
						pSettingsNode.AppendChild(pFieldNode);
					}

					foreach (System.Data.DataRow dr in commonDataSet.Tables["SqlTable"].Select())
					{
						XmlElement pFieldNode = doc.CreateElement("SqlSource");
						pFieldNode.SetAttribute("Itm", dr["Itm"].ToString());
						pFieldNode.SetAttribute("Sql", dr["Sql"].ToString());
						pSettingsNode.AppendChild(pFieldNode);
					}
					doc.DocumentElement.AppendChild(pSettingsNode);
				}
			}

			return doc.InnerXml;
		}

		/// <summary>
		/// Builds the report from the RDL text, then parses the same text again for ErpSettings and
		/// fills commonDataSet as LoadErpSettings does. commonDataSet must not be null when the
		/// element is present; when the element is absent, the dataset is left untouched.
		/// </summary>
		public static PageReport FromPageReportString(string rdlString, System.Data.DataSet commonDataSet)
		{
			using (StringReader reader = new StringReader(rdlString))
			{
				PageReport pageReport = new PageReport(reader);

				System.Xml.XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.LoadXml(rdlString);
				if (doc.SelectSingleNode("//ErpSettings") != null)
				{
					XmlNode pSettingsNode = doc.SelectSingleNode("//ErpSettings");
					if (pSettingsNode != null)
					{						
						#region 字段列表
						if (!commonDataSet.Tables.Contains("FieldTable"))
						{
							DataTable pFieldTable = commonDataSet.Tables.Add("FieldTable");
							pFieldTable.Columns.Add("Pgm");
							pFieldTable.Columns.Add("Type");
							pFieldTable.Columns.Add("DataField");
							pFieldTable.Columns.Add("Text");
							pFieldTable.Columns.Add("SqlItm", typeof(int));
						}
						else
						{
							commonDataSet.Tables["FieldTable"].Clear();
						}
						#endregion
						#region SQL列表
						if (!commonDataSet.Tables.Contains("SqlTable"))
						{
							DataTable pSqlTable = commonDataSet.Tables.Add("SqlTable");
							pSqlTable.Columns.Add("Itm", typeof(int));
							pSqlTable.Columns.Add("Sql");
						}
						else
						{
							commonDataSet.Tables["SqlTable"].Clear();
						}
						#endregion

						foreach (XmlNode xnode in pSettingsNode.ChildNodes)
						{
							if (xnode.Name == "Field")
							{
								string pType = xnode.Attributes["Type"].Value;
								string pDataField = xnode.Attributes["DataField"].Value;
								string pText = "";
								if (xnode.Attributes["Text"] != null)
								{
									pText = xnode.Attributes["Text"].Value;
								}
								int pSqlItm = 0;
								if (xnode.Attributes["SqlItm"] != null)
								{
									pSqlItm = Convert.ToInt16(xnode.Attributes["SqlItm"].Value);
								}
								string pPgm = "";
								if (xnode.Attributes["Pgm"] != null)
								{
									pPgm = xnode.Attributes["Pgm"].Value;
								}

								DataRow pFieldRow = commonDataSet.Tables["FieldTable"].NewRow();
								pFieldRow["Pgm"] = pPgm;
								pFieldRow["Type"] = pType;
								pFieldRow["DataField"] = pDataField;
								pFieldRow["Text"] = pText;
								pFieldRow["SqlItm"] = pSqlItm;
								commonDataSet.Tables["FieldTable"].Rows.Add(pFieldRow);
							}
							else if (xnode.Name == "SqlSource")
							{
								string pSql = xnode.Attributes["Sql"].Value;
								int pItm = Convert.ToInt16(xnode.Attributes["Itm"].Value);
								DataRow pSqlRow = commonDataSet.Tables["SqlTable"].NewRow();
								pSqlRow["Itm"] = pItm;
								pSqlRow["Sql"] = pSql;
								commonDataSet.Tables["SqlTable"].Rows.Add(pSqlRow);
							}
						}
					}
				}
				return pageReport;
			}
		}

		/// <summary>
		/// Returns 1 when the dataset holds FieldTable, meaning definitions loaded from a layout,
		/// and 2 for any other dataset or for null.
		/// </summary>
		public static int GetDataType(System.Data.DataSet commonDataSet)
		{
			if (commonDataSet == null)
				return 2;

			if (commonDataSet.Tables.Contains("FieldTable"))
				return 1;
			else
				return 2;
		}
		#endregion

		#region ConvertFromAR3Content
		/// <summary>
		/// Plain text replacement on layout XML: a UTF-8 encoding declaration becomes UTF-16, and
		/// the custom paper name is renamed. Only these exact double-quoted spellings are matched.
		/// </summary>
		public static string ConvertFromAR3Content(string ar3Content)
		{
			return ar3Content.Replace("encoding=\"UTF-8\"", "encoding=\"UTF-16\"")
			.Replace("PaperName=\"Custom paper\"", "PaperName=\"ARCustomForm\"");
		}
		#endregion

		#region 取人民币大写
		/// <summary>
		/// Spells money in financial numerals through Cap; negative amounts make CheckDigit throw.
		/// </summary>
		public string GetUpAmtn(decimal pAmtn)
		{
			return Cap(pAmtn.ToString(), true);
		}
		/// <summary>
		/// Replaces every 圆 with the given unit, including the one inside 圆整.
		/// </summary>
		public string GetUpAmtn(decimal pAmtn, string unit)
		{
			return Cap(pAmtn.ToString(), true).Replace("圆", unit);
		}
		#endregion

		#region CAP
		/// <summary>
		/// CAP
		/// </summary>
		/// <param name="strDigit">数值，注意负数时不要带负号</param>
		/// <param name="bToRMB">true转换为RMB</param>
		/// <returns></returns>
		public string Cap(string strDigit, bool bToRMB)
		{
			// Cap runs three steps: CheckDigit validates the range, ExtractSign strips one sign,
			// and ConvertNumber writes the integral and fractional parts. Example: 12.5 gives
			// 壹拾贰圆伍角 in money mode and 十二点五 in general mode. Empty input counts as 0.
			if (string.IsNullOrEmpty(strDigit))
			{
				strDigit = "0";
			}
			CheckDigit(ref strDigit, bToRMB);

			System.Text.StringBuilder strResult= new System.Text.StringBuilder();

			ExtractSign(ref strResult, ref strDigit, bToRMB);

			ConvertNumber(ref strResult, ref strDigit, bToRMB);

			return strResult.ToString();
		}
		/// <summary>
		/// 读取XML值
		/// </summary>
		/// <param name="xmlContent"></param>
		/// <param name="xpath"></param>
		/// <returns></returns>
		public string GetXML(string xmlContent, string xpath)
		{
			// Parses the XML and evaluates the XPath with the document's first child as the
			// context node, returning the matched node's inner text. Sentinel strings tell the
			// cases apart: NULL when nothing matches, ERROR when parsing or the XPath fails, and
			// an empty string for empty input.
			if (!string.IsNullOrEmpty(xmlContent))
			{
				try
				{
					System.Xml.XmlDocument doc = new XmlDocument();
					doc.XmlResolver = null;
					doc.LoadXml(xmlContent);
					System.Xml.XmlNode xnode = doc.FirstChild.SelectSingleNode(xpath);
					if (xnode != null)
					{
						return xnode.InnerText;
					}
					else
					{
						return "NULL";
					}
				}
				catch
				{
					return "ERROR";
				}
			}
			else
			{
				return "";
			}
		}
		/// <summary>
		/// 转换数字
		/// </summary>
		/// <param name="strResult"></param>
		/// <param name="strDigit"></param>
		/// <param name="bToRMB"></param>
		protected void ConvertNumber(ref StringBuilder strResult, ref string strDigit, bool bToRMB)
		{
			// Writes the integral part, then the fraction. Without a dot, the money form ends in
			// 圆整, so 12 gives 壹拾贰圆整. A leading dot writes 零 first in general mode and nothing in
			// money mode. A trailing dot, as in 12., is handled like no fraction.
			int iDotPosition;
			if (-1 == (iDotPosition = strDigit.IndexOf('.')))
			{
				strResult.Append(ConvertIntegral(strDigit, bToRMB));
				if (bToRMB)
				{
					strResult.Append("圆整");
				}
				return;
			}
			if (0 == iDotPosition)
			{
				if (!bToRMB)
				{
					strResult.Append('零');
				}
			}
			else
			{
				strResult.Append(ConvertIntegral(strDigit.Substring(0, iDotPosition), bToRMB));
			}

			if (strDigit.Length - 1 != iDotPosition)
			{
				if (bToRMB)
				{
					// In money mode, an integral part that came out as a lone 零, as for 0.5, is
					// dropped instead of being followed by 圆, so the result is just 伍角.
					if (0 != iDotPosition)
					{
						if (1 == strResult.Length && "零" == strResult.ToString())
						{
							strResult.Remove(0, 1);
						}
						else
						{
							strResult.Append('圆');
						}
					}
				}
				else
				{
					strResult.Append('点');
				}
				string strFractional;
				if ((strFractional = ConvertFractional(strDigit.Substring(iDotPosition + 1),
					bToRMB)).Length != 0)
				{
					// A money fraction starting with 零 loses it when nothing precedes it: 0.05
					// gets 零伍分 from ConvertFractional and prints 伍分.
					if (bToRMB && 0 == strResult.Length && "零" == strFractional.Substring(0, 1))
					{
						strResult.Append(strFractional.Substring(1));
					}
					else
					{
						strResult.Append(strFractional);
					}
				}
				// Zero fraction digits leave the text ending in 圆, which then gets 整, so 12.00
				// gives 壹拾贰圆整. An all-zero value such as 0.00 leaves nothing and becomes 零圆整.
				if (bToRMB)
				{
					if (0 == strResult.Length)
					{
						strResult.Append("零圆整");
						return;
					}
					if ("圆" == strResult.ToString().Substring(
						strResult.Length - 1, 1))
					{
						strResult.Append('整');
						return;
					}
				}
			}
			else
			{
				if (bToRMB)
				{
					strResult.Append("圆整");
				}
			}
		}
		/// <summary>
		/// 检查是否小数
		/// </summary>
		/// <param name="strDigit"></param>
		/// <param name="bToRMB"></param>
		private void CheckDigit(ref string strDigit, bool bToRMB)
		{
			// 判断是否数字
			decimal dSource;
			// Parses only to validate, turning format errors into a generic Exception; the string
			// itself is not changed. Money must be at least 0 and below 10^16. General values must
			// lie strictly between -10^16 and 10^16.
			try
			{
				dSource = decimal.Parse(strDigit);
			}
			catch (FormatException)
			{
				throw new Exception("输入数字的格式不正确。");
			}
			catch (Exception ex)
			{
				throw ex;
			}
			// 判断是否超出范围
			if (bToRMB)
			{
				if (dSource >= (decimal)1E16)
				{
					throw new Exception("输入数字太大，超出范围。");
				}
				if (dSource < 0)
				{
					throw new Exception("不允许人民币为负值。");
				}
			}
			else
			{
				if (dSource <= (decimal)-1E16 || dSource >= (decimal)1E16)
				{
					throw new Exception("输入数字太大或太小，超出范围。");
				}
			}
		}
		/// <summary>
		/// 提取正负号
		/// </summary>
		/// <param name="strResult"></param>
		/// <param name="strDigit"></param>
		/// <param name="bToRMB"></param>
		protected void ExtractSign(ref StringBuilder strResult, 
			ref string strDigit, bool bToRMB)
		{
			// 注意正负号
			if ("+" == strDigit.Substring(0, 1))
			{
				// A leading + is simply dropped. Each branch returns, so at most one sign is
				// removed in total.
				strDigit = strDigit.Substring(1);
				return;
			}
			if ("-" == strDigit.Substring(0, 1))
			{
				if (!bToRMB)
				{
					strResult.Append('负');
				}
				strDigit = strDigit.Substring(1);
				return;
			}
			// Trailing signs are accepted as well: 5- becomes 5 and, in general mode only, writes
			// 负 first.
			if ("+" == strDigit.Substring(strDigit.Length - 1, 1))
			{
				strDigit = strDigit.Substring(0, strDigit.Length - 1);
				return;
			}
			if ("-" == strDigit.Substring(strDigit.Length - 1, 1))
			{
				if (!bToRMB)
				{
					strResult.Append('负');
				}
				strDigit = strDigit.Substring(0, strDigit.Length - 1);
			}
		}

		/// <summary>
		/// 转换整数部分
		/// </summary>
		/// <param name="strIntegral"></param>
		/// <param name="bToRMB"></param>
		/// <returns></returns>
		protected string ConvertIntegral(string strIntegral, bool bToRMB)
		{
			// long.Parse also drops leading zeros, so 007 is handled as 7.
			char[] Integral = long.Parse(strIntegral).ToString().ToCharArray();
			StringBuilder strResult = new StringBuilder();
			int DigitPos = Integral.Length - 1;
			char[] chnText;
			char[] chnDigit;
			if (bToRMB)
			{
				chnText = chnRMBText;
				chnDigit = chnRMBDigit;
			}
			else
			{
				chnText = chnGenText;
				chnDigit = chnGenDigit;
			}
			int i = 0;
			// The first pass writes each digit except the last, followed by its position
			// character. Positions 1 to 3 within a group take ten, hundred or thousand; positions
			// 4 and 12 take the ten-thousand marker and position 8 the hundred-million marker.
			// Example: 1005 in money mode gives 壹仟零佰零拾伍. The last digit is written only when it is
			// nonzero or is the only digit.
			for (; i < Integral.Length - 1; i++)
			{
				strResult.Append(chnText[Integral[i] - '0']);

				if (0 == DigitPos % 4)
				{
					if (4 == DigitPos || 12 == DigitPos)
					{
						strResult.Append(chnDigit[3]);
					}
					if (8 == DigitPos)
					{
						strResult.Append(chnDigit[4]);
					}
				}
				else
				{
					strResult.Append(chnDigit[DigitPos % 4 - 1]);
				}
				DigitPos--;
			}
			if ('0' != Integral[Integral.Length - 1] || 1 == Integral.Length)
			{
				strResult.Append(chnText[Integral[i] - '0']);
			}

			string strDigit;
			i = 0;
			// The second pass collapses runs of 零 plus a unit. A run that does not end at a group
			// marker becomes a single 零; one that ends at a marker keeps the marker and drops the
			// 零. Example: 壹仟零佰零拾伍 becomes 壹仟零伍, and general 100000 goes from 一十零万零千零百零十 to 一十万.
			while (i < strResult.Length)
			{
				int j = i;
				bool bContainSiWan = false;
				for (; j < strResult.Length - 1 &&
					"零" == strResult.ToString().Substring(j, 1); j += 2)
				{
					strDigit = strResult.ToString().Substring(j + 1, 1);
					if (chnDigit[3].ToString() == strDigit ||
						chnDigit[4].ToString() == strDigit)
					{
						bContainSiWan = true;
						break;
					}
				}
				if (j != i)
				{
					strResult = strResult.Remove(i, j - i);
					if (i <= strResult.Length - 1 && !bContainSiWan)
					{
						strResult = strResult.Insert(i, "零");
						i++;
					}
				}
				if (bContainSiWan)
				{
					strResult = strResult.Remove(i, 1);
					i++;
				}
				else
				{
					i += 2;
				}
			}

			// When a whole ten-thousand group is zero, the hundred-million marker ends up directly
			// before the ten-thousand one. The pair shrinks to hundred-million, with 零 inserted if
			// a nonzero digit follows.
			strDigit = chnDigit[4].ToString() + chnDigit[3].ToString();
			int iPos = strResult.ToString().IndexOf(strDigit);
			if (-1 != iPos)
			{
				if (strResult.Length - 2 != iPos &&
					iPos + 2 < strResult.Length &&
					"零" != strResult.ToString().Substring(iPos + 2, 1))
				{
					strResult = strResult.Replace(strDigit, chnDigit[4].ToString(), iPos, 2);
					strResult = strResult.Insert(iPos + 1, "零");
				}
				else
				{
					strResult = strResult.Replace(strDigit, chnDigit[4].ToString(), iPos, 2);
				}
			}
			// General mode writes 十二 rather than 一十二, so 100000 ends as 十万.
			if (!bToRMB && strResult.Length > 1 && "一十" ==
				strResult.ToString().Substring(0, 2))
			{
				strResult = strResult.Remove(0, 1);
			}
			return strResult.ToString();
		}

		/// <summary>
		/// 转换小数部分
		/// </summary>
		/// <param name="strFractional"></param>
		/// <param name="bToRMB"></param>
		/// <returns></returns>
		protected string ConvertFractional(string strFractional, bool bToRMB)
		{
			// Money mode takes at most two digits, as jiao and fen, ignoring the rest, and trims
			// zeros: 50 gives 伍角, 05 gives 零伍分 and 00 gives an empty string. General mode spells
			// every digit. Each character must be a digit.
			char[] Fractional = strFractional.ToCharArray();
			StringBuilder strResult = new StringBuilder();
			int i;
			if (bToRMB)
			{
				for (i = 0; i < Math.Min(2, Fractional.Length); i++)
				{
					strResult.Append(chnRMBText[Fractional[i] - '0']);
					strResult.Append(chnRMBUnit[i]);
				}
				if ("零分" == strResult.ToString().Substring(strResult.Length - 2, 2))
				{
					strResult.Remove(strResult.Length - 2, 2);
				}
				if ("零角" == strResult.ToString().Substring(0, 2))
				{
					if (2 == strResult.Length)
					{
						strResult.Remove(0, 2);
					}
					else
					{
						strResult.Remove(1, 1);
					}
				}
			}
			else
			{
				for (i = 0; i < Fractional.Length; i++)
				{
					strResult.Append(chnGenText[Fractional[i] - '0']);
				}
			}
			return strResult.ToString();
		}
		#endregion

		#region 获取签名
		/// <summary>
		/// Doubles single quotes so the value fits inside a quoted SQL literal, so a'b becomes
		/// a''b; null passes through.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Fetches a user's signature picture through OnGetErpData. It returns the first row's PIC
		/// as bytes, or null when there is no row. The event must have a subscriber, since the
		/// result set is read unconditionally.
		/// </summary>
		public byte[] GetSign(string usr)
		{
			string sql = @"SELECT U.PIC,P.NAME FROM USRSIGN U LEFT JOIN DB_PSWD P ON U.USR=P.USR WHERE U.USR = '" + SqlText(usr) + "'";
			DataSet ds = null;
			if (OnGetErpData != null)
			{
				ds = OnGetErpData(sql);
			}

			if (ds.Tables[0].Rows.Count > 0)
			{
				return ds.Tables[0].Rows[0]["PIC"] as byte[];
			}
			else
			{
				return null;
			}
		}
		#endregion

		#region 生成图像
		/// <summary>
		/// Renders the text centered on a 400 by 200 white bitmap in black Arial of the given size.
		/// The drawing objects are disposed here; the returned bitmap belongs to the caller.
		/// </summary>
		public Image CreateImage(string text, bool isBold, int fontSize)
		{
			int width = 400;
			int height = 200;
			Font font;
			if (isBold)
			{
				font = new Font("Arial", fontSize, FontStyle.Bold);
			}
			else
			{
				font = new Font("Arial", fontSize, FontStyle.Regular);
			}
			SolidBrush brush = new SolidBrush(Color.Black);
			StringFormat format = new StringFormat(System.Drawing.StringFormatFlags.NoClip);
			format.Alignment = System.Drawing.StringAlignment.Center;
			format.LineAlignment = System.Drawing.StringAlignment.Center;
			Bitmap bitmap = new Bitmap(width, height);
			Graphics g = Graphics.FromImage(bitmap);
			g.Clear(Color.White);
			RectangleF r = new RectangleF(0f, 0f, width, height);
			g.DrawString(text, font, brush, r, format);
			g.Dispose();
			font.Dispose();
			brush.Dispose();
			format.Dispose();
			return bitmap;
		}
		#endregion

		#region 获取领用/出库/入库签名名称
		/// <summary>
		/// Sends two queries in one batch; only the second result set, the bill's SH_LIST rows, is
		/// scanned. Rows are taken by ITM descending, so the most recent row whose SH_ITM matches
		/// decides. If its YN is Y, the checker's NAME is looked up and returned; otherwise the
		/// result is an empty string.
		/// </summary>
		public string GetMySignText(string bilId, string bilNo, string itm)
		{
			string sql = @"SELECT MOB_ID, DTSH_NO, VER_NO FROM SH_DJ WHERE BIL_ID = '" + SqlText(bilId) + @"' AND BIL_NO = '" + SqlText(bilNo) + @"';SELECT ITM, YN, SH_ITM, CHK_MAN FROM SH_LIST WHERE BIL_ID = '" + SqlText(bilId) + @"' AND BIL_NO = '" + SqlText(bilNo) + @"';";
			DataSet ds = null;
			if (OnGetErpData != null)
			{
				ds = OnGetErpData(sql);
			}
			if (ds != null)
			{
				DataRow[] rows = ds.Tables[1].Select("", "ITM DESC");
				foreach (DataRow row in rows)
				{
					if (row["SH_ITM"].ToString() == itm.Trim())
					{
						if (row["YN"].ToString() == "Y")
						{
							sql = "SELECT NAME FROM DB_PSWD WHERE USR = '" + SqlText(row["CHK_MAN"].ToString()) + "'";
							DataSet ds2 = null;
							if (OnGetErpData != null)
							{
								ds2 = OnGetErpData(sql);
							}
							if (ds != null && ds2.Tables[0].Rows.Count > 0)
							{
								return ds2.Tables[0].Rows[0]["NAME"].ToString();
							}
						}
						return "";
					}
				}
			}
			return "";
		}
		/// <summary>
		/// Returns a checker's signature picture. When the bill's CHK_ROUTE is T, itm is a 1-based
		/// position among the effective approvals. Otherwise itm is matched against SH_ITM, as in
		/// GetMySignText.
		/// </summary>
		public byte[] GetMySignStream(string bilId, string bilNo, string itm)
		{
			string sql = @"SELECT CHK_ROUTE FROM MF_SHLC WHERE BIL_ID='" + SqlText(bilId) + @"' AND MOB_ID=(SELECT TOP 1 MOB_ID FROM SH_DJ WHERE BIL_ID = '" + SqlText(bilId) + @"' AND BIL_NO ='" + SqlText(bilNo) + @"');SELECT ITM, YN, YN1,SH_ITM, CHK_MAN,CHK_MAN_MAIN FROM SH_LIST WHERE BIL_ID ='" + SqlText(bilId) + @"' AND BIL_NO ='" + SqlText(bilNo) + @"';";
			DataSet ds = null;
			if (OnGetErpData != null)
			{
				ds = OnGetErpData(sql);
			}
			if (ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["CHK_ROUTE"].ToString() == "T")
			{
				Dictionary<string,DataRow> dicDelRows = new Dictionary<string, DataRow>();
				List<DataRow> listRows = new List<DataRow>();
				string key = "";
				// Rows arrive newest first. A row with an empty YN registers its
				// SH_ITM;CHK_MAN_MAIN key, and the next older row with that key is skipped and the
				// key released. Remaining rows approved by YN or YN1 are inserted at the front, so
				// listRows ends oldest first. Example: approvals at ITM 1, 3 and 5 with nothing
				// skipped give [1, 3, 5], and itm 2 picks ITM 3's CHK_MAN.
				foreach (DataRow row in ds.Tables[1].Select("", "ITM DESC"))
				{
					key = string.Format("{0};{1}", row["SH_ITM"].ToString(), row["CHK_MAN_MAIN"].ToString());
					if (string.IsNullOrEmpty(row["YN"].ToString()))
					{
						if (!dicDelRows.ContainsKey(key))
						{
							dicDelRows.Add(key, row);
						}
						continue;
					}
					if (dicDelRows.ContainsKey(key))
					{
						dicDelRows.Remove(key);
						continue;
					}
					if (row["YN"].ToString() == "Y" || row["YN1"].ToString() == "Y")
					{
						listRows.Insert(0, row);
						continue;
					}
				}
				int it = 0;
				if (!string.IsNullOrEmpty(itm))
				{
					// A non-numeric itm leaves the position at 0, which leads to a null result.
					int.TryParse(itm, out it);
				}
				if (it > 0 && listRows.Count >= it)
				{
					sql = "SELECT PIC FROM USRSIGN WHERE USR = '" + SqlText(listRows[it - 1]["CHK_MAN"].ToString()) + "'";
					DataSet ds2 = null;
					if (OnGetErpData != null)
					{
						ds2 = OnGetErpData(sql);
					}
					if (ds2.Tables[0].Rows.Count > 0)
					{
						return (byte[])ds2.Tables[0].Rows[0]["PIC"];
					}
				}
			}
			else
			{
				DataRow[] rows = ds.Tables[1].Select("", "ITM DESC");
				foreach (DataRow row in rows)
				{
					if (row["SH_ITM"].ToString() == itm.Trim())
					{
						if (row["YN"].ToString() == "Y")
						{
							sql = "SELECT PIC FROM USRSIGN WHERE USR = '" + SqlText(row["CHK_MAN"].ToString()) + "'";
							DataSet ds2 = null;
							if (OnGetErpData != null)
							{
								ds2 = OnGetErpData(sql);
							}
							if (ds2.Tables[0].Rows.Count > 0)
							{
								return (byte[])ds2.Tables[0].Rows[0]["PIC"];
							}
						}
						return null;
					}
				}
			}
		
			return null;
		}
		#endregion

		#region 转化繁体
		/// <summary>
		/// Converts the text to traditional characters through the VB StrConv function with the
		/// locale id passed in; FormatString makes the same call.
		/// </summary>
		public string FormatTc(string text)
		{
			return Strings.StrConv(text, VbStrConv.TraditionalChinese, 2052);
		}
		#endregion

		#region 扩展属性
		/// <summary>
		/// Names of public properties stored as attributes of the layout's root element. They are
		/// looked up by reflection on the runtime type, and names without a matching public
		/// property are skipped.
		/// </summary>
		private readonly string[] EXTENDPROPERTY = new string[] { "AutoAdjustPaperHeight", "FillBlank", "LadderViewColumns", "ClearNullColumns", "SameHeight" };

		/// <summary>
		/// Writes string arrays joined with commas and other values with ToString, so booleans
		/// appear as True or False. A null value writes no attribute.
		/// </summary>
		private void SaveProperty(System.Xml.XmlDocument layoutDoc)
		{
			System.Xml.XmlAttributeCollection Attrs = layoutDoc.DocumentElement.Attributes;
			PropertyInfo info=null;
			Type t = this.GetType();
			object tmpv;
			foreach (string str in EXTENDPROPERTY)
			{
				info = t.GetProperty(str);
				if (info != null)
				{
					tmpv = info.GetValue(this,null);
					if (tmpv != null)
					{
						if (tmpv is string[])
						{
							layoutDoc.DocumentElement.SetAttribute(str, string.Join(",", tmpv as string[]));
						}
						else
						{
							layoutDoc.DocumentElement.SetAttribute(str, info.GetValue(this, null).ToString());
						}
					}
				}
			}
		}

		/// <summary>
		/// Reverses SaveProperty. Arrays are split on ',', so an element that contained a comma
		/// comes back as two. Booleans go through Convert.ToBoolean, and anything else is assigned
		/// as a string, so only string, string[] and bool properties load. Absent attributes leave
		/// the property untouched.
		/// </summary>
		private void LoadProperty(System.Xml.XmlDocument layoutDoc)
		{
			System.Xml.XmlAttributeCollection Attrs = layoutDoc.DocumentElement.Attributes;
			System.Xml.XmlNode attri = null;
			PropertyInfo info = null;
			Type t = this.GetType();
			foreach (string str in EXTENDPROPERTY)
			{
				attri = Attrs.GetNamedItem(str);
				if (attri != null)
				{
					info = t.GetProperty(str);
					if (info != null)
					{
						if (info.PropertyType.FullName == "System.String[]")
						{
							info.SetValue(this, attri.Value.Split(','), null);
						}
						else if (info.PropertyType.FullName == "System.Boolean")
						{
							info.SetValue(this, Convert.ToBoolean(attri.Value), null);
						}
						else
						{
							info.SetValue(this, attri.Value, null);
						}
					}
				}
			}
		}
		#endregion

		#region 获取各种头尾高度
		/// <summary>
		/// Sums section heights per kind and reads switches from section names. A Detail name
		/// containing FB disables padding. NOAUTO disables auto height, otherwise AUTO enables it,
		/// and FIX disables it afterwards, so AUTOFIX ends disabled. A name starting with BH_ sets
		/// the blank-hint column to the rest of the name. A page footer tagged NO_BLANK also
		/// disables padding. Name tests are case-sensitive.
		/// </summary>
		private void GetHeight(out float pageHeaderHeight, out float reportHeaderHeight,
			out float groupHeaderHeight, out float detailHeight, out float pageFooterHeight, out float reportFooterHeight,
			out float groupFooterHeight)
		{
			float PAGEHEADERHEIGHT = 0;
			float REPORTHEADERHEIGHT = 0;
			float GROUPHEADERHEIGHT = 0;
			float DETAILHEIGHT = 0;
			float PAGEFOOTERHEIGHT = 0;
			float REPORTFOOTERHEIGHT = 0;
			float GROUPFOOTERHEIGHT = 0;
			if (this.Sections != null)
			{
				int cnt = this.Sections.Count;
				for (int i = 0; i < cnt; i++)
				{
					// Sections are matched by full type name, so subclasses of these section types
					// fall to the default case.
					string tp = this.Sections[i].GetType().ToString();

					switch (tp)
					{
						case "GrapeCity.ActiveReports.SectionReportModel.PageHeader":
							PAGEHEADERHEIGHT = PAGEHEADERHEIGHT + ((PageHeader)this.Sections[i]).Height;
							break;
						case "GrapeCity.ActiveReports.SectionReportModel.ReportHeader":
							REPORTHEADERHEIGHT = REPORTHEADERHEIGHT + ((ReportHeader)this.Sections[i]).Height;
							break;
						case "GrapeCity.ActiveReports.SectionReportModel.GroupHeader":
							GROUPHEADERHEIGHT = GROUPHEADERHEIGHT + ((GroupHeader)this.Sections[i]).Height;
							break;
						case "GrapeCity.ActiveReports.SectionReportModel.Detail":
							DETAILHEIGHT = DETAILHEIGHT + ((Detail)this.Sections[i]).Height;

							if (!string.IsNullOrEmpty(Sections[i].Name) && Sections[i].Name.IndexOf("FB") >= 0)
							{
								bFillBlank = false;
							}
							if (!string.IsNullOrEmpty(Sections[i].Name) && Sections[i].Name.IndexOf("NOAUTO") >= 0)
							{
								bAutoAdjustPaperHeight = false;
							}
							else
								if (!string.IsNullOrEmpty(Sections[i].Name) && Sections[i].Name.IndexOf("AUTO") >= 0)
								{
									bAutoAdjustPaperHeight = true;
								}

							if (!string.IsNullOrEmpty(Sections[i].Name) && Sections[i].Name.IndexOf("FIX") >= 0)
							{
								bAutoAdjustPaperHeight = false;
							}
							if (!string.IsNullOrEmpty(Sections[i].Name) && Sections[i].Name.StartsWith("BH_"))
							{
								m_blankHintField = Sections[i].Name.Substring(3);
							}
							break;
						case "GrapeCity.ActiveReports.SectionReportModel.PageFooter":
							PAGEFOOTERHEIGHT = PAGEFOOTERHEIGHT + ((PageFooter)this.Sections[i]).Height;
							if (((PageFooter)this.Sections[i]).Tag != null && ((PageFooter)this.Sections[i]).Tag.ToString() == "NO_BLANK")
							{
								FillBlank = false;
							}
							break;
						case "GrapeCity.ActiveReports.SectionReportModel.ReportFooter":
							REPORTFOOTERHEIGHT = REPORTFOOTERHEIGHT + ((ReportFooter)this.Sections[i]).Height;
							break;
						case "GrapeCity.ActiveReports.SectionReportModel.GroupFooter":
							GROUPFOOTERHEIGHT = GROUPFOOTERHEIGHT + ((GroupFooter)this.Sections[i]).Height;
							break;
						default:
							break;
					}                    
				}
			}
			pageHeaderHeight = PAGEHEADERHEIGHT;
			reportHeaderHeight = REPORTHEADERHEIGHT;
			groupHeaderHeight = GROUPHEADERHEIGHT;
			detailHeight = DETAILHEIGHT;
			pageFooterHeight = PAGEFOOTERHEIGHT;
			reportFooterHeight = REPORTFOOTERHEIGHT;
			groupFooterHeight = GROUPFOOTERHEIGHT;
		}
		#endregion

		#region 读表头值
		/// <summary>
		/// Collects the data fields bound in page headers, page footers and Detail sections, plus
		/// the group header's field; the last group header seen wins. The lists are only ever added
		/// to, so a second run adds just the fields not yet present.
		/// </summary>
		private void GetHeaderValue()
		{
			string type = string.Empty;
			int i = 0;
			if (this.Sections != null)
			{
				for (i = 0; i < this.Sections.Count; i++)
				{
					type = this.Sections[i].GetType().ToString();
					switch (type)
					{
						case "GrapeCity.ActiveReports.SectionReportModel.PageHeader":
						case "GrapeCity.ActiveReports.SectionReportModel.PageFooter":
							foreach (ARControl ctrl in this.Sections[i].Controls)
							{
								if (ctrl.DataField != null && !m_HeaderFields.Contains(ctrl.DataField))
								{
									m_HeaderFields.Add(ctrl.DataField);
								}
							}
							break;
						case "GrapeCity.ActiveReports.SectionReportModel.Detail":
							foreach (ARControl ctrl in this.Sections[i].Controls)
							{
								if (ctrl.DataField != null && !m_DetailFields.Contains(ctrl.DataField))
								{
									m_DetailFields.Add(ctrl.DataField);
								}
							}
							break;
						case "GrapeCity.ActiveReports.SectionReportModel.GroupHeader":
							m_GroupField = ((GroupHeader)this.Sections[i]).DataField;
							break;
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Does all data preparation in a fixed order: wire section handlers, collect bound fields,
		/// load data, slice by part, blank zero and repeated values, measure the sections to get
		/// PageRows, then either resize the paper or pad blank rows, and finally bind the DataSet.
		/// Later steps rely on earlier ones: padding needs the field lists and PageRows, and
		/// PageRows needs the switches GetHeight reads.
		/// </summary>
		protected virtual void BaseActiveReport_Start(object sender, System.EventArgs e)
		{
			#region 增加截断控制打印内容
			#region 去除报表多余区域
			// Handlers are attached by section kind. Page headers and details run the rights check
			// on Format, and details may equalize heights before printing. All footer kinds share
			// Footer_BeforePrint, and page footers also count pages on Format.
			if (this.Sections != null)
			{
				int cnt = this.Sections.Count;
				for (int i = 0; i < cnt; i++)
				{

					string tp = this.Sections[i].GetType().ToString();

					switch (tp)
					{

						case "GrapeCity.ActiveReports.SectionReportModel.PageHeader":
							((PageHeader)(this.Sections[i])).Format += new EventHandler(ReportPageHeader_Format);
							break;
						case "GrapeCity.ActiveReports.SectionReportModel.Detail":
							((GrapeCity.ActiveReports.SectionReportModel.Detail)(this.Sections[i])).Format += new System.EventHandler(ReportPageDetail_Format);
							((GrapeCity.ActiveReports.SectionReportModel.Detail)(this.Sections[i])).BeforePrint += new System.EventHandler(this.ReportBase_BeforePrint);
							break;
						case "GrapeCity.ActiveReports.SectionReportModel.PageFooter":
							((GrapeCity.ActiveReports.SectionReportModel.PageFooter)(this.Sections[i])).Format += new System.EventHandler(ReportPageFooter_Format);
							((GrapeCity.ActiveReports.SectionReportModel.PageFooter)(this.Sections[i])).BeforePrint += new EventHandler(Footer_BeforePrint);
							break;
						case "GrapeCity.ActiveReports.SectionReportModel.ReportFooter":
							((GrapeCity.ActiveReports.SectionReportModel.ReportFooter)(this.Sections[i])).BeforePrint += new EventHandler(Footer_BeforePrint);
							break;
						case "GrapeCity.ActiveReports.SectionReportModel.GroupFooter":
							((GrapeCity.ActiveReports.SectionReportModel.GroupFooter)(this.Sections[i])).BeforePrint += new EventHandler(Footer_BeforePrint);
							break;
						default:
							break;
					}

				}
			}
			#endregion
			#endregion

			#region 默认打印机
			this.Document.Printer.PrinterName = "";
			#endregion 默认打印机

			this.GetHeaderValue();

			// A DataSet that is already bound is used as is, with DataMember expected to name its
			// table. Otherwise the query runs here, and the bound SqlDBDataSource's SQL takes
			// precedence over SqlString.
			DataSet ds = this.DataSource as DataSet;
			if (ds == null)
			{
				SqlConnection MyConn = new SqlConnection(this._connStr);
				SqlCommand cmd = MyConn.CreateCommand();
				cmd.CommandType = this._commandType;
				SqlDBDataSource sqlSource = this.DataSource as SqlDBDataSource;
				if (sqlSource != null)
				{
					cmd.CommandText = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED " + sqlSource.SQL.Replace("<%", "@").Replace("%>", "") + " SET TRANSACTION ISOLATION LEVEL READ COMMITTED";
					// Multi-bill and merge modes bind each bill separately through
					// AddBilNoListParameters and rewrite every @BIL_NO in the text, including
					// where it begins a longer name. isMerge must hold a value Convert.ToBoolean
					// accepts.
					if (this.IsMultiBilNo)
					{
						cmd.CommandText = cmd.CommandText.Replace("@BIL_NO", AddBilNoListParameters(cmd));
					}
					else if (this.ExtendParameter["isMerge"] != null && Convert.ToBoolean(this.ExtendParameter["isMerge"]))
					{
						// 多单号合并打印
						cmd.CommandText = cmd.CommandText.Replace("@BIL_NO", AddBilNoListParameters(cmd));
					}
					else
					{
						// A single bill binds as VarChar(1000); the other paths let the type be
						// inferred from the string.
						SqlParameter bilNoPar = new SqlParameter("@BIL_NO", this.ParameterValue);
						bilNoPar.SqlDbType = SqlDbType.VarChar;
						bilNoPar.Size = 1000;
						cmd.Parameters.Add(bilNoPar);
					}
					cmd.Parameters.Add(new SqlParameter("@COMPNO", this.ExtendParameter["CompNo"].ToString()));
					cmd.Parameters.Add(new SqlParameter("@USER_NO", this.ExtendParameter["UserNo"].ToString()));
					if (this.ExtendParameter.ContainsKey("BilItm"))
					{
						cmd.Parameters.Add(new SqlParameter("@BIL_ITM", this.ExtendParameter["BilItm"].ToString()));
					}
				}
				else
				{
					cmd.CommandText = "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED " + this._sqlString + " SET TRANSACTION ISOLATION LEVEL READ COMMITTED";
				}
				if (this._pts != null)
				{
					foreach (SqlParameter pa in this._pts)
					{
						cmd.Parameters.Add(pa);
					}
				}
				SqlDataAdapter da = new SqlDataAdapter();
				da.SelectCommand = cmd;
				ds = new DataSet();
				da.Fill(ds);
				this.DataMember = ds.Tables[0].TableName;
			}
			if (m_InvNum != 0 && m_InvQty != 0)
			{				
				// When this is not the last part, boxes and labels tagged INV_TOT are hidden.
				// Example: 25 rows at 10 per part make ceil(2.5) = 3 parts, so parts 1 and 2 hide
				// the totals and part 3 shows them.
				if ((decimal)m_InvNum != Math.Ceiling((decimal)ds.Tables[0].Rows.Count / m_InvQty))
				{
					for (int i = 0; i < this.Sections.Count; i++)
					{
						for (int j = 0; j < this.Sections[i].Controls.Count; j++)
						{
							TextBox textBox = this.Sections[i].Controls[j] as TextBox;
							if (textBox != null)
							{
								if (textBox.Tag != null && textBox.Tag.ToString() == "INV_TOT")
								{
									textBox.Visible = false;
								}
							}
							else
							{
								Label label = this.Sections[i].Controls[j] as Label;
								if (label != null && label.Tag != null && label.Tag.ToString() == "INV_TOT")
								{
									label.Visible = false;
								}
							}
						}
					}
				}

				// Keeps only rows (m_InvNum − 1) × m_InvQty through m_InvNum × m_InvQty − 1, so
				// part 2 of 10 keeps rows 10 to 19. Delete on an unchanged row only marks it,
				// which keeps the loop's indexes stable, and AcceptChanges then removes the marked
				// rows.
				for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
				{
					if (i < (m_InvNum - 1) * m_InvQty || i >= m_InvNum * m_InvQty)
					{
						ds.Tables[0].Rows[i].Delete();
					}
				}
				ds.AcceptChanges();

				// Auto height is switched off for slices. GetHeight runs later, and a Detail name
				// containing AUTO can still turn it back on.
				bAutoAdjustPaperHeight = false;
			}
			if (sClearNullColumns != null && sClearNullColumns.Length > 0)
			{				
				// Only decimal columns are touched: nulls and zeros both end as DBNull, so the
				// cell prints empty. Listed columns that are absent or of another type are
				// ignored.
				foreach (DataRow dr in ds.Tables[this.DataMember].Rows)
				{
					foreach (string str in sClearNullColumns)
					{
						if (ds.Tables[this.DataMember].Columns.Contains(str))
						{
							if (ds.Tables[this.DataMember].Columns[str].DataType.ToString() == "System.Decimal")
							{
								if (dr[str] == DBNull.Value || Convert.ToDecimal(dr[str]) == 0)
								{
									dr[str] = System.DBNull.Value;
								}
							}
						}
					}
				}
			}
			//梯形显示的模式
			if (sLadderViewColumns != null && sLadderViewColumns.Length > 0)
			{
				// Consecutive equal values after the first are cleared, so A, A, B, B becomes A,
				// null, B, null. The comparison uses the string form and starts from an empty
				// string, so leading empty values are also set to DBNull.
				foreach (string str in sLadderViewColumns)
				{
					if (ds.Tables[this.DataMember].Columns.Contains(str))
					{
						string lastV = "";
						foreach (DataRow dr in ds.Tables[this.DataMember].Rows)
						{
							if (dr[str].ToString() != lastV)
							{
								lastV = dr[str].ToString();
							}
							else
							{
								dr[str] = DBNull.Value;
							}
						} 
					}
				}
			}
			#region 计算高度
			// Taken before padding, so the page count reflects real rows only.
			m_iRecCnt = Convert.ToInt32(ds.Tables[0].Rows.Count);

			float PAGEHEADERHEIGHT = 0;
			float REPORTHEADERHEIGHT = 0;
			float GROUPHEADERHEIGHT = 0;
			float DETAILHEIGHT = 0;
			float PAGEFOOTERHEIGHT = 0;
			float REPORTFOOTERHEIGHT = 0;
			float GROUPFOOTERHEIGHT = 0;

			GetHeight(out PAGEHEADERHEIGHT, out REPORTHEADERHEIGHT, out GROUPHEADERHEIGHT, out DETAILHEIGHT, out PAGEFOOTERHEIGHT, out REPORTFOOTERHEIGHT, out GROUPFOOTERHEIGHT);

			// Each distinct group value adds one group header and one group footer to the height
			// budget.
			int groupCount = 0;
			if (!string.IsNullOrEmpty(m_GroupField))
			{
				List<string> groupValues=new List<string>();
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					if (!groupValues.Contains(dr[m_GroupField].ToString()))
					{
						groupValues.Add(dr[m_GroupField].ToString());
					}
				}
				groupCount = groupValues.Count;
			}
			// PageRows is the usable height divided by the detail height, truncated, and landscape
			// uses PaperWidth as the vertical extent. Example: paper 11, margins 1 and 1, headers
			// and footers totalling 3, no groups and detail 0.25 give (11 − 2 − 3) / 0.25 = 24
			// rows.
			if (PageOrientation.Landscape == this.PageSettings.Orientation)
			{
				PageRows = (int)((this.PageSettings.PaperWidth - (this.PageSettings.Margins.Top + this.PageSettings.Margins.Bottom) -
					(PAGEHEADERHEIGHT + REPORTHEADERHEIGHT + PAGEFOOTERHEIGHT + REPORTFOOTERHEIGHT)-
					(GROUPHEADERHEIGHT+GROUPFOOTERHEIGHT)*groupCount )
					/ DETAILHEIGHT);
			}
			else
			{
				PageRows = (int)((this.PageSettings.PaperHeight - (this.PageSettings.Margins.Top + this.PageSettings.Margins.Bottom) -
					(PAGEHEADERHEIGHT + REPORTHEADERHEIGHT + PAGEFOOTERHEIGHT + REPORTFOOTERHEIGHT)-
					(GROUPHEADERHEIGHT+GROUPFOOTERHEIGHT)*groupCount)
					/ DETAILHEIGHT);
			}
			//根据记录行数调整纸的高度
			if (bAutoAdjustPaperHeight)
			{
				// Resizes the paper to hold every row. For a POS program, or when PGM is absent,
				// the heights are summed as they are plus 0.05. Example: headers 1, footers 0.5,
				// detail 0.2 × 10 rows and margins 0.1 each give 3.75.
				this.PageSettings.PaperKind = PaperKind.Custom;
				if (this.ExtendParameter != null
					&& (!this.ExtendParameter.ContainsKey("PGM") || this.ExtendParameter["PGM"].ToString().StartsWith("POS")))
				{
					this.PageSettings.PaperHeight = (float)(PAGEHEADERHEIGHT +
						REPORTHEADERHEIGHT + GROUPHEADERHEIGHT * groupCount +
						PAGEFOOTERHEIGHT + REPORTFOOTERHEIGHT + GROUPFOOTERHEIGHT * groupCount + DETAILHEIGHT * m_iRecCnt +
						this.PageSettings.Margins.Top + this.PageSettings.Margins.Bottom + 0.05f);
				}
				else
				{
					// Other programs first round each height up to a thousandth, so 0.2504 becomes
					// 0.251, and count at least one row. Group heights are multiplied by the group
					// count before rounding. A null ExtendParameter also takes this branch.
					PAGEHEADERHEIGHT = (float)(Math.Ceiling((double)(PAGEHEADERHEIGHT * 1000)) / 1000);
					REPORTHEADERHEIGHT = (float)(Math.Ceiling((double)(REPORTHEADERHEIGHT * 1000)) / 1000);
					GROUPHEADERHEIGHT = (float)(Math.Ceiling((double)(GROUPHEADERHEIGHT * 1000 * groupCount)) / 1000);
					DETAILHEIGHT = (float)(Math.Ceiling((double)(DETAILHEIGHT * 1000)) / 1000);
					PAGEFOOTERHEIGHT = (float)(Math.Ceiling((double)(PAGEFOOTERHEIGHT * 1000)) / 1000);
					REPORTFOOTERHEIGHT = (float)(Math.Ceiling((double)(REPORTFOOTERHEIGHT * 1000)) / 1000);
					GROUPFOOTERHEIGHT = (float)(Math.Ceiling((double)(GROUPFOOTERHEIGHT * 1000 * groupCount)) / 1000);

					m_iRecCnt = m_iRecCnt <= 0 ? 1 : m_iRecCnt;
					this.PageSettings.PaperHeight = (float)(PAGEHEADERHEIGHT +
						REPORTHEADERHEIGHT + GROUPHEADERHEIGHT +
						PAGEFOOTERHEIGHT + REPORTFOOTERHEIGHT + GROUPFOOTERHEIGHT + DETAILHEIGHT * m_iRecCnt +
						this.PageSettings.Margins.Top + this.PageSettings.Margins.Bottom);
				}
			}
			// 补空行
			else if (FillBlank)
			{
				// Blank rows fill the last page. Fewer rows than a page are topped up to PageRows,
				// more are topped up to the next multiple, and an exact multiple adds none.
				// Example with PageRows 24: 10 rows get 14 blanks and 30 rows get 18.
				int iCount = 0;
				if (ds.Tables[this.DataMember].Rows.Count < PageRows)
				{
					//分组合计原数据为的格式为1页，空白，空白，所以最后一个字段的值应该是最后一组值
					iCount = PageRows - ds.Tables[this.DataMember].Rows.Count;
				}
				else if (PageRows > 1 && ds.Tables[this.DataMember].Rows.Count > PageRows)
				{
					iCount = PageRows - ds.Tables[this.DataMember].Rows.Count % PageRows;
					if (iCount == PageRows)
					{
						iCount = 0;
					}
				}
				object groupFieldValue=null;
				// Padded rows reuse the last row's group value, so they join the last group
				// instead of starting a new one.
				if (!string.IsNullOrEmpty(m_GroupField) && ds.Tables[this.DataMember].Rows.Count > 0)
				{
					groupFieldValue = ds.Tables[this.DataMember].Rows[ds.Tables[this.DataMember].Rows.Count - 1][m_GroupField];
				}
				DataRow addDr=null;
				for (int i = 0; i < iCount; i++)
				{
					addDr = ds.Tables[this.DataMember].NewRow();
					foreach (DataColumn column in ds.Tables[this.DataMember].Columns)
					{
						if (column.ColumnName == m_GroupField)
						{
							addDr[column] = groupFieldValue;
							continue;
						}
						// Detail fields, and fields that no header or footer binds, become null.
						// Fields that only headers or footers show copy the first row, so page
						// headers on padded pages still print them. AllowDBNull is relaxed because
						// columns filled by the adapter may forbid nulls.
						if (m_DetailFields.Contains(column.ColumnName) || !m_HeaderFields.Contains(column.ColumnName))
						{
							if (column.AllowDBNull == false)
							{
								column.AllowDBNull = true;
							}
							addDr[column] = DBNull.Value;
						}
						else
						{
							if (ds.Tables[this.DataMember].Rows.Count > 0)
							{
								addDr[column] = ds.Tables[this.DataMember].Rows[0][column];
							}
							else
							{
								if (column.AllowDBNull == false)
								{
									column.AllowDBNull = true;
								}
							}
						}
					}
					// Only the first padded row gets the fixed marker text, and only when the BH_
					// column exists.
					if (i == 0 && !string.IsNullOrEmpty(m_blankHintField) && ds.Tables[DataMember].Columns.Contains(m_blankHintField))
					{
						addDr[m_blankHintField] = "以下空白";
					}
					ds.Tables[this.DataMember].Rows.Add(addDr);
				}
			}
			#endregion

			// Rebinding makes the queried, sliced and padded DataSet the report's data.
			this.DataSource = ds;
		}

		/// <summary>
		/// 计算总行数
		/// </summary>
		protected virtual void BaseActiveReport_Init(object sender, System.EventArgs e)
		{
			//把总的记录集行数分页

			if (PageRows > 0)
			{
				// Ceiling division: 30 records at 24 per page give 2 pages, and 48 also give 2. A
				// PageRows of 0 or less leaves m_Pages at 0. It reads values set by the start
				// handler.
				if (m_iRecCnt % PageRows == 0)
				{
					m_Pages = m_iRecCnt / PageRows;
				}
				else
				{
					m_Pages = m_iRecCnt / PageRows + 1;
				}
			}
			else
				m_Pages = 0;
		}

		protected virtual void BaseActiveReport_End(object sender, System.EventArgs e)
		{
		}

		private void BaseActiveReport_Fetch(object sender, GrapeCity.ActiveReports.SectionReport.FetchEventArgs e)
		{
			// Once the data has ended, the page footer still to print is the last page's.
			m_DataEnd = e.EOF;
		}

		/// <summary>
		/// 取报表的代码实现类
		/// </summary>
		/// <param name="Report"></param>
		/// <param name="ReportType"></param>
		/// <returns></returns>
		public object SetCodeClass(object Report, DesignerReportType ReportType)
		{
			// For page and RDL reports, replaces any code classes with a single entry for this
			// class under the instance name RBase, which report expressions reach as Code.RBase.
			// Section reports are simply run. The same object is returned in every case.
			switch (ReportType)
			{
				case DesignerReportType.Page:
				case DesignerReportType.Rdl:
					GrapeCity.ActiveReports.PageReport _pageReport = Report as GrapeCity.ActiveReports.PageReport;
					if (_pageReport.Report.Classes.Count > 0)
					{
						// Removal runs from the last index down, so each RemoveAt leaves the
						// remaining indexes valid.
						for (int i = _pageReport.Report.Classes.Count - 1; i >= 0; i--)
						{
							_pageReport.Report.Classes.RemoveAt(i);
						}
					}
					GrapeCity.ActiveReports.PageReportModel.CodeClass codeClass = new GrapeCity.ActiveReports.PageReportModel.CodeClass();
					codeClass.ClassName = "Priratec.ActiveReport9.ReportBase9";
					codeClass.InstanceName = "RBase";
					_pageReport.Report.Classes.Add(codeClass);
					break;
				case DesignerReportType.Section:
					GrapeCity.ActiveReports.SectionReport _sectionReport = Report as GrapeCity.ActiveReports.SectionReport;
					_sectionReport.Run();
					break;
				default:
					break;
			}

			return Report;
		}

		/// <summary>
		/// Languages a DX tag can produce: simplified Chinese, traditional Chinese and Vietnamese.
		/// </summary>
		public enum AcReportLangType
		{
			CHS,
			CHT,
			VN
		}

		#region 内部类，越南文处理
		public class VietnameseConvert
		{
			/// <summary>
			/// Spells a whole amount in Vietnamese words. The digits are cut into groups of three
			/// from the right, and getVnd spells each group with type code 2 for the units group
			/// and 3, 4, 5 for the higher ones. Later groups are prepended so the highest comes
			/// first, and the first letter is capitalized. Example: 1500 gives groups 500 and 1,
			/// spelled năm trăm đồng and một ngàn, so the result is Một ngàn năm trăm đồng with a
			/// trailing space. Zero returns lẻ, and the input must be digits only.
			/// </summary>
			public static string getVndmoney(string money)
			{
				if (!string.IsNullOrEmpty(money) && Convert.ToDecimal(money) == 0)
				{
					return "lẻ";
				}
				int length = money.Length;
				ArrayList arr = new ArrayList();
				string countVN = "";
				// For 1234567 the loop takes 567 and then 234, and the remainder step takes 1.
				for (int i = length; i >= 3; i = i - 3)
				{
					arr.Add(Substring(money, i - 3, i));
				}
				if ((length % 3) > 0)
				{
					arr.Add(Substring(money, 0, length - arr.Count * 3));
				}
				StringBuilder s = new StringBuilder(500);
				if (arr != null && arr.Count > 0)
				{
					for (int i = 0; i < arr.Count; i++)
					{
						s.Append(getVnd(((string)arr[i]), "" + (i + 2)));
						if (!("".Equals(countVN)))
						{
							countVN = getVnd(((string)arr[i]), "" + (i + 2)) + countVN;
						}
						else
						{
							countVN = getVnd(((string)arr[i]), "" + (i + 2));
						}
					}
				}
				return Substring(countVN, 0, 1).ToUpper() + Substring(countVN, 1, countVN.Length);
			}
			/// <summary>
			/// Spells one group of up to three digits. A zero hundreds digit followed by a nonzero
			/// remainder gives không trăm. Tens of 20 or more are the digit plus mươi, with mốt for
			/// a final 1 and lăm for a final 5. Tens 10 to 19 start with mười. A zero tens digit
			/// before a nonzero unit gives lẻ plus the unit. Two-digit groups follow the same tens
			/// rules, and single digits are looked up directly.
			/// </summary>
			private static string getVnd(string money, string types)
			{
				string[] txtStart = { "lẻ", "một", "hai", "ba", "bốn", "năm", "sáu", "bảy", "tám", "chín", "mười", "mươi", "lăm", "mốt", "không", "chẵn" };
				string[] typeUnits = { "đồng", "chục", "trăm", "ngàn", "triệu", "tỷ" };
				StringBuilder result = new StringBuilder(300);
				bool isZero = false;
				if (money.Length == 3)
				{
					if (int.Parse(money) >= 100)
					{
						result.Append(txtStart[int.Parse(Substring(money, 0, 1))]).Append(" ")
							.Append(typeUnits[2]).Append(" ");
					}
					else if (int.Parse(money) > 0)
					{
						result.Append(txtStart[14]).Append(" ")
							.Append(typeUnits[2]).Append(" ");
					}
					if (int.Parse(Substring(money, 1, 3)) >= 10)
					{
						if (int.Parse(Substring(money, 1, 3)) >= 20)
						{

							if ("1".Equals(Substring(money, 2, 3)))
							{
								result.Append(txtStart[int.Parse(Substring(money, 1, 2))]).Append(" ")
									.Append(txtStart[11]).Append(" ")
									.Append(txtStart[13]).Append(" ");
							}
							else
							{
								if ("5".Equals(Substring(money, 2, 3)))
								{
									result.Append(txtStart[int.Parse(Substring(money, 1, 2))]).Append(" ")
										.Append(txtStart[11]).Append(" ")
										.Append(txtStart[12]).Append(" ");
								}
								else
								{
									if (!"0".Equals(Substring(money, 2, 3)))
									{
										result.Append(txtStart[int.Parse(Substring(money, 1, 2))]).Append(" ")
											.Append(txtStart[11]).Append(" ")
											.Append(txtStart[int.Parse(Substring(money, 2, 3))]).Append(" ");
									}
									else
									{
										result.Append(txtStart[int.Parse(Substring(money, 1, 2))]).Append(" ")
											.Append(txtStart[11]).Append(" ");
									}
								}
							}
						}
						else
						{
							if ("5".Equals(Substring(money, 2, 3)))
							{
								result.Append(txtStart[10]).Append(" ")
									.Append(txtStart[12]).Append(" ");
							}
							else
							{
								if (!"0".Equals(Substring(money, 2, 3)))
								{
									result.Append(txtStart[10]).Append(" ")
										.Append(txtStart[int.Parse(Substring(money, 2, 3))]).Append(" ");
								}
								else
								{
									result.Append(txtStart[10]).Append(" ");
								}
							}

						}
					}
					else
					{

						if (int.Parse(Substring(money, 1, 3)) > 0)
						{

							result.Append(txtStart[0]).Append(" ").Append(txtStart[int.Parse(Substring(money, 2, 3))]).Append(" ");
						}
					}

					if (int.Parse(money) == 0)
					{
						isZero = true;
					}
				}
				else if (money.Length == 2)
				{

					if (int.Parse(money) >= 10)
					{
						if (int.Parse(money) >= 20)
						{

							if ("1".Equals(Substring(money, 1, 2)))
							{
								result.Append(txtStart[int.Parse(Substring(money, 0, 1))]).Append(" ")
									.Append(txtStart[11]).Append(" ")
									.Append(txtStart[13]).Append(" ");
							}
							else
							{
								if ("5".Equals(Substring(money, 1, 2)))
								{
									result.Append(txtStart[int.Parse(Substring(money, 0, 1))]).Append(" ")
										.Append(txtStart[11]).Append(" ")
										.Append(txtStart[12]).Append(" ");
								}
								else
								{
									if (!"0".Equals(Substring(money, 1, 2)))
									{
										result.Append(txtStart[int.Parse(Substring(money, 0, 1))]).Append(" ")
											.Append(txtStart[11]).Append(" ")
											.Append(txtStart[int.Parse(Substring(money, 1, 2))]).Append(" ");
									}
									else
									{
										result.Append(txtStart[int.Parse(Substring(money, 0, 1))]).Append(" ")
											.Append(txtStart[11]).Append(" ");
									}
								}
							}
						}
						else
						{
							if ("5".Equals(Substring(money, 1, 2)))
							{
								result.Append(txtStart[10]).Append(" ")
									.Append(txtStart[12]).Append(" ");
							}
							else
							{
								if (!"0".Equals(Substring(money, 1, 2)))
								{
									result.Append(txtStart[10]).Append(" ")
										.Append(txtStart[int.Parse(Substring(money, 1, 2))]).Append(" ");
								}
								else
								{
									result.Append(txtStart[10]).Append(" ");
								}
							}

						}
					}
					else if (int.Parse(money) > 0)
					{

						result.Append(txtStart[0]).Append(" ").Append(txtStart[int.Parse(Substring(money, 1, 2))]).Append(" ");
					}
					else
					{
						isZero = true;
					}
				}
				else
				{
					result.Append(txtStart[int.Parse(money)]).Append(" ");
				}

				// The units group always ends with đồng, plus chẵn when a two- or three-digit
				// units group is all zeros. Higher groups get their unit word only when nonzero:
				// ngàn, triệu or tỷ. typeUnits stops at tỷ, so amounts must stay below 10^12.
				if (!("2".Equals(types)))
				{
					if (int.Parse(money) > 0)
					{
						result.Append(typeUnits[int.Parse(types)]).Append(" ");
					}
				}
				else
				{
					result.Append(typeUnits[0]).Append(" ");
					if (isZero)
					{
						result.Append(txtStart[15]).Append(" ");
					}
				}

				return result.ToString();
			}
		}
		#endregion

		#region 内部类，中文(简)、中文(繁)处理
		/// <summary>
		/// Static helpers that Footer_BeforePrint uses for DX tags. They spell numbers with
		/// financial numerals and convert the result to traditional characters when asked.
		/// </summary>
		public class ChineseConvert
		{
			/// <summary>
			/// 将数值格式字符串转化为数量大写的字符串。(小数点后保留2位)
			/// </summary>
			/// <param name="p_num">需要转化的字符串</param>
			public static string FormatToNumber(string p_num, AcReportLangType langType)
			{
				if (p_num.Length == 0) return "";
				string result = "";

				if (p_num[0] == '-')//判断是否为负
				{
					result = "负";
					p_num = p_num.Remove(0, 1);
				}

				char c = p_num[0];
				if (c.ToString() == ".")
				{
					p_num = "0" + p_num;
				}

				if (p_num[p_num.Length - 1].ToString() == ".")
				{
					p_num = p_num.Remove(p_num.Length - 1, 1);
				}

				if (p_num.IndexOf(".") > -1)//包含小数
				{
					result = result + StrToInt(p_num.Substring(0, p_num.IndexOf("."))) + "点" + StrToDouble(p_num.Substring(p_num.IndexOf(".") + 1));
				}
				else
				{
					result += StrToInt(p_num);
				}

				return FormatString(result, langType);
			}

			/// <summary>
			/// 将数字转换为大写的数字
			/// </summary>
			/// <param name="x"></param>
			/// <returns></returns>
			public static char NumToChinese(char x)
			{
				// Maps a digit character to its financial numeral by position. Any other character
				// makes IndexOf return -1, and the indexer throws.
				string s = "0123456789";
				string d;
				d = "零壹贰叁肆伍陆柒捌玖";

				return d[s.IndexOf(x)];
			}

			/// <summary>
			/// Spells up to four digits. Zeros become 零 without a unit, runs of 零 collapse to one,
			/// a trailing 零 is dropped unless it is the only character, and a leading 零 before 拾 is
			/// removed. Example: 1000 gives 壹仟零零零, then 壹仟零, then 壹仟; 0000 gives 零.
			/// </summary>
			private static string WanStrToInt(string x)
			{
				string[] digit = { "", "拾", "佰", "仟" };
				string rs = "";
				int b = x.Length - 1;
				for (int i = b; i >= 0; i--)
				{
					if (x[i] == '0')
					{
						rs = NumToChinese(x[i]) + rs;
					}
					else
					{
						rs = NumToChinese(x[i]) + digit[x.Length - 1 - i] + rs;
					}
				}

				while ((b = rs.IndexOf("零零")) != -1)
				{
					rs = rs.Remove(b, 1);
				}

				if (rs[rs.Length - 1] == '零' && rs.Length > 1)
				{
					rs = rs.Remove(rs.Length - 1, 1);
				}
				if (rs.Length >= 2 && rs.Substring(0, 2) == "零拾")
				{
					rs = rs.Remove(0, 1);
				}

				return rs;
			}

			/// <summary>
			/// Splits the digits into groups of four from the right, joined by 万 and 亿. A lower
			/// group without a thousands digit gets a linking 零: 50003 gives 伍万 plus 零 plus 零叁,
			/// which collapses to 伍万零叁. The top group may hold at most four digits, so integer
			/// parts are limited to twelve digits.
			/// </summary>
			private static string StrToInt(string x)
			{
				int b = x.Length;
				string rs;
				if (b <= 4)
				{
					rs = WanStrToInt(x);
				}
				else if (b <= 8)
				{
					rs = WanStrToInt(x.Substring(0, b - 4)) + "万";
					string t = WanStrToInt(x.Substring(b - 4, 4));
					if (t.IndexOf("仟") == -1 && t != "")
					{
						rs = rs + "零" + t;
					}
					else
					{
						rs += t;
					}
				}
				else
				{
					rs = WanStrToInt(x.Substring(0, b - 8)) + "亿";

					string t = WanStrToInt(x.Substring(b - 8, 4));
					if (t.IndexOf("仟") == -1 && t != "")
					{
						rs = rs + "零" + t;
					}
					else
					{
						rs += t;
					}
					rs = rs + "万";

					t = WanStrToInt(x.Substring(b - 4, 4));
					if (t.IndexOf("仟") == -1 && t != "")
					{
						rs = rs + "零" + t;
					}
					else
					{
						rs += t;
					}
				}

				int p;
				// 零万 arises when the middle group of a nine- to twelve-digit number is all zero.
				// The 万 is removed and the 零 stays as a joint, so 100000000 ends as 壹亿 after
				// collapsing.
				if ((p = rs.IndexOf("零万")) != -1)
				{
					rs = rs.Remove(p + 1, 1);
				}

				while ((p = rs.IndexOf("零零")) != -1)
				{
					rs = rs.Remove(p, 1);
				}

				if (rs[rs.Length - 1] == '零' && rs.Length > 1)
				{
					rs = rs.Remove(rs.Length - 1, 1);
				}

				return rs;
			}

			/// <summary>
			/// Spells each decimal digit on its own, so 05 gives 零伍 rather than a number.
			/// </summary>
			private static string StrToDouble(string x)
			{
				string temp = "";
				for (int i = 0; i < x.Length; i++)
				{
					temp = temp + NumToChinese(x[i]);
				}

				return temp;
			}

			/// <summary>
			/// Spells money place by place, from the ten-hundred-million digit down to fen, on the
			/// absolute value in whole fen. Fractions of a fen are cut off, and digits at 10^10 and
			/// above are not read. isZero becomes true at the first nonzero digit, so leading zeros
			/// print nothing. A zero after a nonzero digit prints 零 once, and at the 万 and unit
			/// places a pending 零 is removed before the place word. Example: 1005.30 with unit 元
			/// gives 壹仟零伍元叁角.
			/// </summary>
			public static string FormatToCurrency(decimal pAmtn, string unit, AcReportLangType langType)
			{
				try
				{
					string result = "";
					bool isZero = false;
					decimal t = pAmtn * 100;
					if (t < 0)
					{
						t = Math.Abs(t);
					}

					long amt = (long)t;
					int prev = 0;

					int tmp = (int)(amt / 100000000000L % 10);
					if (tmp != 0 && !isZero) isZero = true;
					if (isZero && tmp != 0) result += GetUpText(tmp) + "拾";

					tmp = (int)(amt / 10000000000L % 10);
					if (tmp != 0 && !isZero) isZero = true;
					if (isZero)
					{
						if (tmp != 0) result += GetUpText(tmp) + "亿";
						else result += "亿";
					}

					tmp = (int)(amt / 1000000000L % 10);
					if (tmp != 0 && !isZero) isZero = true;
					if (isZero && tmp != 0) result += GetUpText(tmp) + "仟";

					prev = tmp;
					tmp = (int)(amt / 100000000L % 10);
					if (tmp != 0 && !isZero) isZero = true;
					if (isZero)
					{
						if (tmp != 0) result += GetUpText(tmp) + "佰";
						else if (prev != 0) result += GetUpText(tmp);
					}

					prev = tmp;
					tmp = (int)(amt / 10000000L % 10);
					if (tmp != 0 && !isZero) isZero = true;
					if (isZero)
					{
						if (tmp != 0) result += GetUpText(tmp) + "拾";
						else if (prev != 0) result += GetUpText(tmp);
					}

					prev = tmp;
					tmp = (int)(amt / 1000000L % 10);
					if (tmp != 0 && !isZero) isZero = true;
					if (isZero)
					{
						if (tmp != 0) result += GetUpText(tmp) + "万";
						else if (prev != 0) result += "万零";
						else
						{
							if (result.EndsWith("零"))
								result = result.Substring(0, result.Length - 1);
							result += "万";
						}
					}

					prev = tmp;
					tmp = (int)(amt / 100000L % 10);
					if (tmp != 0 && !isZero) isZero = true;
					if (isZero)
					{
						if (tmp != 0) result += GetUpText(tmp) + "仟";
						else if (prev != 0) result += GetUpText(tmp);
					}

					prev = tmp;
					tmp = (int)(amt / 10000L % 10);
					if (tmp != 0 && !isZero) isZero = true;
					if (isZero)
					{
						if (tmp != 0) result += GetUpText(tmp) + "佰";
						else if (prev != 0) result += GetUpText(tmp);
					}

					prev = tmp;
					tmp = (int)(amt / 1000L % 10);
					if (tmp != 0 && !isZero) isZero = true;
					if (isZero)
					{
						if (tmp != 0) result += GetUpText(tmp) + "拾";
						else if (prev != 0) result += GetUpText(tmp);
					}

					tmp = (int)(amt / 100L % 10);
					if (tmp != 0 && !isZero) isZero = true;
					if (isZero)
					{
						if (tmp != 0) result += GetUpText(tmp) + unit;
						else
						{
							if (result.EndsWith("零"))
								result = result.Substring(0, result.Length - 1);
							result += unit;
						}
					}

					tmp = (int)(amt / 10L % 10);
					if (tmp != 0 && !isZero) isZero = true;
					if (isZero && tmp != 0)
					{
						if (result.EndsWith("整"))
							result = result.Substring(0, result.Length - 1);
						result += GetUpText(tmp) + "角";
					}

					tmp = (int)(amt % 10);
					if (tmp != 0 && !isZero) isZero = true;
					if (isZero && tmp != 0)
					{
						if (result.EndsWith("整"))
							result = result.Substring(0, result.Length - 1);
						result += GetUpText(tmp) + "分";
					}

					// A value of zero, or one below a fen, prints 零 plus the unit. Any exception
					// above yields an empty string.
					if (result.Trim() == "")
						result = "零" + unit;

					string negDesp = "";
					if (pAmtn < 0)
						negDesp = "负";
					return FormatString(negDesp + result, langType);
				}
				catch { }

				return "";
			}

			/// <summary>
			/// Maps 0–9 to financial numerals; any other value gives an empty string.
			/// </summary>
			public static string GetUpText(int num)
			{
				string result = "";

				switch (num)
				{
					case 0:
						result = "零";
						break;
					case 1:
						result = "壹";
						break;
					case 2:
						result = "贰";
						break;
					case 3:
						result = "叁";
						break;
					case 4:
						result = "肆";
						break;
					case 5:
						result = "伍";
						break;
					case 6:
						result = "陆";
						break;
					case 7:
						result = "柒";
						break;
					case 8:
						result = "捌";
						break;
					case 9:
						result = "玖";
						break;
				}

				return result;
			}

			/// <summary>
			/// Only the traditional option converts; simplified and Vietnamese return the text
			/// unchanged.
			/// </summary>
			private static string FormatString(string text, AcReportLangType langType)
			{
				if (langType == AcReportLangType.CHT)
				{
					return Strings.StrConv(text, VbStrConv.TraditionalChinese, 2052);
				}
				else
					return text;
			}
		}
		#endregion

		#region 代理
		/// <summary>
		/// Host-supplied SQL executor used by the signature helpers. The event is static, so one
		/// subscription serves every report instance in the process, and with several subscribers
		/// the call returns the last handler's DataSet.
		/// </summary>
		public delegate DataSet GetErpDataHandler(string sql);
		public static event GetErpDataHandler OnGetErpData;
		#endregion
		

		/// <summary>
		/// End-exclusive substring by start and end index, so Substring("12345", 1, 3) gives 23.
		/// The Vietnamese spelling code uses it throughout.
		/// </summary>
		private static string Substring(string str, int beginIndex, int endIndex)
		{
			return str.Substring(beginIndex, endIndex - beginIndex);
		}
	}
}
