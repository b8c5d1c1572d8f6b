/*
 * A grid combo-box editor that exchanges the selected DesDataColumn object itself, not display
 * text, as its formatted value.
 */
using System.Windows.Forms;


namespace App.Design
{
	sealed class DataColumnEditingControl: DataGridViewComboBoxEditingControl
	{
		public override object EditingControlFormattedValue
		{
			get
			{
				return this.GetEditingControlFormattedValue(DataGridViewDataErrorContexts.Formatting);
			}
			set
			{
				// Null or any other type leaves the current selection unchanged.
				if (value is Priratec.Design.Data.DesDataColumn)
				{
					this.SelectedItem=value as Priratec.Design.Data.DesDataColumn;
				}
			}
		}

		public override object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return this.SelectedItem;
		}
	}
}
