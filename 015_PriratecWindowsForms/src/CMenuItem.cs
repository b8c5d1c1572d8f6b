/*
 * Owner-draws menu items in an IDE-like style: an icon or check mark in a tinted left strip, then
 * the text, then a right-hand shortcut label. OnMeasureItem runs first, builds the shortcut text
 * from the Shortcut key and sizes the item; OnDrawItem then paints the background, separator,
 * glyph and text through the nested painter. The painter uses the static colors and widths
 * computed once from system metrics, so measuring and drawing agree on the strip width. Text "-"
 * marks a separator, and top-level items on the main menu are sized and drawn differently from
 * drop-down items.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;

namespace Priratec.Windows.Forms
{
	[ToolboxBitmap(typeof(MenuItem)), DesignTimeVisible(false), ToolboxItem(false)]
	public class CMenuItem:MenuItem
	{
		private string _dataMember=string.Empty;
		private EVisualStyle _style=EVisualStyle.IDE;
		private string shortcut="";
		private Image image;

		/// <summary>
		/// These colors are system colors pulled 2/5 of the way from the window color, taken once
		/// when the class loads.
		/// </summary>
		private static Color overbarColor=GetMixedColor(System.Drawing.SystemColors.ControlLightLight);
		private static Color selectedColor=GetMixedColor(System.Drawing.SystemColors.Control);
		private static Color barColor=GetMixedColor(SystemColors.Highlight);
		/// <summary>
		/// With 16-pixel small icons, sideWidth is 21, imageSize 16 and leftOffset 24; leftOffset
		/// is the width of the strip that icons and check marks are centered in.
		/// </summary>
		private static int sideWidth=SystemInformation.SmallIconSize.Width+5;
		private static int imageSize=SystemInformation.SmallIconSize.Width;
		private static int leftOffset=sideWidth+3;

		/// <summary>
		/// Every constructor turns on OwnerDraw so the measure and draw events fire; the image
		/// overloads chain here and then store the icon.
		/// </summary>
		public CMenuItem():base()
		{
			this.OwnerDraw=true;
		}
		public CMenuItem(string name):base(name)
		{
			this.OwnerDraw=true;
		}

		public CMenuItem(string name, EventHandler handler):base(name, handler)
		{
			this.OwnerDraw=true;
		}

		public CMenuItem(string name, CMenuItem[] items):base(name, items)
		{
			this.OwnerDraw=true;
		}

		public CMenuItem(string name, EventHandler handler,Shortcut shortcut): base(name, handler,shortcut)
		{
			this.OwnerDraw=true;
		}

		public CMenuItem(MenuMerge mergeType, int mergeOrder, Shortcut shortcut, string name, EventHandler onClick, EventHandler onPopup, EventHandler onSelect, CMenuItem[] items):base(mergeType,mergeOrder,shortcut,name,onClick,onPopup,onSelect,items)
		{
			this.OwnerDraw=true;
		}

		public CMenuItem(string name, System.Drawing.Image img):this(name)
		{
			this.image=img;
		}

		public CMenuItem(string name, EventHandler handler, System.Drawing.Image img):this(name,handler)
		{
			this.image=img;
		}

		public CMenuItem(string name, EventHandler handler, Shortcut shortcut, System.Drawing.Image img): this(name, handler,shortcut)
		{
			this.image=img;
		}
		#region Properties of CMenu

		[Browsable(true), DefaultValue(EVisualStyle.IDE), Category("OnlineERP"), Description("显示类型")]
		public EVisualStyle Style
		{
			get
			{
				return this._style;
			}
			set
			{
				// The value is stored only when the UI culture is not vi-VN, otherwise the old
				// style stays; OwnerDraw then follows the stored style, so only IDE style is
				// owner-drawn.
				if(Thread.CurrentThread.CurrentUICulture.ToString()!="vi-VN")
				{
		
					this._style=value;
				}



				this.OwnerDraw=(this._style==EVisualStyle.IDE);
			}
		}
		[Browsable(true), DefaultValue(""), Category("OnlineERP"), Description("数据成员(格式为: 关系名.字段名)")]
		public string DataMember
		{
			get
			{
				return this._dataMember;
			}
			set
			{
				this._dataMember=value;
			}
		}

		public Image Icon
		{
			get
			{
				return this.image;
			}
			set
			{
				this.image=value;
			}
		}

		/// <summary>
		/// When Shortcut is not None, each measure overwrites this value, so a value set by hand
		/// lasts only on items without a Shortcut.
		/// </summary>
		public string ShortcutText
		{
			get
			{
				return this.shortcut;
			}
			set
			{
				this.shortcut=value;
			}
		}

		#endregion

		#region 复制和粘贴时，属性要copy和merge

		public override MenuItem CloneMenu()
		{
			CMenuItem item = new CMenuItem();
			// The base copies the standard menu settings into the new item; Icon and ShortcutText
			// are copied here because the base does not know them.
			item.CloneMenu(this);
			item.Icon=this.Icon;
			item.ShortcutText=this.ShortcutText;
			return item;
		
		}

		public override MenuItem MergeMenu()
		{
			// The cast expects the base result to be a CMenuItem.
			CMenuItem item=(CMenuItem)base.MergeMenu();
			item.Icon=this.Icon;
			item.ShortcutText=this.ShortcutText;
			return item;
		}
	

		#endregion

		#region 辅助变量和函数
		private static Color GetMixedColor(Color old)
		{
			int r1=System.Drawing.SystemColors.Window.R;
			int g1=System.Drawing.SystemColors.Window.G;
			int b1=System.Drawing.SystemColors.Window.B;
			int r2=old.R;
			int g2=old.G;
			int b2=old.B;

			// Each channel moves 2/5 of the way from the window color toward old, with integer
			// division: window 255 and old 0 give 255-(510/5)=153.
			Color NewColor=Color.FromArgb(r1-((r1-r2)*2/5),g1-((g1-g2)*2/5),b1-((b1-b2)*2/5));
			return NewColor;
		}
		#endregion


		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			base.OnMeasureItem(e);
			// Only IDE style changes the size; other styles keep the base measurement.
			if(this._style==EVisualStyle.IDE)
			{
				if(this.Text=="-")
				{
					e.ItemHeight=3;
					e.ItemWidth=4;
					return;
				}
		
				#region 根据键盘事件显示SHORTCUT
				if(this.Shortcut!=Shortcut.None)
				{
					string scText="";
					Shortcut osht=this.Shortcut;
					int sht=(int)osht;
					// Shortcut combines the Keys modifier bits (Control 131072, Shift 65536, Alt
					// 262144) with a key code in the low byte, so Ctrl+S becomes "Ctrl+S".
					if((131072&sht)>0)
						scText+="Ctrl+";
					if((65536&sht)>0)
						scText+="Shift+";
					if((262144&sht)>0)
						scText+="Alt+";
					int key=sht&0x0000000FF;
					// F5 is key 116 and F1 is 112, so 116-112+1 gives "F5".
					if(key>=(int)Keys.F1 && key<=(int)Keys.F12)
						scText+="F"+(key-(int)Keys.F1+1);
					else 
					{
						// Delete's key code 46 would print as '.' through the char cast, so it
						// gets its own text; other keys print as their character.
						if(this.Shortcut==Shortcut.Del)
							scText+="Del";
						else
							scText+=(char)key;
					}
					this.shortcut=scText;
				}
				#endregion
				
				// An item is top-level when its parent is the main menu itself; top-level items
				// show no shortcut text.
				bool topLevel=this.Parent==this.Parent.GetMainMenu();
				string displayShortcut=this.shortcut;
				if(topLevel)
					displayShortcut="";
				int displayTextWidth=(int)e.Graphics.MeasureString(this.Text+displayShortcut,SystemInformation.MenuFont).Width;
				int borderWidth=3;
				// The height is the theme font height plus 8.
				e.ItemHeight=AppTheme.Font.Height+5+borderWidth;
				

				// Top-level width is text width minus 5; drop-down items get text width plus 50
				// and at least 120, so a 90-pixel text gives 140.
				if(topLevel)
				{
					e.ItemWidth=displayTextWidth-5;
				}
				else
				{
					e.ItemWidth=System.Math.Max(120,displayTextWidth+50);
				}
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			base.OnDrawItem(e);
			if(this._style==EVisualStyle.IDE)
			{
				Graphics g=e.Graphics;
				Rectangle bounds=e.Bounds;
				// Bit 1 of the state is DrawItemState.Selected.
				bool selected=(((int)e.State)&1)>0;
				bool topLevel=this.Parent==this.Parent.GetMainMenu();
				bool hasImage=this.image!=null;
				bool enabled=this.Enabled;

				// The background goes first so all else paints over it; a separator stops after
				// its line.
				MenuItemPainter.FillItemBackground(g,bounds,e.State,topLevel,enabled);

				if(this.Text=="-")
				{
					MenuItemPainter.DrawSeparator(g,bounds);
					return;
				}

				// An icon takes precedence, so a checked item with an icon shows no check mark.
				if(hasImage)
				{
					MenuItemPainter.DrawIcon(g,this.Icon,bounds,selected,this.Enabled);
				}
				else if(this.Checked)
				{
					MenuItemPainter.DrawCheckmark(g,bounds);
				}
				MenuItemPainter.DrawItemText(g,bounds,this.Text,this.shortcut,this.Enabled,topLevel,e.State);
			}
		}

		#region draw内部类
		private static class MenuItemPainter
		{
			public static void DrawCheckmark(Graphics g,Rectangle bounds)
			{
				// The square is centered vertically in the item and horizontally in the strip:
				// with sizes 16 and 24, left is Left+4.
				int top = bounds.Top + (bounds.Height - imageSize) / 2;
				int left = bounds.Left + (leftOffset - imageSize) / 2;
				Rectangle r = new Rectangle(left, top, imageSize, imageSize);
	
				ControlPaint.DrawMenuGlyph(g, r, MenuGlyph.Checkmark, AppTheme.CheckBoxCheckColor,
					Color.White);
	
				g.DrawRectangle(SystemPens.Highlight, left - 1, top - 1, imageSize + 1, imageSize + 1);
			}

			public static void DrawIcon(Graphics g,Image image,Rectangle bounds,bool selected,bool enabled)
			{
				int top = bounds.Top + (bounds.Height - imageSize) / 2;
				int left = bounds.Left + (leftOffset - imageSize) / 2;

				if(enabled)
				{
					// A selected item gets a dark copy one pixel right and the image one pixel up
					// for a raised look; an unselected one is drawn only at left+1.
					if(selected)
					{
						ControlPaint.DrawImageDisabled(g,image,left+1,top,Color.Black);
						g.DrawImage(image,left,top-1);
					}
					else
					{
						g.DrawImage(image,left+1,top);
					}
				}
				else
				{
					ControlPaint.DrawImageDisabled(g,image,left+1,top,SystemColors.HighlightText);
				}

			}

			public static void DrawSeparator(Graphics g,Rectangle bounds)
			{
				int centerHeight = bounds.Y + bounds.Height / 2;

				using(Pen pen=new Pen(SystemColors.ControlDark))
				{
					// The line starts 7 pixels past the side strip and stops 2 pixels short of the
					// right edge.
					g.DrawLine(pen,bounds.X + sideWidth + 7, centerHeight, bounds.X + bounds.Width - 2, centerHeight);
				}
			}

			public static void FillItemBackground(Graphics g,Rectangle bounds,DrawItemState state,bool topLevel,bool enabled)
			{
				bool selected=(((int)state)&1)==1;
				// Bits 1 and 64 are Selected and HotLight; either one counts as highlighted.
				if(selected || (((int)state)&64)>0)
				{
					Brush backBrush;
					if(topLevel)
					{
						if(selected)
						{
							// A selected top-level item is narrowed one pixel per side and framed
							// on the left, top and right only, leaving the bottom open; it returns
							// before the highlight fill.
							bounds.Inflate(-1, 0);
			
							backBrush = new SolidBrush(selectedColor);
							g.FillRectangle(backBrush, bounds);
							backBrush.Dispose();
							ControlPaint.DrawBorder3D(g, bounds.Left, bounds.Top, bounds.Width,
								bounds.Height, Border3DStyle.Flat, Border3DSide.Left|Border3DSide.Top|Border3DSide.Right);
							return;
						}
					}
				

					// Highlighted enabled items, hot-lit top-level ones included, get barColor
					// with a highlight frame; disabled ones get the normal two-band fill.
					if(enabled)
					{
						backBrush = new SolidBrush(barColor);
		
						g.FillRectangle(backBrush, bounds);
						backBrush.Dispose();
						g.DrawRectangle(SystemPens.Highlight, bounds.X , bounds.Y , bounds.Width-1 , bounds.Height-1);
					}
					else
					{
						backBrush = new SolidBrush(selectedColor);
						g.FillRectangle(backBrush, bounds);
						backBrush.Dispose();
						bounds.X += leftOffset;
						bounds.Width -= leftOffset;
						backBrush = new SolidBrush(overbarColor);
						g.FillRectangle(backBrush, bounds);
						backBrush.Dispose();
					}
				}
				else
				{
					// A drop-down item has a leftOffset-wide strip in selectedColor and the rest
					// in overbarColor; a top-level item uses the plain control color.
					if(!topLevel)
					{
						Brush backBrush = new SolidBrush(selectedColor);
						g.FillRectangle(backBrush, bounds);
						backBrush.Dispose();
						bounds.X += leftOffset;
						bounds.Width -= leftOffset;
						backBrush = new SolidBrush(overbarColor);
						g.FillRectangle(backBrush, bounds);
						backBrush.Dispose();
					}
					else
					{
						g.FillRectangle(SystemBrushes.Control,bounds);
					}
				}
		
			}

			public static void DrawItemText(Graphics g,Rectangle bounds,string displayText,string shortcut,bool enabled,bool topLevel,DrawItemState state)
			{
				using (StringFormat drawFormat=new StringFormat())
				{
					// The NoAccelerator state hides the mnemonic underline.
					drawFormat.HotkeyPrefix = ((state & DrawItemState.NoAccelerator) > 0 ? 
						System.Drawing.Text.HotkeyPrefix.Hide : System.Drawing.Text.HotkeyPrefix.Show);

					#region 去掉‘&’符号
					int amp;
					if(topLevel)
					{
						// Only the first '&' is removed, so top-level text shows no underline and
						// is centered by its width without it.
						amp=displayText.IndexOf("&");
						if(amp!=-1)
						{
							displayText=displayText.Remove(amp,1);
						}
					}
					#endregion

					//菜单文字的起始位置
					int displayTextWidth=(int)g.MeasureString(displayText,AppTheme.Font).Width;
					// Top-level text is centered across the item; drop-down text starts 10 pixels
					// past the side strip.
					int displayLeft=topLevel?bounds.Left+(bounds.Width-displayTextWidth)/2 : bounds.Left + sideWidth + 10;

					int borderWidth=4;
					if(topLevel)
						borderWidth=2;

					#region 顶级菜单时：文字竖直居中显示；子级菜单：菜单文字，快捷键文字
					int displayTop=bounds.Top + borderWidth;
					Brush textBrush=null;
					if(!enabled)
					{
						textBrush=new SolidBrush(SystemColors.GrayText);
					}
					else
					{
						textBrush=new SolidBrush(SystemColors.MenuText);
					}
					g.DrawString(displayText,AppTheme.Font,textBrush,displayLeft,displayTop,drawFormat);
					if(!topLevel)
					{
						// Only drop-down items draw the shortcut, with right-to-left set on the
						// same format and x at bounds.Width-10.
						drawFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
						g.DrawString(shortcut,AppTheme.Font,textBrush,bounds.Width-10,bounds.Top+borderWidth,drawFormat);
					}
					#endregion
					// The one brush serves both strings and is freed after the last draw.
					textBrush.Dispose();
				}
			}
		}
		#endregion

	}
}
