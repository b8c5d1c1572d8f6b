/*
 * Helpers for WinForms screens: taking controls off a form without leaving focus on them,
 * detecting design mode, scaling sizes on high-DPI screens, lenient number conversion, and query
 * panels. Each removal helper first moves focus to a hidden temporary button on the form, removes
 * the controls, then disposes and removes that button. BuildQueryFields fills a panel with one
 * input per matching search field and tags each input with its full field name. BuildFilterString
 * later reads those tags to turn the filled-in inputs into an AND-joined filter.
 * LocalizeColumnNames rewrites a newline-separated column list for Unicode name columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace ControlUtils
{
	internal static class ControlHelper
	{
		/// <summary>
		/// Removes every child of parent. Does nothing for a null parent or one with no children,
		/// and skips the focus step when parent is on no form.
		/// </summary>
		public static void ClearControls(Control parent)
		{
			if ((parent != null) && (parent.Controls.Count > 0))
			{
				Button focusHolder = null;
				Form form = parent.FindForm();
				if (form != null)
				{
					// A hidden button becomes the form's active control, so the active control is
					// not one of those about to be cleared.
					focusHolder = new Button();
					focusHolder.Visible = false;
					form.Controls.Add(focusHolder);
					form.ActiveControl = focusHolder;
				}
				parent.Controls.Clear();
				if (form != null)
				{
					focusHolder.Dispose();
					form.Controls.Remove(focusHolder);
				}
			}
		}
		/// <summary>
		/// Same focus handling as ClearControls, but for one control. The form is looked up from
		/// the control itself, not from the collection.
		/// </summary>
		public static void RemoveControl(Control.ControlCollection controls, Control control)
		{
			if ((controls != null) && (control != null))
			{
				Button focusHolder = null;
				Form form = control.FindForm();
				if (form != null)
				{
					focusHolder = new Button();
					focusHolder.Visible = false;
					form.Controls.Add(focusHolder);
					form.ActiveControl = focusHolder;
				}
				controls.Remove(control);
				if (form != null)
				{
					focusHolder.Dispose();
					form.Controls.Remove(focusHolder);
				}
			}
		}
		/// <summary>
		/// An index outside 0..Count-1 is ignored rather than throwing.
		/// </summary>
		public static void RemoveControlAt(Control.ControlCollection controls, int index)
		{
			if ((controls != null) && ((index >= 0) && (index < controls.Count)))
			{
				RemoveControl(controls, controls[index]);
			}
		}
		/// <summary>
		/// Detaches child by setting its Parent to null. Focus is parked on the owner's form, or on
		/// owner itself when it is a ContainerControl and has no form. If neither exists, the
		/// hidden button is created but never added to anything.
		/// </summary>
		public static void DetachFromForm(Control owner, Form child)
		{
			ContainerControl container = owner.FindForm();
			if (container == null)
			{
				container = owner as ContainerControl;
			}
			Button focusHolder = new Button();
			if (container != null)
			{
				focusHolder.Visible = false;
				container.Controls.Add(focusHolder);
				container.ActiveControl = focusHolder;
			}
			child.Parent = null;
			if (container != null)
			{
				focusHolder.Dispose();
				container.Controls.Remove(focusHolder);
			}
		}
		/// <summary>
		/// True when LicenseManager reports design-time use, or when the current process is named
		/// "devenv".
		/// </summary>
		public static bool InDesignMode()
		{
			bool designMode = false;
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
			{
				designMode = true;
			}
			else if (Process.GetCurrentProcess().ProcessName == "devenv")
			{
				designMode = true;
			}
			return designMode;
		}
		/// <summary>
		/// -1 means "not measured yet". A failed measurement leaves it at -1, so the next call
		/// tries again.
		/// </summary>
		private static float screenDpi = -1f;
		/// <summary>
		/// Reads horizontal DPI from a throwaway button's Graphics and caches it after the first
		/// success. Any exception is swallowed, and -1 is returned.
		/// </summary>
		public static float GetScreenDpi()
		{
			if (screenDpi == -1f)
			{
				try
				{
					using (Button button = new Button())
					using (Graphics graphics = button.CreateGraphics())
					{
						screenDpi = graphics.DpiX;
					}
				}
				catch (System.Exception)
				{
				}
			}
			return screenDpi;
		}
		/// <summary>
		/// At 120 DPI or more, adds value*factor rounded to the value. For example, 50 with factor
		/// 0.25 adds 12.5, which rounds to 12 under Math.Round's default to-even rule, giving 62.
		/// Below 120 DPI, or when DPI is unknown (-1), value is returned unchanged.
		/// </summary>
		public static int ScaleByDpi(int value, float factor)
		{
			if (GetScreenDpi() >= 120f)
			{
				value += ControlHelper.ToInt(Math.Round((double)(value * factor), 0));
			}
			return value;
		}
		/// <summary>
		/// Same as ScaleByDpi with a fixed 0.2 factor. For example, 100 becomes 120 at 120 DPI or
		/// more.
		/// </summary>
		public static int ScaleByDefault(int value)
		{
			if (GetScreenDpi() >= 120f)
			{
				value += ControlHelper.ToInt(Math.Round(value * 0.2, 0));
			}
			return value;
		}
		/// <summary>
		/// Parses the value's string form. Null, empty or non-numeric input gives 0 instead of
		/// throwing.
		/// </summary>
		public static decimal ToDecimal(object value)
		{
			decimal result = new decimal(0);
			if (!decimal.TryParse(System.Convert.ToString(value), out result))
			{
				result = new decimal(0);
			}
			return result;
		}
		/// <summary>
		/// Goes through ToDecimal, so bad input yields 0. Convert.ToInt32 rounds fractions to even
		/// and throws OverflowException outside int's range.
		/// </summary>
		public static int ToInt(object value)
		{
			return System.Convert.ToInt32(ToDecimal(value));
		}
		/// <summary>
		/// Rebuilds the panel from scratch. It is hidden at height 0 until a search whose
		/// QueryWinId contains queryWinId is found; the first such search is used.
		/// </summary>
		public static void BuildQueryFields(string queryWinId, Panel panel, DataSet dataSet)
		{
			panel.SuspendLayout();
			panel.Visible = false;
			panel.Controls.Clear();
			panel.Visible = false;
			panel.Height = 0;
			Priratec.Global.QueryWinSearch search = Priratec.Global.QueryWinHelper.QueryWinSearch.Find(delegate (Priratec.Global.QueryWinSearch item) { return item.QueryWinId.Contains(queryWinId); });
			if (search != null)
			{
				panel.Visible = true;
				int labelY = 1;
				int fieldY = 1;
				search.LocateFields.ForEach(delegate (Priratec.Global.LocateField field) 
				{
					// FieldName is expected as "TABLE.COLUMN". "PRDT.PRD_NO" checks column
					// "PRD_NO" in the first table, and fields without a matching column get no
					// row.
					string columnName = field.FieldName.Split('.')[1];
					if (dataSet.Tables[0].Columns.Contains(columnName))
					{
						DataColumn column = dataSet.Tables[0].Columns[columnName];
						Priratec.Windows.Forms.CLabel label = new Priratec.Windows.Forms.CLabel();
						label.Parent = panel;
						label.Text = Priratec.Global.CollationHelper.UICollation == Priratec.Global.ECollation.English ? field.TitleEN : (Priratec.Global.CollationHelper.UICollation == Priratec.Global.ECollation.TaiWan ? field.TitleTW : field.TitleCN);
						label.Size = new System.Drawing.Size(79, 23);
						label.TextAlign = ContentAlignment.MiddleRight;
						label.Location = new Point(5, labelY);
						// Labels sit at x=5 and inputs at x=88. Each row advances by the input's
						// height plus 1, and the panel grows by the same amount.
						labelY += label.Height;
						if (column.DataType == typeof(DateTime))
						{
							Priratec.Windows.Forms.CDateTimeTextBox dateBox = new Priratec.Windows.Forms.CDateTimeTextBox();
							dateBox.Parent = panel;
							dateBox.Size = new System.Drawing.Size(224, 21);
							dateBox.Location = new Point(88, fieldY);
							// The full dotted name is kept in Tag so BuildFilterString can map the
							// input back to its search field.
							dateBox.Tag = field.FieldName;
							fieldY += dateBox.Height + 1;
							panel.Height += dateBox.Height + 1;
						}
						else
						{
							Priratec.Windows.Forms.CTextBox textBox = new Priratec.Windows.Forms.CTextBox();
							textBox.Parent = panel;
							textBox.Size = new System.Drawing.Size(224, 21);
							textBox.Location = new Point(88, fieldY);
							textBox.Tag = field.FieldName;
							// Only Int32, Int16 and Decimal columns change TextDataType. Other
							// non-date columns keep the text box's own default.
							if (column.DataType == typeof(System.Int32))
							{
								textBox.TextDataType = Priratec.Windows.Forms.EDataType.DTInt32;
							}
							else if (column.DataType == typeof(System.Int16))
							{
								textBox.TextDataType = Priratec.Windows.Forms.EDataType.DTInt16;
							}
							else if (column.DataType == typeof(System.Decimal))
							{
								textBox.TextDataType = Priratec.Windows.Forms.EDataType.DTDecimal;
							}
							fieldY += textBox.Height + 1;
							panel.Height += textBox.Height + 1;
						}
						// Realigns the next label with the next input row.
						labelY = fieldY;
					}
				});
			}
			else
			{
				panel.Visible = false;
			}
			panel.ResumeLayout();
		}
		/// <summary>
		/// Returns "" when the panel is hidden, no search matches, or every input is blank. Labels
		/// are skipped because they are neither input type.
		/// </summary>
		public static string BuildFilterString(string queryWinId, Panel panel, bool useLike, Priratec.Global.ESourceType sourceType)
		{
			string filter = "";
			if (panel.Visible)
			{
				Priratec.Global.QueryWinSearch search = Priratec.Global.QueryWinHelper.QueryWinSearch.Find(delegate (Priratec.Global.QueryWinSearch item) { return item.QueryWinId.Contains(queryWinId); });
				if (search != null)
				{
					foreach (Control control in panel.Controls)
					{
						Priratec.Windows.Forms.CTextBox textBox = control as Priratec.Windows.Forms.CTextBox;
						if (textBox != null)
						{
							if (textBox.Text.Trim() != "")
							{
								Priratec.Global.LocateField field = search.LocateFields.Find(delegate (Priratec.Global.LocateField item) { return item.FieldName == textBox.Tag.ToString(); });
								if (field != null)
								{
									// Single quotes are doubled so the value stays inside its
									// quoted literal.
									string value = textBox.Text.Replace("'", "''");
									string fieldName = field.FieldName;
									if (sourceType == Priratec.Global.ESourceType.Local)
									{
										if (useLike && (textBox.TextDataType == Priratec.Windows.Forms.EDataType.DTText))
										{
											// For local sources, '*' is bracketed in LIKE values,
											// and the table prefix is dropped so the name matches
											// a DataTable column.
											value = value.Replace("*", "[*]");
										}
										fieldName = fieldName.Split('.')[1];
									}
									if (filter != "")
									{
										filter += " AND ";
									}
									// Only text inputs with useLike get LIKE '%value%'; all others
									// compare by equality. For example, Local with NAME="ab" and
									// QTY=5 gives "NAME LIKE '%ab%' AND QTY='5'".
									if ((!useLike) || (textBox.TextDataType != Priratec.Windows.Forms.EDataType.DTText))
									{
										filter += string.Format("{0}='{1}'", fieldName, value);
									}
									else
									{
										filter += string.Format("{0} LIKE '%{1}%'", fieldName, value);
									}
								}
							}
						}
						else
						{
							// Date inputs always compare by equality, whatever useLike is.
							Priratec.Windows.Forms.CDateTimeTextBox dateBox = control as Priratec.Windows.Forms.CDateTimeTextBox;
							if ((dateBox != null) && (dateBox.Text.Trim() != ""))
							{
								Priratec.Global.LocateField dateField = search.LocateFields.Find(delegate (Priratec.Global.LocateField item) { return item.FieldName == dateBox.Tag.ToString(); });
								if (dateField != null)
								{
									string dateValue = dateBox.Text.Replace("'", "''");
									string dateFieldName = dateField.FieldName;
									if (sourceType == Priratec.Global.ESourceType.Local)
									{
										dateFieldName = dateFieldName.Split('.')[1];
									}
									if (filter != "")
									{
										filter += " AND ";
									}
									filter += string.Format("{0}='{1}'", dateFieldName, dateValue);
								}
							}
						}
					}
				}
			}
			return filter;
		}
		/// <summary>
		/// Null input becomes "". When SYS_Unicode is on and the data set is PRDT, CUST, SALM or
		/// MF_YG, the first "NAME" entry is swapped for that set's Unicode column. For example,
		/// "PRD_NO\nNAME" with PRDT becomes "PRD_NO\nNCHAR_PRD_NAME".
		/// </summary>
		public static string LocalizeColumnNames(string columnNames, Priratec.Global.LocalDataItem dataItem)
		{
			string result = (columnNames == null) ? "" : columnNames;
			if (Priratec.Global.CompHelper.Information.SYS_Unicode && (dataItem != null))
			{
				if ((((dataItem.DataSetName == "PRDT") || (dataItem.DataSetName == "CUST")) || (dataItem.DataSetName == "SALM")) || (dataItem.DataSetName == "MF_YG"))
				{
					System.Collections.Generic.List<string> columns = new System.Collections.Generic.List<string>(result.Split('\n'));
					int index = columns.FindIndex(delegate (string column) { return column == "NAME"; });
					if (index != -1)
					{
						string dataSetName;
						if ((dataSetName = dataItem.DataSetName) != null)
						{
							if (dataSetName == "PRDT")
							{
								columns[index] = "NCHAR_PRD_NAME";
							}
							else if (dataSetName == "CUST")
							{
								columns[index] = "NCHAR_CUS_NAME";
							}
							else if (dataSetName == "SALM")
							{
								columns[index] = "NCHAR_SAL_NAME";
							}
							else if (dataSetName == "MF_YG")
							{
								columns[index] = "NCHAR_YG_NAME";
							}
						}
					}
					// Rejoined even when no NAME entry exists, which leaves the text unchanged.
					result = string.Join("\n", columns.ToArray());
				}
			}
			return result;
		}
	}
}
