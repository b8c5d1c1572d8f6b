/*
 * Event data that carries one DesDataTable, fixed at construction, plus a writable Handle flag
 * that stays false until a handler sets it.
 */
using System;
using System.Windows.Forms;
using Priratec.Design.Data;

namespace Priratec.Design.Windows 
{
	public class DesDataTableEventArgs: EventArgs
	{
		private DesDataTable _desTable;
		private bool _handle;
		
		public DesDataTableEventArgs(DesDataTable desTable)
		{
			_desTable = desTable;
		}
		
		public DesDataTable DesTable 
		{
			get 
			{
				return _desTable;
			}
		}

		public bool Handle 
		{
			get 
			{
				return _handle;
			}
			set
			{
				_handle = value;
			}
		}
	

	}
}
