/*
 * Builds a read-only preview grid that merges two caller-supplied tables into one in-memory "DJ"
 * table with one row per product number. The constructor creates that table with a primary key on
 * PRD_NO. The caller sets the column-name properties and then calls BindDataSet. BindDataSet adds
 * quantities from the first table, scaled by PRDT pack rates, and box counts from the second
 * table, then appends a totals row. On Load the dataset is handed to the grid, whose refresh
 * events set decimal digits and pin the product-name column.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Priratec.Global;
using Priratec.Common.CommonVar;
using Priratec.Windows.Forms;
using Priratec.Windows.Forms.Helpers;

namespace Priratec.Windows.Forms
{
	/// <summary>
	/// INVPreview 的摘要描述。
	/// </summary>
	public class INVPreview : Priratec.Windows.Forms.CMForm
	{
		private Priratec.Windows.Forms.CPanel cPanel1;
		private Priratec.Windows.Forms.CPanel cPanel3;
		private Priratec.Windows.Forms.CPanel cPanel4;
		private Priratec.Windows.Forms.CLabel cLabel1;
		private Priratec.Windows.Forms.CDataGrid gridDJ;

		/// <summary>
		/// 本次綁定的 dataset
		/// </summary>
		private System.Data.DataSet _bindingDataSet;
		#region constant declaration

		/// <summary>
		/// Holds the table name "DJ" once the constructor runs; it is used for every table lookup
		/// in BindDataSet and as the grid's DataMember.
		/// </summary>
		private string _tableName = "";
		private string _prdNoColumnName = "";
		/// <summary>
		/// Only the unit column has a default. BindDataSet reads the product, unit and quantity
		/// columns of qtyTable without checking them, so those names must match real columns. When
		/// QtyBoxColumnName or BoxNoColumnName is empty, the box pass switches to counting rows and
		/// to grouping by product only.
		/// </summary>
		private string _unitColumnName = "UNIT";
		private string _qtyColumnName = "";
		private string _prdNoBoxColumnName = "";
		private string _unitBoxColumnName = "";
		private string _qtyBoxColumnName = "";
		private string _boxNoColumnName = "";
		#endregion

		/// <summary>
		/// 必要的設計工具變數
		/// </summary>
		private System.ComponentModel.Container components = null;

		public INVPreview(string pgm, Priratec.Common.CommonVar.Rights.AdvanceRights formRights, Priratec.Windows.Forms.Helpers.CPropertyDataHelper propertyHelper)
			:base(pgm, formRights, propertyHelper)
		{
			//
			// Windows Form 設計工具支援的必要項目
			//
			InitializeComponent();

			_tableName="DJ";
			_bindingDataSet=new DataSet();
			System.Data.DataTable previewTable = new System.Data.DataTable(_tableName);
			previewTable.Columns.Add("PRD_NO",System.Type.GetType("System.String"));
			previewTable.Columns.Add("PRD_NAME",System.Type.GetType("System.String"));
			previewTable.Columns.Add("UNIT",System.Type.GetType("System.String"));
			previewTable.Columns.Add("QTY",System.Type.GetType("System.Decimal"));
			previewTable.Columns.Add("QTYBOX",System.Type.GetType("System.Decimal"));
			// Keying on PRD_NO lets the table hold at most one row per product. BindDataSet keeps
			// this by using Select to find an existing row and merging into it instead of adding a
			// second row.
			System.Data.DataColumn[] primaryKeyColumns = new System.Data.DataColumn[1];
			primaryKeyColumns[0] = previewTable.Columns["PRD_NO"];
			previewTable.PrimaryKey = primaryKeyColumns;
			_bindingDataSet.Tables.Add(previewTable);
		}

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only designer components are released here; the dataset is left to the base class
			// and the garbage collector.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form 設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器
		/// 修改這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(INVPreview));
			this.cPanel1 = new Priratec.Windows.Forms.CPanel();
			this.cPanel4 = new Priratec.Windows.Forms.CPanel();
			this.gridDJ = new Priratec.Windows.Forms.CDataGrid();
			this.cPanel3 = new Priratec.Windows.Forms.CPanel();
			this.cLabel1 = new Priratec.Windows.Forms.CLabel();
			this.cPanel1.SuspendLayout();
			this.cPanel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridDJ)).BeginInit();
			this.cPanel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// cPanel1
			// 
			this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(241)), ((System.Byte)(241)));
			this.cPanel1.Controls.Add(this.cPanel4);
			this.cPanel1.Controls.Add(this.cPanel3);
			resources.ApplyResources(this.cPanel1, "cPanel1");
			this.cPanel1.Name = "cPanel1";
			// 
			// cPanel4
			// 
			this.cPanel4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(241)), ((System.Byte)(241)));
			this.cPanel4.Controls.Add(this.gridDJ);
			resources.ApplyResources(this.cPanel4, "cPanel4");
			this.cPanel4.Name = "cPanel4";
			// 
			// gridDJ
			// 
			this.gridDJ.AllowNavigation = false;
			this.gridDJ.AllowSorting = false;
			this.gridDJ.AutoFillWidth = false;
			this.gridDJ.BackgroundColor = System.Drawing.Color.White;
			this.gridDJ.CaptionVisible = false;
			this.gridDJ.DBGridTableStyle = null;
			this.gridDJ.DisableGetColumnStylesInfo = false;
			resources.ApplyResources(this.gridDJ, "gridDJ");
			this.gridDJ.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.gridDJ.InCellAutoComplete = false;
			this.gridDJ.InitWidth = true;
			this.gridDJ.Name = "gridDJ";
			this.gridDJ.ReadOnly = true;
			this.gridDJ.ResourceID = "INV.DRPPREVIEW";
			this.gridDJ.RowHeaderWidth = 44;
			this.gridDJ.BeforeRefresh += new System.EventHandler(this.gridDJ_BeforeRefresh);
			this.gridDJ.AfterRefresh += new System.EventHandler(this.gridDJ_AfterRefresh);
			// 
			// cPanel3
			// 
			this.cPanel3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(241)), ((System.Byte)(241)), ((System.Byte)(241)));
			this.cPanel3.Controls.Add(this.cLabel1);
			resources.ApplyResources(this.cPanel3, "cPanel3");
			this.cPanel3.Name = "cPanel3";
			// 
			// cLabel1
			// 
			this.cLabel1.BorderColor = System.Drawing.Color.Empty;
			this.cLabel1.DataMember = null;
			resources.ApplyResources(this.cLabel1, "cLabel1");
			this.cLabel1.Name = "cLabel1";
			this.cLabel1.UseCompatibleTextRendering = true;
			// 
			// INVPreview
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.cPanel1);
			this.Name = "INVPreview";
			this.Load += new System.EventHandler(this.DRPPreview_Load);
			this.cPanel1.ResumeLayout(false);
			this.cPanel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridDJ)).EndInit();
			this.cPanel3.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// These names are read by BindDataSet when it runs, so they must be set before it is
		/// called.
		/// </summary>
		public string PrdNoColumnName
		{
			get{return _prdNoColumnName;}
			set{_prdNoColumnName=value;}
		}
		public string UnitColumnName
		{
			get{return _unitColumnName;}
			set{_unitColumnName=value;}
		}
		public string QtyColumnName
		{
			get{return _qtyColumnName;}
			set{_qtyColumnName=value;}
		}
		public string PrdNoBoxColumnName
		{
			get{return _prdNoBoxColumnName;}
			set{_prdNoBoxColumnName=value;}
		}
		public string UnitBoxColumnName
		{
			get{return _unitBoxColumnName;}
			set{_unitBoxColumnName=value;}
		}
		public string QtyBoxColumnName
		{
			get{return _qtyBoxColumnName;}
			set{_qtyBoxColumnName=value;}
		}
		public string BoxNoColumnName
		{
			get{return _boxNoColumnName;}
			set{_boxNoColumnName=value;}
		}
		
		
		/// <summary>
		/// PaintRowNum and DataMember are set before RefreshDBGrid so the grid shows row numbers
		/// for the DJ table. AllowNew(false) then stops the user from adding rows to the preview.
		/// </summary>
		private void DRPPreview_Load(object sender, System.EventArgs e)
		{
			this.gridDJ.PaintRowNum=true;
			this.gridDJ.DataMember=this._tableName;
			this.gridDJ.RefreshDBGrid(Priratec.Common.CommonVar.PriratecDataSet.ConvertTo(this._bindingDataSet));
			this.gridDJ.AllowNew(false);
		}

		/// <summary>
		/// Works in four passes over the shared table: quantity rows, weight units, box rows, then
		/// a totals row. All rows are added to _bindingDataSet, so the grid shows whatever this
		/// method leaves there.
		/// </summary>
		public void BindDataSet(DataTable qtyTable,DataTable qtyBoxTable)
		{
			// The optional weight columns are added only when the quantity source carries them.
			// Later steps test Columns.Contains to decide whether to fill them.
			if(qtyTable.Columns.Contains("PAK_NW"))//若件重欄位存在,則把所有品號之總件重計算出來,綁定到一欄位,以備報表套表之用
			{
				this._bindingDataSet.Tables[this._tableName].Columns.Add("PAK_NW_QTY",System.Type.GetType("System.Decimal"));
			}
			if(qtyTable.Columns.Contains("PAK_WEIGHT_UNIT"))//重量單位
			{
				this._bindingDataSet.Tables[this._tableName].Columns.Add("PAK_WEIGHT_UNIT",System.Type.GetType("System.String"));
			}
			decimal totalQty=0;
			decimal totalQtyBox=0;
			decimal totalPakNw=0;
			string prdName="";
			string unit="";
			System.Data.DataRow rowData = null;
			System.Data.DataRow[] foundRows = null;
			System.Data.DataRow[] boxRows = null;
			System.Data.DataRow dr = null;
			DataTable dt=null;
			foreach(System.Data.DataRow drItem in qtyTable.Rows)
			{
				// Deleted rows are skipped because reading their fields would throw. Rows with an
				// empty product number are skipped as well.
				if(drItem.RowState!=DataRowState.Deleted )
				{
					if(drItem[this.PrdNoColumnName].ToString()!="")
					{
						// Name and stock unit come from the local PRDT lookup. If the product is
						// not found, both stay empty strings.
						rowData=this.DataAssistant.LocalDataAssistant("PRDT").Find(drItem[this.PrdNoColumnName]);
						prdName="";
						unit="";
						if(rowData!=null)
						{
							prdName=rowData["NAME"].ToString();
							unit=rowData["UT"].ToString();
						}
						// Unit "2" or "3" scales the quantity by PK2_QTY or PK3_QTY. For example,
						// unit "2" with PK2_QTY 12 and quantity 3 stores 36. Any other unit, or a
						// missing or empty rate, keeps the rate at 1.
						decimal rate=1;
						// Single quotes are doubled so that a product number containing ' still
						// forms a valid filter expression.
						foundRows = _bindingDataSet.Tables[this._tableName].Select("PRD_NO='"+drItem[this.PrdNoColumnName].ToString().Replace("'","''")+"'");
						if(drItem[this.UnitColumnName].ToString()=="2")
						{
							if(rowData!=null&&rowData["PK2_QTY"].ToString()!="")
							{
								rate=Convert.ToDecimal(rowData["PK2_QTY"]);
							}
						}
						else if(drItem[this.UnitColumnName].ToString()=="3")
						{
							if(rowData!=null&&rowData["PK3_QTY"].ToString()!="")
							{
								rate=Convert.ToDecimal(rowData["PK3_QTY"]);
							}
						}
						if(foundRows.Length>0)
						{
							// A null running total is replaced by the new value, which may itself
							// be null. A null incoming value leaves an existing total unchanged.
							if(foundRows[0]["QTY"]is System.DBNull)
							{
								foundRows[0]["QTY"]=drItem[QtyColumnName] is System.DBNull ? drItem[QtyColumnName] : (object)(Convert.ToDecimal(drItem[QtyColumnName])*rate);
							}
							else if(!(drItem[QtyColumnName] is System.DBNull))
							{
								foundRows[0]["QTY"]=Convert.ToDecimal(foundRows[0]["QTY"])+(Convert.ToDecimal(drItem[QtyColumnName])*rate);
							}
							// Package weight is summed as given, without the unit rate.
							if(_bindingDataSet.Tables[this._tableName].Columns.Contains("PAK_NW_QTY"))//若件重欄位存在，則將所有品號之總件重計算出來
							{
								if(foundRows[0]["PAK_NW_QTY"]is System.DBNull)
								{
									foundRows[0]["PAK_NW_QTY"]=drItem["PAK_NW"];
								}
								else if(!(drItem["PAK_NW"] is System.DBNull))
								{
									foundRows[0]["PAK_NW_QTY"]=Convert.ToDecimal(foundRows[0]["PAK_NW_QTY"])+Convert.ToDecimal(drItem["PAK_NW"]);
								}
							}
						}
						else
						{
							dr=_bindingDataSet.Tables[this._tableName].NewRow();
							dr["PRD_NO"]=drItem[this.PrdNoColumnName];
							dr["PRD_NAME"]=prdName;
							dr["UNIT"]=unit;
							if(!(drItem[QtyColumnName] is System.DBNull))
							{
								dr["QTY"]=Convert.ToDecimal(drItem[QtyColumnName])*rate;
							}
							if(_bindingDataSet.Tables[this._tableName].Columns.Contains("PAK_NW_QTY"))
							{
								if(!(drItem["PAK_NW"] is System.DBNull))
								{
									dr["PAK_NW_QTY"]=Convert.ToDecimal(drItem["PAK_NW"]);
								}
							}
							_bindingDataSet.Tables[this._tableName].Rows.Add(dr);
						}
					}
				}
			}
			// Weight units are copied from PRDT only after all product rows exist, so each product
			// is looked up once.
			if(_bindingDataSet.Tables[this._tableName].Columns.Contains("PAK_WEIGHT_UNIT"))//若重量單位欄位存在,在來抓之
			{
				foreach(System.Data.DataRow drItem in _bindingDataSet.Tables[this._tableName].Rows)
				{
					rowData=this.DataAssistant.LocalDataAssistant("PRDT").Find(new object[1]{drItem["PRD_NO"]});
					if(rowData!=null)
					{
						drItem["PAK_WEIGHT_UNIT"]=rowData["PAK_WEIGHT_UNIT"];
					}
				}	
			}
			// Records which product, or product and box pair, has already been counted, so
			// repeated box lines are not counted twice.
			dt=new DataTable();
			dt.Columns.Add("PRD_NO",System.Type.GetType("System.String"));
			dt.Columns.Add("BOX_NO",System.Type.GetType("System.String"));

			foreach(System.Data.DataRow drItem in qtyBoxTable.Rows)
			{
				if(drItem.RowState!=DataRowState.Deleted )
				{
					if(drItem[this.PrdNoBoxColumnName].ToString()!="")
					{
						// When a box-number column is named, rows with a null or empty box number
						// are ignored.
						if(this.BoxNoColumnName==""||(!(drItem[this.BoxNoColumnName] is System.DBNull)&&drItem[this.BoxNoColumnName].ToString()!=""))
						{
							rowData=this.DataAssistant.LocalDataAssistant("PRDT").Find(drItem[this.PrdNoBoxColumnName]);
							prdName="";
							unit="";
							if(rowData!=null)
							{
								prdName=rowData["NAME"].ToString();
								unit=rowData["UT"].ToString();
							}
							foundRows =null;
							foundRows = _bindingDataSet.Tables[this._tableName].Select("PRD_NO='"+drItem[this.PrdNoBoxColumnName].ToString().Replace("'","''")+"'");
							if(foundRows.Length>0)
							{
								boxRows =null;
								if (this.BoxNoColumnName!="") 
								{
									// With a box column, product A on boxes B1, B1 and B2 gives
									// two distinct pairs. Without a box column, only the first row
									// of each product passes this check.
									boxRows = dt.Select("PRD_NO='"+drItem[this.PrdNoBoxColumnName].ToString().Replace("'","''")+"' AND BOX_NO='"+drItem[this.BoxNoColumnName].ToString().Replace("'","''")+"'");
								}
								else
								{
									boxRows = dt.Select("PRD_NO='"+drItem[this.PrdNoBoxColumnName].ToString().Replace("'","''")+"'");
								}
								if(boxRows.Length<=0)
								{
									dr=dt.NewRow();
									dr["PRD_NO"]=drItem[this.PrdNoBoxColumnName];
									if (this.BoxNoColumnName!="")
										dr["BOX_NO"]=drItem[this.BoxNoColumnName];
									dt.Rows.Add(dr);
									// With a box-quantity column, its values are summed. Otherwise
									// each new pair adds 1, so the A example with no box-quantity
									// column gives QTYBOX 2.
									if(this.QtyBoxColumnName!="")
									{
										if(foundRows[0]["QTYBOX"]is System.DBNull)
										{
											foundRows[0]["QTYBOX"]=drItem[QtyBoxColumnName];
										}
										else  if(!(drItem[QtyBoxColumnName] is System.DBNull))
										{
											foundRows[0]["QTYBOX"]=Convert.ToDecimal(foundRows[0]["QTYBOX"])+Convert.ToDecimal(drItem[QtyBoxColumnName]);
										}
									}
									else if(foundRows[0]["QTYBOX"]is System.DBNull)
									{
										foundRows[0]["QTYBOX"]=1;
									}
									else
									{
										foundRows[0]["QTYBOX"]=Convert.ToDecimal(foundRows[0]["QTYBOX"])+1;
									}
								}
							}
							else
							{
								// A product found only in the box table gets a row with QTY left
								// null. Its pair is recorded in dt so that later rows for it take
								// the merge branch.
								dr=_bindingDataSet.Tables[this._tableName].NewRow();
								dr["PRD_NO"]=drItem[this.PrdNoBoxColumnName];
								dr["PRD_NAME"]=prdName;
								dr["UNIT"]=unit;
								if(this.QtyBoxColumnName!="")
								{
									if(!(drItem[QtyBoxColumnName] is System.DBNull))
									{
										dr["QTYBOX"]=Convert.ToDecimal(drItem[QtyBoxColumnName]);
									}
								}
								else
								{
									dr["QTYBOX"]=1;
								}
								DataRow  drb = dt.NewRow();
								drb["PRD_NO"]=drItem[this.PrdNoBoxColumnName];
								if (this.BoxNoColumnName!="")
									drb["BOX_NO"]=drItem[this.BoxNoColumnName];
								dt.Rows.Add(drb);
								_bindingDataSet.Tables[this._tableName].Rows.Add(dr);
							}
						}
					}
				}
			}


			// Totals skip null cells. PAK_NW_QTY is summed only if that column was added.
			for(int i=0;i<_bindingDataSet.Tables[this._tableName].Rows.Count;i++)
			{
				if(!(_bindingDataSet.Tables[this._tableName].Rows[i]["QTY"] is System.DBNull))
				{
					totalQty+=Convert.ToDecimal(_bindingDataSet.Tables[this._tableName].Rows[i]["QTY"]);
				}
				if(!(_bindingDataSet.Tables[this._tableName].Rows[i]["QTYBOX"] is System.DBNull))
				{
					totalQtyBox+=Convert.ToDecimal(_bindingDataSet.Tables[this._tableName].Rows[i]["QTYBOX"]);
				}
				if(_bindingDataSet.Tables[this._tableName].Columns.Contains("PAK_NW_QTY"))
				{
					if(!(_bindingDataSet.Tables[this._tableName].Rows[i]["PAK_NW_QTY"] is System.DBNull))
						totalPakNw+=Convert.ToDecimal(_bindingDataSet.Tables[this._tableName].Rows[i]["PAK_NW_QTY"]);
				}
			}
			// The total row puts a localized label in PRD_NO. PRD_NAME and UNIT stay null, and the
			// row is added after the sums, so it is not counted in them.
			dr=_bindingDataSet.Tables[this._tableName].NewRow();
			dr["PRD_NO"]=Priratec.Global.ResourceHelper.ResourceManager["INV.DRPPREVIEW.TOTAL"];
			dr["QTY"]=totalQty;
			dr["QTYBOX"]=totalQtyBox;
			if(_bindingDataSet.Tables[this._tableName].Columns.Contains("PAK_NW_QTY"))
				dr["PAK_NW_QTY"]=totalPakNw;
			_bindingDataSet.Tables[this._tableName].Rows.Add(dr);
		}

		/// <summary>
		/// Runs after each grid refresh, once the column styles exist. It widens the product-name
		/// column to 180 and locks it.
		/// </summary>
		private void gridDJ_AfterRefresh(object sender, System.EventArgs e)
		{
			Priratec.Windows.Forms.CGridTextBoxColumn column = (CGridTextBoxColumn) this.gridDJ.DBGridTableStyle.GridColumnStyles["PRD_NAME"];
			column.Width = 180;
			column.Lock =true;
		}

		/// <summary>
		/// Applies the bill decimal-digit settings before the grid rebuilds its columns, so
		/// quantities are formatted with them.
		/// </summary>
		private void gridDJ_BeforeRefresh(object sender, System.EventArgs e)
		{
			CDataGridSetupHelper.SetBillDecimalDigits(this.gridDJ);
		}
	}
}
