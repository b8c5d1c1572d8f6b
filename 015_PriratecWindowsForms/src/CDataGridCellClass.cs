/*
 * Provides the hidden, borderless editor controls that a CDataGrid places over a cell: a combo
 * box, a date picker, a date-time text box, a text box and a text box with buttons that wraps the
 * text box editor. Each editor gets its grid from SetOwningGrid, and every input handler below
 * dereferences that grid, so SetOwningGrid must run before the control receives input. Each editor
 * keeps a bUse_KeyPressMessage flag. The flag turns true on the first user change, such as a key
 * press, certain window messages, a closed drop-down or a committed selection, and the grid is
 * then told through ColumnStartedEditing(Bounds). While the flag is false, the ProcessKeyMessage
 * overrides hand navigation keys to the preview path so the grid can move; once it is true, the
 * editor processes them itself. Enter becomes a synthesized Right or Down arrow chosen by the
 * grid's CellMove, and mouse-wheel events go to the grid.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Priratec.Global;
using Priratec.Win32;
using Microsoft.VisualBasic;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Priratec.Windows.Forms
{
	/// <summary>
	/// Drop-down-list combo cell editor; typing-style keys step through the items instead of
	/// searching them.
	/// </summary>
	[ToolboxItem(false)]
	internal class ComboBoxCellEditor : CComboBox
	{
		/// <summary>
		/// Owning grid, set by SetOwningGrid; every handler below calls into it without a null
		/// check.
		/// </summary>
		private CDataGrid CDG;
		/// <summary>
		/// Editing flag exposed through GetIsEditing and SetIsEditing; while false, paging and
		/// plus/minus keys go to the preview path instead of the combo.
		/// </summary>
		private bool bUse_KeyPressMessage;

		public ComboBoxCellEditor()
		{
			this.Visible = false;
			this.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		}

		public bool GetIsEditing()
		{
			return this.bUse_KeyPressMessage;
		}

		public void SetIsEditing(bool value)
		{
			this.bUse_KeyPressMessage = value;
		}

		public void SetOwningGrid(CDataGrid CDG)
		{
			this.CDG = CDG;
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			// '(' has code 40 and '&' code 38, the same values as Keys.Down and Keys.Up, so these
			// characters step the selection one item down or up; Handled stops them being
			// processed as typed text.
			if (e.KeyChar == '(' || e.KeyChar == '&')
			{
				e.Handled = true;
				this.bUse_KeyPressMessage = true;
				this.CDG.ColumnStartedEditing(this.Bounds);
				if (e.KeyChar == '(')
				{
					// Bounds check: with 5 items at index 4, '(' leaves the selection unchanged,
					// as does '&' at index 0.
					if (this.SelectedIndex < this.Items.Count - 1)
					{
						this.SelectedIndex = this.SelectedIndex + 1;
					}
				}
				else if (e.KeyChar == '&')
				{
					if (this.SelectedIndex > 0)
					{
						this.SelectedIndex = this.SelectedIndex - 1;
					}
				}
			}
		}

		/// <summary>
		/// The grid is notified before the base raises SelectionChangeCommitted, so subscribers to
		/// that event run after ColumnStartedEditing.
		/// </summary>
		protected override void OnSelectionChangeCommitted(EventArgs e)
		{
			this.bUse_KeyPressMessage = true;
			this.CDG.ColumnStartedEditing(this.Bounds);
			base.OnSelectionChangeCommitted(e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			// With the DropDownList style set in the constructor, text changes caused by selection
			// do not count as editing; only a style that allows typing does.
			if (this.DropDownStyle != System.Windows.Forms.ComboBoxStyle.DropDownList)
			{
				this.bUse_KeyPressMessage = true;
				this.CDG.ColumnStartedEditing(this.Bounds);
			}
			base.OnTextChanged(e);
		}

		protected override void WndProc(ref Message m)
		{
			// These three window messages mark editing and notify the grid before the base control
			// processes them.
			if (m.Msg == 0x300 || m.Msg == 0x302 || m.Msg == 0x303)
			{
				this.bUse_KeyPressMessage = true;
				this.CDG.ColumnStartedEditing(this.Bounds);
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// The base handler is not called, so the wheel never changes the combo's selection; the
		/// grid receives the event instead.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			this.CDG.ForwardControlMouseWheelMessage(e);
		}

		/// <summary>
		/// Enter is replaced by a synthesized arrow key, Right or Down per the grid's CellMove, and
		/// returning true keeps the Enter itself from the combo.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Return)
			{
				if (this.CDG.CellMove == EGridCellMove.Right)
				{
					SendKeys.SendWait("{RIGHT}");
				}
				else
				{
					SendKeys.SendWait("{DOWN}");
				}
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override bool ProcessKeyMessage(ref Message m)
		{
			// WParam carries only the key code; modifiers come from ModifierKeys, so the combined
			// value equals Keys.Return only for Enter pressed alone.
			Keys key = (Keys)(int)m.WParam;
			Keys modifierKeys = ModifierKeys;
			// Back|LButton|MButton is 8|1|4 = 13, the value of Keys.Return, so the third test
			// matches Ctrl+Enter; for Enter, Escape and Ctrl+Enter the character message is
			// swallowed and the rest go to the preview path.
			if ((key | modifierKeys) == Keys.Return 
				|| (key | modifierKeys) == Keys.Escape 
				|| (key | modifierKeys) == (Keys.Back | Keys.LButton | Keys.MButton | Keys.Control)
				)
			{
				// WM_CHAR
				if (m.Msg == 0x0102)
				{
					return true;
				}
				else
				{
					return base.ProcessKeyPreview(ref m);
				}
			}

			// WM_CHAR
			if (m.Msg == 0x0102)
			{
				// A LineFeed character, 10, is dropped; every other character is processed by the
				// combo.
				if (key == Keys.LineFeed) return true;
				return base.ProcessKeyEventArgs(ref m);
			}

			// WM_KEYUP
			if (m.Msg == 0x0101)
			{
				// Key-up messages are consumed here, so the combo never handles them.
				return true;
			}

			// Only key-down messages reach this switch, since character and key-up messages
			// returned above.
			switch (key & Keys.KeyCode)
			{
				case Keys.Tab:
					{
						// Ctrl+Tab goes to the preview path; Tab without Control stays with the
						// combo.
						if ((ModifierKeys & Keys.Control) == Keys.Control)
						{
							return base.ProcessKeyPreview(ref m);
						}
						else
						{
							return base.ProcessKeyEventArgs(ref m);
						}
					}

				// F2 only sets the editing flag; the grid is not notified and the key is
				// swallowed.
				case Keys.F2:
					this.bUse_KeyPressMessage = true;
					return true;

				// F1 - F12 (F9 excluded)
				case Keys.F1:
				case Keys.F3:
				case Keys.F4:
				case Keys.F5:
				case Keys.F6:
				case Keys.F7:
				case Keys.F8:
				case Keys.F10:
				case Keys.F11:
				case Keys.F12:
					// Function keys other than F2 and F9 go to the preview path; F9 falls to the
					// default branch and is processed by the combo.
					return base.ProcessKeyPreview(ref m);

				case Keys.Prior:
				case Keys.Next:
				case Keys.Add:
				case Keys.Subtract:
				case Keys.Oemplus:
				case Keys.OemMinus:
					{
						// Before editing starts these keys go to the preview path; once editing,
						// the combo handles them.
						if (!this.bUse_KeyPressMessage)
						{
							return base.ProcessKeyPreview(ref m);
						}
						return base.ProcessKeyEventArgs(ref m);
					}

				case Keys.Space:
					{
						// Shift+Space before editing goes to the preview path; every other space
						// reaches the combo.
						if (this.bUse_KeyPressMessage == false && (ModifierKeys & Keys.Shift) == Keys.Shift)
						{
							if (m.Msg == 0x0102) return true;
							return base.ProcessKeyPreview(ref m);
						}
						return base.ProcessKeyEventArgs(ref m);
					}

				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
					// Arrow keys always start editing and notify the grid before the combo
					// processes them.
					this.bUse_KeyPressMessage = true;
					this.CDG.ColumnStartedEditing(this.Bounds);
					return base.ProcessKeyEventArgs(ref m);

				case Keys.A:
					{
						// Ctrl+A before editing goes to the preview path; otherwise the combo gets
						// it.
						if (this.bUse_KeyPressMessage == false && (ModifierKeys & Keys.Control) == Keys.Control)
						{
							if (m.Msg == 0x0102) return true;
							return base.ProcessKeyPreview(ref m);
						}
						return base.ProcessKeyEventArgs(ref m);
					}

				default:
					{
						return base.ProcessKeyEventArgs(ref m);
					}
			}
		}

	}

	/// <summary>
	/// Date picker cell editor; typing, closing the drop-down, the three window messages or a
	/// DTN_DATETIMECHANGE notification each set the flag and notify the grid.
	/// </summary>
	[ToolboxItem(false)]
	internal class DateTimePickerCellEditor : CDateTimePicker
	{
		private CDataGrid CDG;
		private bool bUse_KeyPressMessage;

		public DateTimePickerCellEditor()
		{
			this.Visible = false;
			this.BorderStyle = System.Windows.Forms.BorderStyle.None;
			// Turns on the base drop-down support for this editor.
			base.SetDropdownActive(true);
		}

		public bool GetIsEditing()
		{
			return this.bUse_KeyPressMessage;
		}

		public void SetIsEditing(bool value)
		{
			this.bUse_KeyPressMessage = value;
		}

		public void SetOwningGrid(CDataGrid CDG)
		{
			this.CDG = CDG;
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);

			// Shift+Space and Control chords without Alt do not count as editing; any other key
			// press on an enabled picker does.
			if (e.KeyChar == ' ' && (ModifierKeys & Keys.Shift) == Keys.Shift)
			{ }
			else
			{
				if (this.Enabled)
				{
					if ((ModifierKeys & Keys.Control) == Keys.Control && (ModifierKeys & Keys.Alt) == 0)
					{ }
					else
					{
						this.bUse_KeyPressMessage = true;
						this.CDG.ColumnStartedEditing(this.Bounds);
					}
				}
			}
		}

		protected override void OnCloseUp(EventArgs eventargs)
		{
			// Closing the drop-down counts as an edit even when the same date is kept.
			this.bUse_KeyPressMessage = true;
			this.CDG.ColumnStartedEditing(this.Bounds);
			base.OnCloseUp(eventargs);
		}

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == 0x300 || m.Msg == 0x302 || m.Msg == 0x303)
			{
				this.bUse_KeyPressMessage = true;
				this.CDG.ColumnStartedEditing(this.Bounds);
			}
			else if (m.Msg == 0x204E || m.Msg == 0x004E)
			{
				// The notification header is copied out of LParam so its code can be tested; other
				// codes pass through without marking editing.
				NMHDR nmhdr = new NMHDR();
				Marshal.PtrToStructure(m.LParam, nmhdr);
				// DTN_DATETIMECHANGE
				if (nmhdr.code == -759)
				{
					this.bUse_KeyPressMessage = true;
					this.CDG.ColumnStartedEditing(this.Bounds);
				}
			}

			base.WndProc(ref m);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			this.CDG.ForwardControlMouseWheelMessage(e);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Same Enter handling as the combo editor: the synthesized arrow moves the grid in the
			// CellMove direction.
			if (keyData == Keys.Return)
			{
				if (this.CDG.CellMove == EGridCellMove.Right)
				{
					SendKeys.SendWait("{RIGHT}");
				}
				else
				{
					SendKeys.SendWait("{DOWN}");
				}
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

	}

	/// <summary>
	/// Date-time text box cell editor; it follows the picker's editing rules and also treats a
	/// change of Checked between focus enter and leave as an edit.
	/// </summary>
	[ToolboxItem(false)]
	internal class DateTimeTextBoxCellEditor : CDateTimeTextBox
	{
		private CDataGrid CDG;
		private bool bUse_KeyPressMessage;

		// checked state when the control gets focus
		private bool bChecked_State;

		public DateTimeTextBoxCellEditor()
		{
			this.Visible = false;
			this.BorderStyle = System.Windows.Forms.BorderStyle.None;
			// Calls the base SetDropdownActive, not the version declared below, so the drop-down
			// is switched on.
			base.SetDropdownActive(true);
		}

		/// <summary>
		/// Hides the base GetIsEditing and reports this class's editing flag instead.
		/// </summary>
		public new bool GetIsEditing()
		{
			return this.bUse_KeyPressMessage;
		}

		/// <summary>
		/// Hides the base SetDropdownActive: through a reference of this type it only sets the
		/// editing flag, while a call through a base-type reference reaches the base method.
		/// </summary>
		public new void SetDropdownActive(bool value)
		{
			this.bUse_KeyPressMessage = value;
		}

		public void SetOwningGrid(CDataGrid CDG)
		{
			this.CDG = CDG;
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);

			if (e.KeyChar == ' ' && (ModifierKeys & Keys.Shift) == Keys.Shift)
			{ }
			else
			{
				if (this.Enabled)
				{
					if ((ModifierKeys & Keys.Control) == Keys.Control && (ModifierKeys & Keys.Alt) == 0)
					{ }
					else
					{
						this.bUse_KeyPressMessage = true;
						this.CDG.ColumnStartedEditing(this.Bounds);
					}
				}
			}
		}

		protected override void OnCloseUp(EventArgs eventargs)
		{
			this.bUse_KeyPressMessage = true;
			this.CDG.ColumnStartedEditing(this.Bounds);
			base.OnCloseUp(eventargs);
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			// Recorded on focus so OnLeave can detect a change to Checked.
			this.bChecked_State = Checked;
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			// A changed Checked marks editing but, unlike the other paths, does not call
			// ColumnStartedEditing.
			if (this.bChecked_State != Checked)
			{
				this.bUse_KeyPressMessage = true;
			}
		}

		protected override void WndProc(ref Message m)
		{
			if (m.Msg == 0x300 || m.Msg == 0x302 || m.Msg == 0x303)
			{
				this.bUse_KeyPressMessage = true;
				this.CDG.ColumnStartedEditing(this.Bounds);
			}
			else if (m.Msg == 0x204E || m.Msg == 0x004E)
			{
				NMHDR nmhdr = new NMHDR();
				Marshal.PtrToStructure(m.LParam, nmhdr);
				// DTN_DATETIMECHANGE
				if (nmhdr.code == -759)
				{
					this.bUse_KeyPressMessage = true;
					this.CDG.ColumnStartedEditing(this.Bounds);
				}
			}
			base.WndProc(ref m);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			this.CDG.ForwardControlMouseWheelMessage(e);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Enter handling as in the other editors.
			if (keyData == Keys.Return)
			{
				if (this.CDG.CellMove == EGridCellMove.Right)
				{
					SendKeys.SendWait("{RIGHT}");
				}
				else
				{
					SendKeys.SendWait("{DOWN}");
				}
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

	}

	/// <summary>
	/// Text box cell editor; arrows, Home and End stay inside the text until the caret or selection
	/// reaches an edge, then go to the preview path so the grid can move.
	/// </summary>
	[ToolboxItem(false)]
	internal class TextBoxCellEditor : CTextBox
	{
		private CDataGrid CDG;
		private bool bUse_KeyPressMessage;

		public TextBoxCellEditor()
		{
			this.Visible = false;
			this.BorderStyle = System.Windows.Forms.BorderStyle.None;
			// Enter is still intercepted by ProcessCmdKey below, which turns it into an arrow key
			// unless the host reports a confirmed selection.
			this.AcceptsReturn = true;
			if (this.DesignMode == false)
			{
				// Indexes 0, 2 and 4 of the clipboard menu share one handler, so the menu needs at
				// least five items.
				this.ClipboardMenu.MenuItems[0].Click += new System.EventHandler(this.objClipboardMenu_CommandSelected);
				this.ClipboardMenu.MenuItems[2].Click += new System.EventHandler(this.objClipboardMenu_CommandSelected);
				this.ClipboardMenu.MenuItems[4].Click += new System.EventHandler(this.objClipboardMenu_CommandSelected);
			}
		}

		public bool GetIsEditing()
		{
			return this.bUse_KeyPressMessage;
		}

		public void SetIsEditing(bool value)
		{
			this.bUse_KeyPressMessage = value;
			// Leaving editing selects the whole text, which makes End and Home go to the preview
			// path.
			if (value == false)
			{
				this.SelectAll();
			}
		}

		/// <summary>
		/// These menu commands change the text without a key press, so the grid is told editing
		/// started here.
		/// </summary>
		private void objClipboardMenu_CommandSelected(object sender, System.EventArgs e)
		{
			//K12846 : 使用文字編輯器，剪下，貼上，清除文字時，檢查碼未出來。
			this.bUse_KeyPressMessage = true;
			this.CDG.ColumnStartedEditing(this.Bounds);
		}

		public void SetOwningGrid(CDataGrid CDG)
		{
			this.CDG = CDG;
		}

		protected override void OnDoubleClick(EventArgs e)
		{
		    // With UseMultilineForm a double-click opens a modal multiline editor placed next to
		    // the cell instead of the normal double-click handling.
		    if (UseMultilineForm)
		    {
		        using (CMultilineForm objCMultilineForm = new CMultilineForm())
		        {
		            objCMultilineForm.ContentText = Text;
		            Point ControlLocationOnScreen = this.Parent.PointToScreen(this.Location);
		            //Default Location
		            int TopY = ControlLocationOnScreen.Y + this.Height + 1;
		            //The height will go out of PrimaryScreen border.
		            if ((TopY + objCMultilineForm.Height) > Screen.PrimaryScreen.WorkingArea.Height)
		            {
		                // Example: a control at screen Y 700 with Height 20 gives TopY 721; a
		                // 200-high form would reach 921, past an 800-high working area, so it goes
		                // above at 700 - 200 - 1 = 499.
		                TopY = ControlLocationOnScreen.Y - objCMultilineForm.Height - 1;
		            }
		            int LeftX = ControlLocationOnScreen.X + 1;
		            //The width will go out of PrimaryScreen border.
		            if ((LeftX + objCMultilineForm.Width) > Screen.PrimaryScreen.WorkingArea.Width)
		            {
		                // This reduces to working width minus form width plus 1: with X 900, a
		                // 300-wide form and a 1024 working width, 901 + 300 = 1201 overflows and
		                // LeftX becomes 725.
		                LeftX = ControlLocationOnScreen.X - (ControlLocationOnScreen.X + objCMultilineForm.Width - Screen.PrimaryScreen.WorkingArea.Width - 1);
		            }
		            objCMultilineForm.Location = new Point(LeftX, TopY);
		            
		            // Only OK applies the text; the grid is notified before Text is replaced, and
		            // the text is reselected whether or not the dialog was accepted.
		            if (objCMultilineForm.ShowDialog() == DialogResult.OK)
		            {
		                this.bUse_KeyPressMessage = true;
		                this.CDG.ColumnStartedEditing(this.Bounds);
		                Text = objCMultilineForm.ContentText;
		            }
                    this.SelectAll();
		        }
		    }
		    else
		    {
		        base.OnDoubleClick(e);
		    }
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);

			// Same rules as the picker, but a read-only box rather than a disabled one ignores the
			// key.
			if (e.KeyChar == ' ' && (ModifierKeys & Keys.Shift) == Keys.Shift)
			{ }
			else
			{
				if (!this.ReadOnly)
				{
					if ((ModifierKeys & Keys.Control) == Keys.Control && (ModifierKeys & Keys.Alt) == 0)
					{ }
					else
					{
						this.bUse_KeyPressMessage = true;
						this.CDG.ColumnStartedEditing(this.Bounds);
					}
				}
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
            base.OnKeyDown(e);

			// Ctrl+Alt key-downs mark editing even when they produce no character for OnKeyPress.
			if (e.Alt && e.Control)
			{
				this.bUse_KeyPressMessage = true;
				this.CDG.ColumnStartedEditing(this.Bounds);
			}
		}

		protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
		{
			base.OnValidating(e);
			// A cancelled validation clears the editing flag, so keys are routed as before editing
			// started.
			if (e.Cancel == true)
			{
				this.bUse_KeyPressMessage = false;
			}
		}

		protected override void WndProc(ref Message m)
		{
			// Same three window messages as the other editors.
			if (m.Msg == 0x300 || m.Msg == 0x302 || m.Msg == 0x303)
			{
				this.bUse_KeyPressMessage = true;
				this.CDG.ColumnStartedEditing(this.Bounds);
			}

			base.WndProc (ref m);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			this.CDG.ForwardControlMouseWheelMessage(e);
		}

        /// <summary>
        /// Set in ProcessCmdKey; when true, ProcessKeyMessage lets Enter, Escape and Ctrl+Enter
        /// key-down messages reach the text box instead of the preview path.
        /// </summary>
        private bool _EditingWithKeyDownMessage;

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
            // Enum ToString yields "ProcessKey" only for the bare Keys.ProcessKey value; any
            // modifier adds to the name.
            this._EditingWithKeyDownMessage = keyData.ToString() == "ProcessKey";

            bool bInUse = false;
            //K20160907002 for 計算方法參數視窗預設值內按下 Enter 關閉視窗 start:
            if (this.hostControl != null && hostControl is CTextBox4Button)
            {
                // When the host CTextBox4Button reports a confirmed selection, Enter is left to
                // base handling instead of becoming an arrow key, and the grid's
                // InCellAutoComplete mirrors that state.
                bInUse = ((CTextBox4Button)hostControl).GetSelectionConfirmed();
            }
            this.CDG.InCellAutoComplete = bInUse;
            //K20160907002 for 計算方法參數視窗預設值內按下 Enter 關閉視窗 end

			if (keyData == Keys.Return && !bInUse)
			{
				if (this.CDG.CellMove == EGridCellMove.Right)
				{
					SendKeys.SendWait("{RIGHT}");
				}
				else
				{
					SendKeys.SendWait("{DOWN}");
				}
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override bool ProcessKeyMessage(ref Message m)
		{
			bool bInUse = false;
			//K20160907002 for 計算方法參數視窗預設值內按下 Enter 關閉視窗 start:
			if (this.hostControl != null && hostControl is CTextBox4Button)
			{
				// Same host check as ProcessCmdKey; when true, Enter, Escape, Ctrl+Enter, Up and
				// Down stay with the text box.
				bInUse = ((CTextBox4Button)hostControl).GetSelectionConfirmed();
			}
			//K20160907002 for 計算方法參數視窗預設值內按下 Enter 關閉視窗 end

			Keys key = (Keys)(int)m.WParam;
			Keys modifierKeys = ModifierKeys;

			if ((key | modifierKeys) == Keys.Return 
				|| (key | modifierKeys) == Keys.Escape 
				|| (key | modifierKeys) == (Keys.Back | Keys.LButton | Keys.MButton | Keys.Control)
				)
			{
                //K20140900046-014 : 普通文字編輯窗中跳出的文字編輯窗兩個輸入框之間不能跳躍輸入
                if (bInUse)
                {
                    return base.ProcessKeyEventArgs(ref m);
                }

				// WM_CHAR
				if (m.Msg == 0x0102)
				{
					return true;
				}
                else if (this._EditingWithKeyDownMessage)
                {
                    // Key-down messages after a ProcessKey command key are processed by the text
                    // box.
                    return base.ProcessKeyEventArgs(ref m);
                }
				else
				{
					return base.ProcessKeyPreview(ref m);
				}
			}

			// WM_CHAR
			if (m.Msg == 0x0102)
			{
				// A LineFeed character is dropped; other characters reach the text box.
				if (key == Keys.LineFeed) return true;
				return base.ProcessKeyEventArgs(ref m);
			}

			// Search start for the Down case.
			int iSplitIndex = 0;
			switch (key & Keys.KeyCode)
			{
				case Keys.F2:
					this.bUse_KeyPressMessage = true;
					// F2 starts editing, puts the caret after the last character and swallows the
					// key without notifying the grid.
					this.SelectionStart = this.Text.Length;
                    return true;

				case Keys.Tab:
					{
						if ((ModifierKeys & Keys.Control) == Keys.Control)
						{
							return base.ProcessKeyPreview(ref m);
						}
						else
						{
							return base.ProcessKeyEventArgs(ref m);
						}
					}

				// F1 - F12
				case Keys.F1:
				case Keys.F3:
				case Keys.F4:
				case Keys.F5:
				case Keys.F6:
				case Keys.F7:
				case Keys.F8:
				case Keys.F9:
				case Keys.F10:
				case Keys.F11:
				case Keys.F12:
					// All function keys except F2 go to the preview path, F9 included, unlike the
					// combo editor.
					return base.ProcessKeyPreview(ref m);

				case Keys.Escape:
					// Reached only for Escape with a modifier, since Escape alone was handled
					// above.
					return base.ProcessKeyPreview(ref m);

				case Keys.Prior:
				case Keys.Next:
				case Keys.OemMinus:
				case Keys.Oemplus:
				case Keys.Add:
				case Keys.Subtract:
					{
						if (!this.bUse_KeyPressMessage)
						{
							return base.ProcessKeyPreview(ref m);
						}
						return base.ProcessKeyEventArgs(ref m);
					}

				case Keys.Space:
					{
						if (this.bUse_KeyPressMessage == false && (ModifierKeys & Keys.Shift) == Keys.Shift)
						{
							if (m.Msg == 0x0102) return true;
							return base.ProcessKeyPreview(ref m);
						}
						return base.ProcessKeyEventArgs(ref m);
					}

				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
				case Keys.End:
				case Keys.Home:
				case Keys.Delete:
					{
						switch (key & Keys.KeyCode)
						{
							case Keys.Left:
								// Left stays in the text unless the selection ends at position 0;
								// while editing with the whole text selected it goes to the
								// preview path.
								if (this.SelectionStart + this.SelectionLength != 0)
								{
									if (this.bUse_KeyPressMessage == true && this.SelectionLength == this.Text.Length) return base.ProcessKeyPreview(ref m);
									return base.ProcessKeyEventArgs(ref m);
								}
								return base.ProcessKeyPreview(ref m);
							case Keys.Up:
                                //K20140900046-014 : 普通文字編輯窗中跳出的文字編輯窗兩個輸入框之間不能跳躍輸入
                                if (bInUse)
                                {
                                    return base.ProcessKeyEventArgs(ref m);
                                }

								// Up stays in the text only when the selection ends past the first
								// CRLF: for "ab\r\ncd" an end of 5 stays, an end of 1 goes to the
								// preview path.
								if (this.Text.IndexOf("\r\n") >= 0 && this.SelectionStart + this.SelectionLength > this.Text.IndexOf("\r\n"))
								{
									return base.ProcessKeyEventArgs(ref m);
								}
								return base.ProcessKeyPreview(ref m);
							case Keys.Right:
								// Right goes to the preview path only when the selection ends at
								// the last position.
								if (this.SelectionStart + this.SelectionLength == this.Text.Length)
								{
									return base.ProcessKeyPreview(ref m);
								}
								return base.ProcessKeyEventArgs(ref m);
							case Keys.Down:
                                //K20140900046-014 : 普通文字編輯窗中跳出的文字編輯窗兩個輸入框之間不能跳躍輸入
                                if (bInUse)
                                {
                                    return base.ProcessKeyEventArgs(ref m);
                                }

								iSplitIndex = this.SelectionStart + this.SelectionLength;
								// Down leaves when no CRLF follows the selection end: for
								// "ab\r\ncd", end 1 finds index 2 and stays, end 4 finds none and
								// goes to the preview path.
								if (this.Text.IndexOf("\r\n", iSplitIndex) == -1)
								{
									return base.ProcessKeyPreview(ref m);
								}
								return base.ProcessKeyEventArgs(ref m);
							case Keys.End:
								// End and Home go to the preview path only when the whole text is
								// selected, which includes empty text since 0 equals 0.
								if (this.SelectionLength == this.Text.Length)
								{
									return base.ProcessKeyPreview(ref m);
								}
								return base.ProcessKeyEventArgs(ref m);
							case Keys.Home:
								if (this.SelectionLength == this.Text.Length)
								{
									return base.ProcessKeyPreview(ref m);
								}
								return base.ProcessKeyEventArgs(ref m);
							default:
								// Only Delete reaches here: before editing in a writable box the
								// preview path gets first chance, and if it declines, editing
								// starts and the text box deletes.
								if (this.bUse_KeyPressMessage == false && this.ReadOnly == false)
								{
									if (base.ProcessKeyPreview(ref m))
									{
                                        return true;
									}
									this.bUse_KeyPressMessage = true;
									this.CDG.ColumnStartedEditing(this.Bounds);
									return base.ProcessKeyEventArgs(ref m);
								}
								else
								{
									return base.ProcessKeyEventArgs(ref m);
								}
						}
					}
				case Keys.A:
					{
						// Ctrl+A before editing goes to the preview path; otherwise the text box
						// gets it.
						if (this.bUse_KeyPressMessage == false && (ModifierKeys & Keys.Control) == Keys.Control)
						{
							if (m.Msg == 0x0102) return true;
							return base.ProcessKeyPreview(ref m);
						}
						return base.ProcessKeyEventArgs(ref m);
					}
				default:
					{
						return base.ProcessKeyEventArgs(ref m);
					}
			}
		}

	}

	/// <summary>
	/// Button text box cell editor whose edit box is a TextBoxCellEditor; it proxies that editor's
	/// editing flag and owning grid.
	/// </summary>
	[ToolboxItem(false)]
	internal class TextBox4ButtonCellEditor : CTextBox4Button
	{
		public TextBox4ButtonCellEditor()
		{
			this.Visible = false;
			this.BorderStyle = System.Windows.Forms.BorderStyle.None;
			// Calls the base SetMultiSelect, not the hiding version below.
			base.SetMultiSelect(true);
			// The casts below assume TextBox returns this TextBoxCellEditor.
			this.ReplaceEditBox(new TextBoxCellEditor());
		}

		public new bool GetMultiSelect()
		{
			// Hides the base GetMultiSelect and returns the inner editor's editing flag.
			return ((TextBoxCellEditor)TextBox).GetIsEditing();
		}

		public new void SetMultiSelect(bool value)
		{
			((TextBoxCellEditor)TextBox).SetIsEditing(value);
			// SetIsEditing(false) has already selected all the text; this selects it again through
			// the TextBox property.
			if (value == false)
			{
				this.TextBox.SelectAll();
			}
		}

		/// <summary>
		/// Only the inner editor holds the grid; this wrapper keeps no reference to it.
		/// </summary>
		public void SetOwningGrid(CDataGrid CDG)
		{
			((TextBoxCellEditor)TextBox).SetOwningGrid(CDG);
		}

	}
}
