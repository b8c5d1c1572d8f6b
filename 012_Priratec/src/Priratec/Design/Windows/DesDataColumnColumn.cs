/*
 * A combo-box column whose cells default to DesDataColumnCell; the template setter passes null to
 * the base for any non-combo-box cell.
 */
using System.Windows.Forms;
using Priratec.Design.Data;

namespace Priratec.Design.Windows
{
	public class DesDataColumnColumn : DataGridViewComboBoxColumn
	{
		public DesDataColumnColumn()
		{
			this.CellTemplate = new DesDataColumnCell();
		}
		public override DataGridViewCell CellTemplate
		{
			get { return base.CellTemplate; }
			set
			{
				DataGridViewComboBoxCell cell = value as DataGridViewComboBoxCell;
				base.CellTemplate = cell;
			}
		}
	}
}
