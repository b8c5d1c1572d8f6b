namespace Priratec.Windows.Forms
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Collections;

	public class CGridImageColumn : System.Windows.Forms.DataGridTextBoxColumn, ICGridColumn
	{
		private bool frozen = false;
		private bool visible = true;
		private bool locked = false;
		private bool outOfPassword = false;
		private System.Collections.ArrayList images;
		private ColumnEventHandler enterCell;
		private ColumnEventHandler exitCell;
		private GridEnableEventHandler enableCell;
        
		/// <summary>
		/// 获取编辑框
		/// </summary>
		protected TextBox TextBox
		{
			get
			{
				return base.TextBox;
			}
		}

		/// <summary>
		/// 获取控件名
		/// </summary>
		[Browsable(false)]
		public string ColumnName
		{
			get
			{ 
				return MappingName; 
			}
		}

		/// <summary>
		/// 模板列确定栏位是否Freeze，Freeze屏蔽栏位卷动，在画面中看到的栏位只是记录指针所在的栏位
		/// </summary>
		[Description("是否固定显示位置")]
		[Category("OnlineERP")]
		[Browsable(true)]
		public bool Frozen
		{
			get
			{
				return frozen;
			}
			set
			{
				frozen = value;
			}
		}
        
		/// <summary>
		/// 模板列确定栏位是否Lock，打开Lock则设计时对它所作的Resize将失效，
		/// 但在标题处设定宽度则将起作用
		/// </summary>
		[Category("OnlineERP")]
		[Browsable(true)]
		[Description("是否锁定大小")]
		public bool Lock
		{
			get
			{
				return locked;
			}
			set
			{
				locked = value;
			}
		}

		/// <summary>
		/// 是否显示
		/// </summary>
		[Category("OnlineERP")]
		[Description("列是否可示")]
		[Browsable(false)]
		public bool Visible 
		{
			get 
			{
				return visible; 
			}
			set 
			{
				visible = value;
			}
		}

		/// <summary>
		/// 脱离权限管理
		/// </summary>
		[Browsable(false)]
		[Category("OnlineERP")]
		[Description("脱离权限管理")]
		public bool OutOfPSWD
		{
			get 
			{
				return outOfPassword;
			}
			set 
			{
				outOfPassword = value;
			}
		}

		public ArrayList theImages
		{
			get
			{
				return images;
			}
			set
			{
				images = value;
			}
		}

		/// <summary>
		/// 进入网格
		/// </summary>
		[Description("进入网格")]
		[Browsable(true)]
		[Category("OnlineERP")]
		public event ColumnEventHandler EnterCell 
		{
			add 
			{
				enterCell = (ColumnEventHandler) System.Delegate.Combine(enterCell, value);
			}

			remove 
			{
				enterCell = (ColumnEventHandler) System.Delegate.Remove(enterCell, value);
			}
		}

		/// <summary>
		/// 离开网格
		/// </summary>
		[Description("离开网格")]
		[Browsable(true)]
		[Category("OnlineERP")]
		public event ColumnEventHandler ExitCell 
		{
			add 
			{
				exitCell = (ColumnEventHandler) System.Delegate.Combine(exitCell,value);
			}

			remove 
			{
				exitCell = (ColumnEventHandler) System.Delegate.Remove(exitCell, value);
			}
		}

		/// <summary>
		/// 激活网格
		/// </summary>
		[Description("激活网格")]
		[Browsable(true)]
		[Category("OnlineERP")]
		public event GridEnableEventHandler EnableCell 
		{
			add 
			{
				enableCell = (GridEnableEventHandler) System.Delegate.Combine(enableCell, value);
			}

			remove 
			{
				enableCell = (GridEnableEventHandler) System.Delegate.Remove(enableCell,value);
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public CGridImageColumn()
		{
		}
        
		public void BeginUpdate()
		{
			base.BeginUpdate();
		}

		public void EndUpdate()
		{
			base.EndUpdate();
		}

		// Paint the requested row
		protected override void Paint(System.Drawing.Graphics g,
			Rectangle bounds,
			System.Windows.Forms.CurrencyManager source,
			int rowNum, Brush backBrush,
			Brush foreBrush,
			bool alignToRight
			)
		{
			object obj;
			obj = this.GetColumnValueAtRow(source, rowNum);
			if (obj != null && obj != DBNull.Value)
			{
				// Fill background
				int column = (int) obj;
				g.FillRectangle(backBrush,bounds);

				Bitmap bitmap = (Bitmap) theImages[column];
				GraphicsUnit pageUnit = GraphicsUnit.Point;
				RectangleF bmBounds = bitmap.GetBounds(ref pageUnit);

				// Figure out how to draw
				GridImageCellDrawOption drawOp =  GridImageCellDrawOption.FitToCell;

				// Determine ideal destination. If empty at end, it does not draw.
				Rectangle destRect = Rectangle.Empty;

				Region oldClip = g.Clip;

				// if we have to resize the image, calculate the necessary info
				float cellRatio, imgRatio;
				switch (drawOp)
				{
					case (GridImageCellDrawOption.FitToCell) :
						// use the cell's size
						destRect = bounds;
						break;
					case (GridImageCellDrawOption.NoResize) :
						// use the image's size
						destRect = new Rectangle(bounds.X, bounds.Y, (int) bmBounds.Width, (int) bmBounds.Height);

						// now set a clipping region to the cell
						g.Clip = new Region(bounds);
						break;
					case (GridImageCellDrawOption.FitProportionally):
						// use the minimum between the cell size 
						// and the image's while mantaining proportions
						imgRatio = bmBounds.Width / bmBounds.Height;
						cellRatio = (float) bounds.Width / (float) bounds.Height;

						// calculate the destination
						destRect = bounds;
						if (cellRatio < imgRatio)
							// the height get out of hand
							destRect.Height = (int) ((float) destRect.Width * imgRatio);
						else
							// the width gets out of hand
							destRect.Width = (int) ((float) destRect.Height * imgRatio);
						break;
				}

				// and draw ...
				if (!destRect.IsEmpty)
					g.DrawImage(bitmap, destRect, bmBounds, pageUnit);

				// restore clipping region
				g.Clip = oldClip;
				oldClip.Dispose();
			}
		}

		public void Paint( System.Drawing.Graphics g,
			System.Drawing.Rectangle bounds,
			System.Windows.Forms.CurrencyManager source,
			int rowNum, System.Drawing.Brush backBrush,
			System.Drawing.Brush foreBrush)
		{
			Paint(g, bounds, source, rowNum, backBrush, foreBrush, false);
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
		}

		#region ICGridColumn 成员

		string ICGridColumn.MappingName
		{
			get
			{
				return MappingName;
			}
			set
			{
				MappingName = value;
			}
		}

		string ICGridColumn.Format
		{
			get
			{
				return Format;
			}
			set
			{
				Format = value;
			}
		}

		#endregion
	}
}
