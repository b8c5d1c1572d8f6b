/*
 * A grid cell that stores a DesDataColumn object and edits it with DataColumnEditingControl. The
 * object passes between cell and editor unconverted: the editor is seeded from the stored value,
 * its selection is parsed back as-is, and ToString gives the display text.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Priratec.Design.Data;
using App.Design;

namespace Priratec.Design.Windows
{
	public class DesDataColumnCell : DataGridViewComboBoxCell
	{
		public override Type EditType
		{
			get { return typeof(DataColumnEditingControl); }
		}
		public override Type ValueType
		{
			get { return typeof(DesDataColumn); }
		}

		public override object DefaultNewRowValue
		{
			get { return null; }
		}
		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			// The base gets an empty string instead of initialFormattedValue; the selection is set
			// just below from the stored value.
			base.InitializeEditingControl(rowIndex, "", dataGridViewCellStyle);
			DataColumnEditingControl editingControl =
					this.DataGridView.EditingControl as DataColumnEditingControl;
			editingControl.EditingControlFormattedValue = this.GetValue(rowIndex);
		}
		public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
		{
			return formattedValue;
		}
		protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
		{
			// A null value, as in a cleared cell, shows as empty text.
			if (value == null) return "";
			return value.ToString();
		}
		protected override void OnKeyDown(KeyEventArgs e, int rowIndex)
		{
			if (e.KeyData == Keys.Delete)
			{
				// Delete stores null before the base key handling runs.
				this.SetValue(rowIndex, null);
			}
			base.OnKeyDown(e, rowIndex);
		}

	}
}
