/*
 * Holds helper types nested in FcSubWizard: a record of chart property entries, a binding helper
 * and four sets of enum keys. FBindingManager is built with a FlashChart.FcGraph and a container
 * control. LookupDataBind then walks that container's control tree and binds each recognised
 * control to the FcGraph member that the control names. Its converter handlers translate between
 * the bound member's text and a Color, bool or integer on the control side. Every binding pushes
 * edits back as soon as the control property changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using FlashChart;
using System.Data.Odbc;
using System.Collections;
using Priratec.Design;

namespace Priratec.Windows.Forms
{
    public partial class FcSubWizard : Form
    {
        #region 私用類別
        /// <summary>
        /// A plain value type of four text fields and one integer; copies are independent because
        /// it is a struct.
        /// </summary>
        public struct TfChartDx
        {
            public string fcNo, propName, propValue, propRem;
            public int tfcItm;
        }

        /// <summary>
        /// Ties controls under Parent to properties of FgObj. The constructor must receive both
        /// objects before LookupDataBind runs, because every binding built there uses FgObj as its
        /// data source.
        /// </summary>
        private class FBindingManager
        {
            private FlashChart.FcGraph FgObj;
            private Control Parent;
            public FBindingManager(FlashChart.FcGraph _fg, Control _parent)
            {
                FgObj = _fg;
                Parent = _parent;
            }
            /// <summary>
            /// 下拉選單預設資料連結
            /// </summary>
            public virtual void LookupDataBind()
            {
                // Public entry point: starts the recursive walk at the container given to the
                // constructor.
                LookupDataBind(Parent);
            }

            /// <summary>
            /// Depth-first walk over parentControl.Controls. Each child is matched by exact runtime
            /// type, so a subclass of CLabel, CTextBox, CCheckBox or TrackBar is not bound. Its own
            /// children are still visited.
            /// </summary>
            private void LookupDataBind(System.Windows.Forms.Control parentControl)
            {
                bool isRepeater = false;
                foreach (System.Windows.Forms.Control c in parentControl.Controls)
                {
                    isRepeater = false;
                    Type t = c.GetType();
                    if (t == typeof(CLabel))
                    {
                        try
                        {
                            CLabel ctrl = c as CLabel;
                            if (!String.IsNullOrEmpty(ctrl.DataMember) && !isRepeater)
                            {
                                // Existing bindings are removed first. Repeated calls therefore
                                // replace a control's binding instead of adding a second binding
                                // for the same property, which DataBindings rejects.
                                c.DataBindings.Clear();
                                // Binds the label's BackColor to the member named in DataMember,
                                // with formatting enabled so ConvertColorString can translate the
                                // stored hex text into a Color.
                                Binding cashBinding = new Binding("BackColor", FgObj, ctrl.DataMember, true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
                                cashBinding.Format += new ConvertEventHandler(ConvertColorString);
                                cashBinding.Parse += new ConvertEventHandler(ConvertColorString);
                                c.DataBindings.Add(cashBinding);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Rewraps any binding failure so the message names the offending
                            // control, and keeps the original exception as InnerException.
                            throw new ApplicationException("Binding Setup Error [CLabel(" + c.Name + ")]" + "\r\n" + ex.Message, ex);
                        }
                    }
                    if (t == typeof(CTextBox))
                    {
                        try
                        {
                            CTextBox ctrl = c as CTextBox;
                            if (!String.IsNullOrEmpty(ctrl.DataMember) && !isRepeater)
                            {
                                c.DataBindings.Clear();
                                // Empties the box before binding, so it shows only what the new
                                // binding pulls from FgObj.
                                ctrl.Text = String.Empty;
                                Binding cashBinding = new Binding("Text", FgObj, ctrl.DataMember);
                                // OnPropertyChanged writes every keystroke to FgObj, rather than
                                // waiting for the control to validate.
                                cashBinding.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
                                c.DataBindings.Add(cashBinding);
                            }
                        }
                        catch (Exception ex)
                        {
                            throw new ApplicationException("Binding Setup Error [CTextBox(" + c.Name + ")]" + "\r\n" + ex.Message, ex);
                        }
                    }
                    if (t == typeof(CCheckBox))
                    {
                        try
                        {
                            CCheckBox ctrl = c as CCheckBox;
                            if (!String.IsNullOrEmpty(ctrl.DataMember) && !isRepeater)
                            {
                                c.DataBindings.Clear();
                                Binding cashBinding = new Binding("Checked", FgObj, ctrl.DataMember);
                                cashBinding.DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
                                // The same handler serves both directions: Format turns the
                                // member's text into Checked, and Parse turns Checked back into
                                // text.
                                cashBinding.Format += new ConvertEventHandler(ConvertBoolString);
                                cashBinding.Parse += new ConvertEventHandler(ConvertBoolString);
                                c.DataBindings.Add(cashBinding);
                            }
                        }
                        catch (Exception ex)
                        {
                            throw new ApplicationException("Binding Setup Error [CCheckBox(" + c.Name + ")]" + "\r\n" + ex.Message, ex);
                        }
                    }
                    if (t == typeof(TrackBar))
                    {
                        try
                        {
                            TrackBar ctrl = c as TrackBar;
                            // A TrackBar has no DataMember, so the FgObj property name is read
                            // from Tag; an empty or null Tag leaves the bar unbound.
                            if (!String.IsNullOrEmpty(Convert.ToString(ctrl.Tag)) && !isRepeater)
                            {
                                c.DataBindings.Clear();
                                Binding cashBinding = new Binding("Value", FgObj, ctrl.Tag.ToString(), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
                                cashBinding.Format += new ConvertEventHandler(ConvertIntString);
                                cashBinding.Parse += new ConvertEventHandler(ConvertIntString);
                                c.DataBindings.Add(cashBinding);
                            }
                        }
                        catch (Exception ex)
                        {
                            throw new ApplicationException("Binding Setup Error [TrackBar(" + c.Name + ")]" + "\r\n" + ex.Message, ex);
                        }
                    }
                    // Recursion covers nested panels and group boxes at any depth under Parent.
                    if (c.Controls.Count > 0)
                    {
                        LookupDataBind(c);
                    }
                }
            }

            private void ConvertColorString(object sender, ConvertEventArgs e)
            {
                if (e.DesiredType == typeof(System.Drawing.Color) && e.Value != null)
                {
                    // Format direction: the stored text is six hex digits without a leading #. For
                    // example, "FF8000" becomes "#FF8000", which gives R=255, G=128, B=0.
                    e.Value = ColorTranslator.FromHtml("#" + e.Value);
                }
                if (e.DesiredType == typeof(string))
                {
                    System.Drawing.Color color = (Color)e.Value;
                    // Parse direction: writes R, G and B as two uppercase hex digits each, so that
                    // same color gives back "FF8000". Alpha is not written.
                    e.Value = string.Format("{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
                }
            }

            private void ConvertBoolString(object sender, ConvertEventArgs e)
            {
                if (e.DesiredType == typeof(bool))
                {
                    // Only text equal to "1" yields true. "0", an empty string and null, which
                    // Convert.ToString turns into an empty string, all give false.
                    e.Value = System.Collections.CaseInsensitiveComparer.Default.Compare(Convert.ToString(e.Value), "1") == 0;
                }
                if (e.DesiredType == typeof(string))
                {
                    // Writes true as "1" and false as "0", matching the rule used in the Format
                    // direction.
                    e.Value = ((bool)e.Value) ? "1" : "0";
                }
            }
            private void ConvertIntString(object sender, ConvertEventArgs e)
            {
                if (e.DesiredType == typeof(Int32) && e.Value != null)
                {
                    // Text such as "50" becomes the number 50. A value outside -32768..32767 makes
                    // Convert.ToInt16 throw.
                    e.Value = Convert.ToInt16(e.Value);
                }
                if (e.DesiredType == typeof(string))
                {
                    e.Value = Convert.ToString(e.Value);
                }
            }

        }
        #endregion 私用類別

        #region DevExpress圖表類別
        /// <summary>
        /// Members take the default values 0 through 9 in declared order. Inserting or reordering
        /// members changes those values.
        /// </summary>
        public enum DxRGDGEnum
        {
            RGDGTargetCol,
            RGDGCmpCol,
            RGDGContent,
            RGDGPerCount,
            RGDGRedSV,
            RGDGRedEV,
            RGDGYellowSV,
            RGDGYellowEV,
            RGDGGreenSV,
            RGDGGreenEV
        }

        public enum DxGaugeEnum
        {
            GaugeTargetCol,
            GaugeCmpCol,
            GaugeContent,
            GaugePerCount,
            GaugeRedSV,
            GaugeRedEV,
            GaugeYellowSV,
            GaugeYellowEV,
            GaugeGreenSV,
            GaugeGreenEV
        }

        public enum DxPivotGridEnum
        {
            PivotGridHeight,
            PivotGridWidth,
            PivotGridRNum,
            PivotGridEptExcel,
            PivotGridAllRow,
            PivotGridFieldX,
            PivotGridFieldY,
            PivotGridFieldZ
        }

        public enum DxGridViewEnum
        {
            GridViewHeight,
            GridViewWidth,
            GridViewRNum,
            GridViewEptExcel,
            GridViewAllRow
        }
        #endregion DevExpress圖表類別
    }
}
