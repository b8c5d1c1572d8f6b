/*
 * Event data for CNaviButton: the navigation action, plus a 1-based PageNumber that CNaviButton
 * fills only for Specify events and otherwise leaves 0.
 */
using System;
using System.ComponentModel;

namespace Priratec.Windows.Forms
{
	public class CNaviButtonEventArgs : System.EventArgs
	{
        private long FPageNumber;
		private ENaviButtonEventType FEventType;

        public long PageNumber
        {
            get { return FPageNumber; }
            set { FPageNumber = value; }
        }

        [Category("OnlineERP")]
        public ENaviButtonEventType EventType
		{
			get{ return FEventType;}
			set{ FEventType = value;}
		}

        public CNaviButtonEventArgs(ENaviButtonEventType et)
		{
			FEventType = et;
		}
	}
}
