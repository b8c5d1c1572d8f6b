/*
 * Event data that carries one command button event type, set by the constructor and changeable
 * later through EventType.
 */
using System;
using System.ComponentModel;

namespace Priratec.Windows.Forms
{
	public class CCmdButtonEventArgs : System.EventArgs
	{
		private ECmdButtonEventType FEventType;
		[Category("OnlineERP")]
		public ECmdButtonEventType EventType
		{
			get{ return FEventType;}
			set{ FEventType = value;}
		}

		public CCmdButtonEventArgs(ECmdButtonEventType et)
		{
			FEventType = et;
		}
	}
}
