/*
 * Design-time support for the tab control: it reports the tab pages as components that belong to
 * the control, and it passes left clicks and double-clicks to the selected tab control so tabs can
 * be switched in the designer. The selection service is fetched on first use and cached.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Priratec.Windows.Forms
{
	public class CMagicTabControlDesigner:ParentControlDesigner
	{

		private ISelectionService selectionService = null;
		/// <summary>
		/// Returning the tab pages makes the designer copy and delete them together with the
		/// control.
		/// </summary>
		public override ICollection AssociatedComponents
		{
			get
			{
				if (this.Control is Priratec.Windows.Forms.CMagicTabControl)
				{
					CMagicTabControl ctl = (CMagicTabControl)this.Control;
					return ctl.TabPages;
				}
				return base.AssociatedComponents;
			}
		}

		public ISelectionService SelectionService
		{
			get
			{
				if (this.selectionService == null)
				{
					this.selectionService = (ISelectionService)this.GetService(typeof(ISelectionService));
				}
				return this.selectionService;
			}
			
		}

		protected override bool DrawGrid
		{
			get
			{
				return false;
			}
		}
	
		protected override void WndProc(ref Message msg)
		{
			if (msg.Msg==0x201)	//WM_LBUTTONDOWN
			{
				CMagicTabControl ctl= SelectionService.PrimarySelection as CMagicTabControl;
				if (ctl != null)
				{
					// The low word of LParam is x and the high word is y; the short casts keep
					// negative coordinates negative.
					int xPos = (int)((short)((int)msg.LParam & 0xFFFF));
					int yPos = (int)((short)((int)((int)(((uint)((int)msg.LParam & -65536))) >> 16)));
					ctl.OnMouseDown(msg.HWnd,new Point(xPos,yPos));
				}
			}
			else if (msg.Msg==0x203)	//WM_LBUTTONDBLCLK
			{
				CMagicTabControl ctl= SelectionService.PrimarySelection as CMagicTabControl;
				if (ctl != null)
				{
					int xPos = (int)((short)((int)msg.LParam & 0xFFFF));
					int yPos = (int)((short)((int)((int)(((uint)((int)msg.LParam & -65536))) >> 16)));
					// A double-click the control handles returns before the base runs, so the
					// designer does not act on it too.
					if(ctl.OnDblClick(msg.HWnd,new Point(xPos,yPos)))
					{
						return;
					}
	
				}
			}
			base.WndProc(ref msg);
		}
	}
}
