/*
 * Swaps the grid's text box for a combo-box editor when a cell is edited, and in DropDownList
 * style with a bound DataView it maps stored ValueMember values to DisplayMember text for display,
 * and back again when saving. Edit first decides whether the cell may be edited, using ReadOnly,
 * Frozen, the grid's whole-row mode, the row state against the view's AllowNew/AllowEdit, and the
 * EnableCell handler. It then raises EnterCell, lays the combo over the cell and hides the text
 * box. A committed selection sets the combo's editing flag, and Commit or the combo's Leave event
 * writes the combo text back through SetColumnValueAtRow, hides the combo and raises ExitCell. The
 * fields m_editingRow, m_editorSource, m_enter and m_OldValue/m_Value carry state from Edit to
 * that exit path.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Priratec.Common.CommonVar;
using Priratec.Common.Utility;
using Priratec.Windows.Forms;
using Priratec.Windows.Forms.Helpers;
using Priratec.Windows.Forms.ResourceMng;

namespace Priratec.Windows.Forms
{
	// 下拉列表式栏位. 可以有两种模式：一种是用下拉列表取代栏位；一种是栏位说明下的
	// 文字框直接可编辑且右侧附有下拉列表按钮，后一种使用户可以直接输入代码，提高输入
	// 速度.
	public class CGridComboColumn : DataGridTextBoxColumn	, ICGridColumn
	{

		#region Events

		/// <summary>
		/// Each event keeps its handlers in a private delegate field; the raise methods, Edit and
		/// Paint invoke those fields directly, and a null field simply skips the call.
		/// </summary>
		[Description("格式化网格样式事件")]
		[Browsable(true),Category("OnlineERP")]
		public event FormatTextEventHandler FormatText
		{
			add {m_FormatText += value;}
			remove {m_FormatText -= value;}
		}

		[Description("进入网格")]
		[Browsable(true),Category("OnlineERP")]
		public event ColumnEventHandler EnterCell
		{
			add {m_EnterCell += value;}
			remove {m_EnterCell -= value;}
		}

		[Description("离开网格")]
		[Browsable(true),Category("OnlineERP")]
		public event ColumnEventHandler ExitCell
		{
			add {m_ExitCell += value;}
			remove {m_ExitCell -= value;}
		}

		[Description("激活网格")]
		[Browsable(true),Category("OnlineERP")]
		public event GridEnableEventHandler EnableCell
		{
			add {m_EnableCell += value;}
			remove {m_EnableCell -= value;}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// m_textAlignment = 1 makes PaintText shift text down 2 pixels; the combo's Leave and
		/// SelectionChangeCommitted are the only hooks from the editor back into the column.
		/// </summary>
		public CGridComboColumn( ): base ()
		{
			m_textAlignment = 1;
			m_combo = new ComboBoxCellEditor();
			m_combo.SetIsEditing(false);
			this.m_combo.Leave += new EventHandler(this.FocusLeft_Handler);
			this.m_combo.SelectionChangeCommitted += new EventHandler(this.SelValue_Commit_Handler);
		}
		#endregion

		#region Priratec Properties

		[Browsable(false)]
		public string ColumnName
		{
			// Read-only alias of MappingName.
			get {return this.MappingName;}
		}

		[Description("是否固定显示位置")]
		[Browsable(true),Category("OnlineERP")]
		public bool Frozen
		{
			// When true, Edit returns at once, so the cell never enters edit mode.
			get {return this.m_Frozen;}
			set {this.m_Frozen = value;}
		}

		[Browsable(true),Category("OnlineERP")]
		[Description("获取或设置指定组合框样式的值")]
		public ComboBoxStyle DropDownStyle
		{
			// Forwarded to the combo; DropDownList turns on the value/display mapping in the get,
			// set and paint paths, while other styles store the typed text as is.
			get {return m_combo.DropDownStyle;}
			set {m_combo.DropDownStyle = value;}
		}

		[Browsable(true),Category("OnlineERP")]
		[Description("是否锁定大小")]
		public bool Lock
		{
			get 
			{
				// Only stored here; nothing in this class reads it.
				return m_Lock;
			}
			set 
			{m_Lock = value;}
		}
		//专为page4改变textbox大小用
		private bool m_Visible = true;
		[Description("列是否可示")]
		[Browsable(false),Category("OnlineERP")]
		public bool Visible
		{
			get 
			{
				// Only stored; this class does not hide or resize the column from it.
				return m_Visible;
			}
			set {m_Visible=value;}
		}

		[Browsable(false),Category("OnlineERP")]
		[Description("脱离权限管理")]
		public bool OutOfPSWD
		{
			// Only stored; this class does not read it.
			get {return m_OutOfPSWD;}
			set {m_OutOfPSWD = value;}
		}


		//专为page4改变
		[Category("OnlineERP"),Browsable(false)]
		[Description("内置编辑器")]
		public CComboBox Editor
		{
			// Exposes the combo editor as its CComboBox type.
			get {return m_combo;}
		}

		#endregion

		#region Hide

		protected new TextBox TextBox
		{
			// Hides the base class's public TextBox from callers; this class still uses the base
			// text box internally.
			get {return base.TextBox;}
		}
		#endregion

		#region Private fields

		private bool  m_Lock = false;
		private bool m_Frozen = false;
		private bool m_OutOfPSWD = false;
		private ComboBoxCellEditor m_combo;
		/// <summary>
		/// Row passed to the last editable Edit; raiseExitCell raises only for this row, and
		/// FocusLeft_Handler writes back to it.
		/// </summary>
		private int m_editingRow;
		private int m_textAlignment;
		/// <summary>
		/// Set at the end of raiseEnterCell and cleared by raiseExitCell, so ExitCell fires at most
		/// once per EnterCell.
		/// </summary>
		private bool  m_enter = false;
		private CurrencyManager m_editorSource;
		private FormatTextEventHandler	m_FormatText;
		private ColumnEventHandler		m_EnterCell;
		private ColumnEventHandler		m_ExitCell;		
		private GridEnableEventHandler	m_EnableCell;
		/// <summary>
		/// Cell text before editing (m_OldValue) and after editing (m_Value), both NullText for
		/// DBNull; passed to both event args.
		/// </summary>
		private string m_OldValue = "";
		private string m_Value = "";

		#endregion

		#region Event Raise Methods

		//Edit 激发 EnterCell事件
		private void raiseEnterCell(CurrencyManager t, int row)
		{
			if(DesignMode)
				return;
			// A null source raises nothing and leaves m_enter unchanged.
			if(t == null)
				return ;

			// Captures the pre-edit text; a row outside the current count gives NullText.
			if(t.Position >= 0 && row < t.Count)
			{	
				object obj = GetColumnValueAtRow(t, row);
				if( obj == Convert.DBNull )
					this.m_OldValue = this.NullText;
				else 
					this.m_OldValue = obj.ToString();
			}
			else
			{
				this.m_OldValue = this.NullText;
			}
			if(this.m_EnterCell != null && t.Position >= 0 )
			{	
				DataRow CurrDataRow	= ((DataRowView)t.Current).Row;
				object oldColVal	= DBNull.Value;
				object currColVal	= DBNull.Value;
				object propColVal	= DBNull.Value;

				// Row versions that do not exist stay DBNull; for example, a newly added row has
				// no Original version, so oldColVal is DBNull.
				if(CurrDataRow.HasVersion(DataRowVersion.Original))
					oldColVal = CurrDataRow[this.MappingName, DataRowVersion.Original];
				if(CurrDataRow.HasVersion(DataRowVersion.Current))
					currColVal = CurrDataRow[this.MappingName,DataRowVersion.Current];
				if(CurrDataRow.HasVersion(DataRowVersion.Proposed))
					propColVal = CurrDataRow[this.MappingName, DataRowVersion.Proposed];
				try
				{
					this.m_EnterCell(
						this,
						new CColumnEventArgs(
						(DataRowView)t.Current,
						this.MappingName,
						row,
						oldColVal,
						currColVal,
						propColVal,
						this.m_OldValue,
						this.m_Value
						)
						);
				}
				catch(Exception exx)
				{
					// Exceptions whose message contains this remoting error text go back to the
					// caller; any other handler exception is shown with the column name and
					// editing continues.
					if(exx.Message.Contains("Current error in CRMClientSink.ProcessMessage()"))
					{
						throw exx;
					}
					CMessageBox.ShowDetail(CResourceManager.GetValue("CAPPEXCEPTION.ERRORMESSAGE"),CExceptionHelper.GetExceptionMessage(new ApplicationException("ColumnName:"+this.MappingName+"\r\n" + exx.Message,exx)));
				}
			}
			// Set even when no EnterCell handler is attached, so a later ExitCell handler can
			// still fire.
			this.m_enter = true;
		}

		//ExitEdit时，引发ExitCell
		private void raiseExitCell(CurrencyManager t, Int32 row)
		{
			if(DesignMode)
				return;
			// A call for any row other than m_editingRow raises nothing and only clears m_enter.
			if(t != null && this.m_editingRow == row)
			{
				if(t.Position >= 0 && row < t.Count)
				{	
					try
					{
						// Any exception while reading the value falls back to NullText rather than
						// aborting the exit.
						object obj = GetColumnValueAtRow(t, row);
						if( obj == Convert.DBNull )
							this.m_Value = this.NullText;
						else 
							this.m_Value = obj.ToString();
					}
					catch
					{
						this.m_Value = this.NullText;
					}
				}
				else
				{
					this.m_Value = this.NullText;
				}
				// Commit and the combo's Leave can both reach here for one edit; whichever runs
				// first clears m_enter, so the handler runs once.
				if(this.m_enter && this.m_ExitCell != null && t.Position >= 0)
				{	
					DataRow CurrDataRow	= ((DataRowView)t.Current).Row;
					object oldColVal	= DBNull.Value;
					object currColVal	= DBNull.Value;
					object propColVal	= DBNull.Value;

					if(CurrDataRow.HasVersion(DataRowVersion.Original))
						oldColVal = CurrDataRow[this.MappingName, DataRowVersion.Original];
					if(CurrDataRow.HasVersion(DataRowVersion.Current))
						currColVal = CurrDataRow[this.MappingName,DataRowVersion.Current];
					if(CurrDataRow.HasVersion(DataRowVersion.Proposed))
						propColVal = CurrDataRow[this.MappingName, DataRowVersion.Proposed];
					try
					{
						this.m_ExitCell(
							this,
							new CColumnEventArgs(
							(DataRowView)t.Current,
							this.MappingName,
							row,
							oldColVal,
							currColVal,
							propColVal,
							this.m_OldValue,
							this.m_Value
							)
							);
					}
					catch(Exception exx)
					{
						// Every ExitCell handler exception is shown; none is rethrown.
						CMessageBox.ShowDetail(CResourceManager.GetValue("CAPPEXCEPTION.ERRORMESSAGE"),CExceptionHelper.GetExceptionMessage(new ApplicationException("ColumnName:"+this.MappingName+"\r\n" + exx.Message,exx)));
					}
				}
			}
			this.m_enter = false;

		}
		#endregion

		#region Public Methods

		public void BeginUpdate()
		{
			// Makes the protected base BeginUpdate and EndUpdate callable from outside the column.
			base.BeginUpdate();
		}

		public void EndUpdate()
		{
			base.EndUpdate();
		}

		#endregion

		#region Event Handler

		private void Dg_Scroll_Handler(object sender, EventArgs e)
		{
			// The combo is a child control at fixed bounds, so it would sit over the wrong cell
			// after a scroll; it is hidden instead. Edit subscribes this handler and
			// FocusLeft_Handler removes it.
			if(this.m_combo.Visible)
			{
				this.m_combo.Hide();
			}
		}	
	
		private void SelValue_Commit_Handler(object sender, EventArgs e)
		{
			// Without this flag, neither Commit nor Leave would write the picked item back to the
			// row.
			this.m_combo.SetIsEditing(true);
			base.ColumnStartedEditing((Control) sender);
		}

		private void FocusLeft_Handler(object sender, EventArgs e)
		{
			// The value is written only after a committed selection; leaving the combo without one
			// keeps the row unchanged.
			if( this.m_combo.GetIsEditing() )
			{
				this.SetColumnValueAtRow(this.m_editorSource, this.m_editingRow, this.m_combo.Text);
				this.m_combo.SetIsEditing(false);
				this.Invalidate();
			}
			this.m_combo.Hide();
			this.Invalidate();
			this.DataGridTableStyle.DataGrid.Scroll  -= new EventHandler(this.Dg_Scroll_Handler);
			this.raiseExitCell(this.m_editorSource, this.m_editingRow);
		}
		#endregion

		#region Override Methods

		// 进入编辑前必须返回列表第一项的文本
		protected override void Edit(System.Windows.Forms.CurrencyManager source,	int rowNum,
			Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{		
			// The checks below run in order, and any early return leaves the cell out of edit mode
			// with no EnterCell raised.
			CDataGrid g = this.DataGridTableStyle.DataGrid as CDataGrid;
			if(!this.DataGridTableStyle.DataGrid.Focused)
				return;
			if(ReadOnly || m_Frozen )
				return;//不可编辑直接返回,frozen 时也返回
			//当是以列为单位时而所在位置不正确时也返回
			if(g.EntireRow)//专为page4增加
				return;
			// Skips editing when this rectangle has width and contains the cell's top-left corner.
			Rectangle r = g.cvd();
			if(r.Width>0 && r.Contains(bounds.Location)) 
				return;

			this.raiseEnterCell(source, rowNum);
			// Detached rows follow AllowNew and Unchanged or Modified rows follow AllowEdit; any
			// other state, such as Added, keeps flagn true.
			bool flagn = true;		
			DataView dv = (DataView)source.List;
			if(dv[rowNum].Row.RowState == DataRowState.Detached)
				flagn = dv.AllowNew ;
			else if(dv[rowNum].Row.RowState == DataRowState.Unchanged || dv[rowNum].Row.RowState == DataRowState.Modified)
				flagn = dv.AllowEdit;
			// Both flags default to true; an EnableCell handler may set either one to false.
			bool ec = true,er = true;
			if(m_EnableCell!=null)
			{
				try
				{
					GridEnableEventArgs e = new GridEnableEventArgs((DataRowView)source.Current,rowNum,this.MappingName, ec, er);
					m_EnableCell(this, e);
					 ec = e.EnableCellValue;
					 er = e.EnableRowValue;
				}
				catch(Exception exx)
				{
					if(exx.Message.Contains("Current error in CRMClientSink.ProcessMessage()"))
					{
						throw exx;
					}
					CMessageBox.ShowDetail(CResourceManager.GetValue("CAPPEXCEPTION.ERRORMESSAGE"),CExceptionHelper.GetExceptionMessage(new ApplicationException("ColumnName:"+this.MappingName+"\r\n" + exx.Message,exx)));
				}
			}

			//上两条完善权限系统用的，两条语句缺一不可	
			bool cd = readOnly || (ec == false || false == er || false ==flagn) ;
			if(cd)
			{
				base.Edit (source, rowNum, bounds, true, instantText, cellIsVisible);
				TextBox.SelectAll();
				TextBox.Focus();
				return;
			}

			base.Edit (source, rowNum, bounds, readOnly, instantText, cellIsVisible);
			this.m_editingRow		= rowNum;
			this.m_editorSource			= source;	
			
			this.m_combo.SetOwningGrid(g);
			// An exact match of the cell text selects that item, and FindStringExact's -1 on no
			// match clears the selection; empty text also clears it.
			if(this.m_combo.DropDownStyle == ComboBoxStyle.DropDownList )
			{
				if(this.m_combo.DataSource != null && ((DataView)this.m_combo.DataSource).Count>0)
				{
					if( TextBox.Text.Length>0)
						this.m_combo.SelectedIndex = this.m_combo.FindStringExact(this.TextBox.Text);
					else
					{
						this.m_combo.SelectedIndex = -1;
					
						if(this.m_combo.SelectedIndex != -1)
						{
							this.m_combo.SelectedIndex = -1;
						}
					}
				}
			}
			else
			{
				// Editable styles copy the cell text so the user can type a code directly.
				m_combo.Text = TextBox.Text;
			}
			m_combo.Bounds= bounds;

			// A read-only, zero-sized text box leaves the combo as the only visible editor.
			TextBox.ReadOnly = true; //隐藏
			TextBox.Bounds = Rectangle.Empty;
			this.DataGridTableStyle.DataGrid.Scroll  += new EventHandler(this.Dg_Scroll_Handler);
			// The combo is shown only when the cell is on screen, but it gets focus either way.
			m_combo.Visible	= cellIsVisible;
			m_combo.BringToFront();
			m_combo.Focus();			
		}

		protected override bool Commit(CurrencyManager dataSource, int rowNum)
		{
			// On a failed write, the combo text is reset to the pre-edit value, the edit is
			// aborted and false is returned.
			if(m_combo.GetIsEditing())
			{
				try
				{
					m_combo.SetIsEditing(false);
					SetColumnValueAtRow(dataSource,rowNum,m_combo.Text);
					this.Invalidate();
				}
				catch(Exception ex)
				{
					CMessageBox.ShowDetail(CResourceManager.GetValue("CAPPEXCEPTION.ERRORMESSAGE"),CExceptionHelper.GetExceptionMessage(ex));
					this.m_combo.Text = this.m_OldValue;
					this.Abort(rowNum);
					return false;
				}
			}
			// Focus moves to the grid, which can fire the combo's Leave; the editing flag is
			// already cleared, so that handler does not write the value twice.
			if(m_combo.Focused || TextBox.Focused)
			{
				if(this.DataGridTableStyle.DataGrid != null)
					this.DataGridTableStyle.DataGrid.Focus();
			}

			m_combo.Hide ();			
			TextBox.Bounds = Rectangle.Empty;
			raiseExitCell(dataSource, rowNum);
			return true;
		}


		/// <summary>
		/// Reverse lookup: the first row whose DisplayMember equals the value supplies the
		/// ValueMember to store. For example, with rows ("01", "Cash"), "Cash" stores "01" and
		/// "Cas" stores DBNull. Equals compares by type, so a string does not match a numeric
		/// display value.
		/// </summary>
		protected override void SetColumnValueAtRow(CurrencyManager source, int rowNum, object value)
		{
			object cur		= value;
			object rtn		= cur;
			if( m_combo.DropDownStyle == ComboBoxStyle.DropDownList )
			{
				object val;
				if(this.m_combo.DataSource != null && ((DataView)this.m_combo.DataSource).Count>0)
				{
					DataView tab = (DataView)this.m_combo.DataSource;
					int rows		= tab.Count;
					int row			= 0;

					for( ; row < rows; row++ )
					{
						val	= tab[row][m_combo.DisplayMember];

						if( val != System.DBNull.Value && cur.Equals(val) )
						{
							break;
						}
					}
					if( row < rows )
					{
						rtn = tab[row][m_combo.ValueMember];
					}
					else
					{
						rtn = System.DBNull.Value;
					}
				}
			}
			// Other styles, or a missing or empty list, store the value unchanged.
			base.SetColumnValueAtRow(source, rowNum, rtn);
		}

		protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
		{
			// Forward lookup from ValueMember to DisplayMember; a stored value with no match
			// returns DBNull, while a missing or empty list returns the raw value. Because the
			// raise methods read through here, m_OldValue and m_Value hold display text in
			// DropDownList mode.
			object raw	= base.GetColumnValueAtRow(source, rowNum);
			if(m_combo.DropDownStyle == ComboBoxStyle.DropDownList)
			{
				if(m_combo.DataSource != null && ((DataView)m_combo.DataSource).Count>0)//取得该值在表格中index
				{
					DataView tab	= (DataView)m_combo.DataSource;
					int rows		= tab.Count;
					int row			= 0;
					for( ; row < rows; row++ )
					{
						object val	= tab[row][m_combo.ValueMember];
						if( val != System.DBNull.Value && raw != System.DBNull.Value && raw.Equals(val) )
						{
							break;
						}
					}
					if( row < rows )
					{
						return tab[row][m_combo.DisplayMember];
					}
					return System.DBNull.Value;
				}
				else return raw;
			}

			return raw;
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			// A read-only column is painted light gray unless the grid is a QueryGrid or the grid
			// itself is read-only.
			if(this.ReadOnly )
			{
				if(!this.DataGridTableStyle.DataGrid.GetType().Equals(typeof(QueryGrid)))
				{
					if(!this.DataGridTableStyle.DataGrid.ReadOnly)
					{
						backBrush = System.Drawing.Brushes.LightGray;
					}
				}
			}

			object oValue	= GetColumnValueAtRow(source, rowNum);
			string text		= this.MapVal(oValue);
				
			Brush newback	= backBrush;
			Brush newft		= foreBrush;
			Brush selBrush	= null;
			CDataGrid dg	= this.DataGridTableStyle.DataGrid as CDataGrid;
			if( dg != null && dg.IsSelected(rowNum) )
			{
				// Selected rows get the theme's selection fore color, using the read-only variant
				// when the background was set to light gray above.
				newft		= selBrush = new SolidBrush((backBrush == System.Drawing.Brushes.LightGray ? AppTheme.GridSelectionForeColorReadOnly : AppTheme.GridSelectionForeColor));
			}
			if(this.m_FormatText != null)
			{
				// The handler gets the DataView row at rowNum and may replace both brushes.
				FormatTextArgs e = new FormatTextArgs(((DataRowView)source.Current).DataView[rowNum],string.Empty,string.Empty,newback,newft,rowNum);
				m_FormatText(this,e);
				newback	= e.BackBrush;
				newft		= e.ForeBrush;
			}

			this.PaintText(g, bounds,  text, newback, newft, alignToRight, HorizontalAlignment.Left);
			// Only the brush created here for a selected row is disposed; brushes supplied by the
			// caller or a handler are left alone.
			if(selBrush != null)
				selBrush.Dispose();
		}

		/// <summary>
		/// Render a piece of text in the cell.  Use the sepcified brush to paint the
		/// background and the text-brush to paint the text
		/// </summary>
		/// <param name="g"></param>
		/// <param name="textBounds"></param>
		/// <param name="text"></param>
		/// <param name="back"></param>
		/// <param name="foreBrush"></param>
		/// <param name="alignToRight"></param>
		protected void PaintText(	Graphics g, 
			Rectangle textBounds,
			string text, 
			Brush backBrush, 
			Brush foreBrush, 
			bool alignToRight,
			HorizontalAlignment textAlign
			)
		{
			// The background fills the full bounds; then, with m_textAlignment = 1, the text
			// rectangle moves down 2 pixels and loses 2 pixels of height.
			Rectangle rect	= textBounds;
			using(StringFormat format = new StringFormat())
			{
				if( AppTheme.NewStyle )
				{
					format.LineAlignment = StringAlignment.Center;
				}
				if(alignToRight)
					format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
                // Center maps to Center and Left to Near; every other alignment maps to Far.
                format.Alignment = (textAlign == HorizontalAlignment.Center ? StringAlignment.Center : (textAlign == HorizontalAlignment.Left ? StringAlignment.Near : StringAlignment.Far));
				format.FormatFlags |= StringFormatFlags.NoWrap;

				g.FillRectangle(backBrush, rect);

				rect.Offset(0, 2 * m_textAlignment);
				rect.Height -= 2 * m_textAlignment;

                g.DrawString(text, this.DataGridTableStyle.DataGrid.Font, foreBrush, rect, format);
			}
		}
		// Force the combo box to be repainted after a change of state.
		protected override void ConcedeFocus()
		{
			// Zero bounds move the combo out of view when the column gives up focus.
			this.m_combo.Bounds = Rectangle.Empty;
			base.ConcedeFocus();
		}

		// Make sure the combo box is the child of the datagrid.
		protected override void SetDataGridInColumn(DataGrid value)
		{
			base.SetDataGridInColumn(value);
			// Moves the combo from any other parent to the new grid; a null grid leaves it
			// detached.
			if(this.m_combo.Parent != value && this.m_combo.Parent != null)
			{
				this.m_combo.Parent.Controls.Remove(this.m_combo);
				this.m_combo.Parent = null;
			}
			if(value != null)
			{
				value.Controls.Add(this.m_combo);
			}
		}

		// Make sure we have enough height for the combo box.
		protected override int GetMinimumHeight()
		{
			// The extra pixel keeps the row taller than the combo.
			return m_combo.Height+1;
		}

		#endregion

		#region Newly added functions; these are used by CDataGrid.

		public void Paint(	Graphics g, 
			Rectangle bounds, 
			CurrencyManager source, 
			int rowNum, 
			Brush backBrush, 
			Brush foreBrush)
		{
			// Lets CDataGrid paint a cell left-to-right without passing alignToRight.
			this.Paint(g, bounds, source, rowNum, backBrush, foreBrush, false);
		}

		#endregion

		private string MapVal(object val)
		{
			// DBNull and, in DropDownList style, a missing list both give NullText.
			if( val is System.DBNull )
			{
				return this.NullText;
			}
			if(m_combo.DropDownStyle == ComboBoxStyle.DropDownList)
			{
				DataView tab		= (DataView)m_combo.DataSource;
				if(tab == null)
					return this.NullText;
				for(int row=0;row<tab.Count;row++)
				{
					// Compares the string forms, so a value of 1 matches a ValueMember of "1";
					// with no match, the value's own text is shown.
					if(val.ToString().Equals(tab[row][m_combo.ValueMember].ToString()))
					{
						return tab[row][m_combo.DisplayMember].ToString();
					}
				}
			} 
			return val.ToString();
		}

		#region ICGridColumn Members

		string ICGridColumn.MappingName
		{
			// Both interface members pass straight through to the column's own MappingName and
			// Format.
			get
			{
				return this.MappingName;
			}
			set
			{
				 this.MappingName = value;
			}
		}

		string ICGridColumn.Format
		{
			get
			{
				return this.Format;
			}
			set
			{
				this.Format = value;
			}
		}

		#endregion
	}

}
