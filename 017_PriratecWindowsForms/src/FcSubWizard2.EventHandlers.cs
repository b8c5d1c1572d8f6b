/*
 * Drives a chart wizard dialog: it moves chart fields between an unselected pool and X, Y and Z
 * selection tables, checks text boxes when they lose focus, shows hover tooltips and switches
 * wizard pages. Field moves copy Index, Text and Value into a new row of the target table, mark
 * the source rows deleted, then call AcceptChanges on both tables so the deleted rows are dropped
 * at once. ChangeWizardStep shows the active step panel, sets titles, runs that step's setup, then
 * calls DrawWizardButton to set the navigation buttons from the step type. AddModifyDxProp inserts
 * or updates property rows in the dataset's TF_FCHART_DX table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Priratec.Common.Utility;
using Priratec.Common.CommonVar;
using TfChartDx = Priratec.Windows.Forms.FcSubWizard.TfChartDx;
namespace Priratec.Windows.Forms
{
    public partial class FcSubWizard2 : Form
    {
        #region Event Handler

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Rolls back any pending BeginEdit changes on the shared row dr before the dialog
            // result is set. Setting DialogResult on a modally shown form closes it.
            dr.CancelEdit();
            this.DialogResult = DialogResult.Cancel;
        }


        #region  按鈕显示提示
        /// <summary>
        /// The tooltip stays on the hovered text box for 3000 milliseconds. The same timing is used
        /// by the other hover handlers.
        /// </summary>
        private void txtGaugeRedSV_MouseEnter(object sender, EventArgs e)
        {
            CTextBox cb = sender as CTextBox;
            tooltip.Show(ResourceCenter.ResourceManager["INV.FCHART.GAUGEMAXPERCENT"], cb, 3000);
        }

        private void txtGridViewHeight_MouseEnter(object sender, EventArgs e)
        {
            CTextBox cb = sender as CTextBox;
            tooltip.Show(ResourceCenter.ResourceManager["INV.FCHART.INPUTOVERINT"], cb, 3000);
        }

        private void txtGridViewHeight_Leave(object sender, EventArgs e)
        {
            CTextBox ob = sender as CTextBox;
            // Only the exact text "0" is rejected here; other text, including an empty box or
            // "00", passes this check. Focus is put back so the user stays on the field until it
            // is changed.
            if (ob.Text == "0")
            {
                CMessageBox.Show(ResourceCenter.ResourceManager["INV.FCHART.INPUTOVERINT"]);
                ob.Focus();
                return;
            }

        }
        #endregion
        private void txtGaugeCaption_Leave(object sender, EventArgs e)
        {
            CTextBox control = sender as CTextBox;
            // The limit counts bytes in Encoding.Default, not characters. Where that encoding uses
            // two bytes per CJK character, 25 such characters give 50 bytes and pass, while 26
            // give 52 and are rejected.
            if (Encoding.Default.GetByteCount(control.Text) > 50)
            {
                CMessageBox.Show(string.Format(ResourceCenter.ResourceManager["COMMON.HINT.CHARSIZEOVER"], "50"));
                control.Focus();
                return;
            }

        }
        #region 文本提示
        private void txtGaugeCaption_MouseEnter(object sender, EventArgs e)
        {
            CTextBox ctl = sender as CTextBox;
            tooltip.Show(string.Format(ResourceCenter.ResourceManager["COMMON.HINT.CHARSIZEOVER"], "50"), ctl, 3000);
        }

        #endregion

        /// <summary>
        /// One handler serves the X, Y and Z select buttons, and the button's Name picks the target
        /// table. Selected list positions are read through _unSelectDt.DefaultView, so they map to
        /// rows in the view's order rather than raw table order. Example: with five pool rows and
        /// positions 1 and 3 selected, both rows are appended to the target table, and after
        /// AcceptChanges the pool holds three rows.
        /// </summary>
        private void btnSelectX_Click(object sender, EventArgs e)
        {
            CButtonXP btn = sender as CButtonXP;

            if (lstPivotGridUnSelect.SelectedIndices.Count > 0)
            {
                DataRow drNew = null;
                // Rows to remove are gathered first and deleted only after the loop. Deleting
                // inside the loop would drop rows from the default view and shift the positions of
                // the remaining selections.
                DataRow[] drDel = new DataRow[lstPivotGridUnSelect.SelectedIndices.Count];
                for (int i = 0; i < lstPivotGridUnSelect.SelectedIndices.Count; i++)
                {
                    DataRow dr = _unSelectDt.DefaultView[lstPivotGridUnSelect.SelectedIndices[i]].Row;

                    if (btn.Name == "btnSelectX")
                        drNew = _selectXDt.NewRow();
                    else if (btn.Name == "btnSelectY")
                        drNew = _selectYDt.NewRow();
                    else if (btn.Name == "btnSelectZ")
                        drNew = _selectZDt.NewRow();

                    drNew["Index"] = dr["Index"];
                    drNew["Text"] = dr["Text"];
                    drNew["Value"] = dr["Value"];

                    if (btn.Name == "btnSelectX")
                        _selectXDt.Rows.Add(drNew);
                    else if (btn.Name == "btnSelectY")
                        _selectYDt.Rows.Add(drNew);
                    else if (btn.Name == "btnSelectZ")
                        _selectZDt.Rows.Add(drNew);

                    drDel[i] = dr;
                }

                // Delete only marks the rows; the AcceptChanges calls below remove them for good
                // and set the new target rows to Unchanged.
                foreach (DataRow row in drDel)
                    row.Delete();

                if (btn.Name == "btnSelectX")
                    _selectXDt.AcceptChanges();
                else if (btn.Name == "btnSelectY")
                    _selectYDt.AcceptChanges();
                else if (btn.Name == "btnSelectZ")
                    _selectZDt.AcceptChanges();

                _unSelectDt.AcceptChanges();
            }

        }

        /// <summary>
        /// Handles both the unselect buttons and the three axis list boxes, choosing the axis from
        /// the sender's type and Name. A sender matching none of the names does nothing. Selected
        /// positions index the axis table's Rows directly, so they must line up with table row
        /// order. Returned fields are appended to the end of _unSelectDt, not put back at their old
        /// position.
        /// </summary>
        private void btnUnSelectX_Click(object sender, EventArgs e)
        {
            if ((sender is CButtonXP && ((CButtonXP)sender).Name == "btnUnSelectX") || (sender is CListBox && ((CListBox)sender).Name == "lstPivotGridFieldX"))
            {
                if (lstPivotGridFieldX.SelectedIndices.Count > 0)
                {
                    DataRow drNew = null;

                    // As in the select handler, deletion waits until every selected row has been
                    // copied, so SelectedIndices keeps pointing at the right rows during the loop.
                    DataRow[] drDel = new DataRow[lstPivotGridFieldX.SelectedIndices.Count];
                    for (int i = 0; i < lstPivotGridFieldX.SelectedIndices.Count; i++)
                    {
                        DataRow dr = _selectXDt.Rows[lstPivotGridFieldX.SelectedIndices[i]];
                        drNew = _unSelectDt.NewRow();
                        drNew["Index"] = dr["Index"];
                        drNew["Text"] = dr["Text"];
                        drNew["Value"] = dr["Value"];
                        _unSelectDt.Rows.Add(drNew);

                        drDel[i] = dr;
                    }

                    foreach (DataRow row in drDel)
                        row.Delete();

                    _selectXDt.AcceptChanges();
                    _unSelectDt.AcceptChanges();
                }
            }
            else if ((sender is CButtonXP && ((CButtonXP)sender).Name == "btnUnSelectY") || (sender is CListBox && ((CListBox)sender).Name == "lstPivotGridFieldY"))
            {
                if (lstPivotGridFieldY.SelectedIndices.Count > 0)
                {
                    DataRow drNew = null;

                    DataRow[] drDel = new DataRow[lstPivotGridFieldY.SelectedIndices.Count];
                    for (int i = 0; i < lstPivotGridFieldY.SelectedIndices.Count; i++)
                    {
                        DataRow dr = _selectYDt.Rows[lstPivotGridFieldY.SelectedIndices[i]];
                        drNew = _unSelectDt.NewRow();
                        drNew["Index"] = dr["Index"];
                        drNew["Text"] = dr["Text"];
                        drNew["Value"] = dr["Value"];
                        _unSelectDt.Rows.Add(drNew);

                        drDel[i] = dr;
                    }

                    foreach (DataRow row in drDel)
                        row.Delete();

                    _selectYDt.AcceptChanges();
                    _unSelectDt.AcceptChanges();
                }
            }
            else if ((sender is CButtonXP && ((CButtonXP)sender).Name == "btnUnSelectZ") || (sender is CListBox && ((CListBox)sender).Name == "lstPivotGridFieldZ"))
            {
                if (lstPivotGridFieldZ.SelectedIndices.Count > 0)
                {
                    DataRow drNew = null;

                    DataRow[] drDel = new DataRow[lstPivotGridFieldZ.SelectedIndices.Count];
                    for (int i = 0; i < lstPivotGridFieldZ.SelectedIndices.Count; i++)
                    {
                        DataRow dr = _selectZDt.Rows[lstPivotGridFieldZ.SelectedIndices[i]];
                        drNew = _unSelectDt.NewRow();
                        drNew["Index"] = dr["Index"];
                        drNew["Text"] = dr["Text"];
                        drNew["Value"] = dr["Value"];
                        _unSelectDt.Rows.Add(drNew);

                        drDel[i] = dr;
                    }

                    foreach (DataRow row in drDel)
                        row.Delete();

                    _selectZDt.AcceptChanges();
                    _unSelectDt.AcceptChanges();
                }
            }

        }

        private void lstPivotGridUnSelect_DragDrop(object sender, DragEventArgs e)
        {
        }

        private void lstPivotGridUnSelect_DragEnter(object sender, DragEventArgs e)
        {
        }

        private void lstPivotGridUnSelect_DragOver(object sender, DragEventArgs e)
        {
        }

        private void lstPivotGridFieldX_DragOver(object sender, DragEventArgs e)
        {
        }

        private void lstPivotGridFieldX_DragEnter(object sender, DragEventArgs e)
        {
        }

        private void lstPivotGridFieldX_DragDrop(object sender, DragEventArgs e)
        {
        }

        private void lstPivotGridFieldY_DragDrop(object sender, DragEventArgs e)
        {
        }

        private void lstPivotGridFieldY_DragEnter(object sender, DragEventArgs e)
        {
        }

        private void lstPivotGridFieldY_DragOver(object sender, DragEventArgs e)
        {
        }

        private void lstPivotGridFieldZ_DragOver(object sender, DragEventArgs e)
        {
        }

        private void lstPivotGridFieldZ_DragEnter(object sender, DragEventArgs e)
        {
        }

        private void lstPivotGridFieldZ_DragDrop(object sender, DragEventArgs e)
        {
        }

        #endregion

        #region Function

        /// <summary>
        /// Reads the step type from liWizardStep at activateStep and sets Previous, Next and Finish
        /// to match. Start allows only Next, Step allows Previous and Next, and Finish allows
        /// Previous and Finish. With a null step list nothing changes.
        /// </summary>
        private void DrawWizardButton()
        {
            if (liWizardStep != null)
            {
                WizardStepType stepType = liWizardStep[activateStep].StepType;

                switch (stepType)
                {
                    case WizardStepType.Start:
                        btnPrevious.Enabled = false;
                        btnNext.Enabled = true;
                        btnFinish.Enabled = false;
                        break;
                    case WizardStepType.Step:
                        btnPrevious.Enabled = true;
                        btnNext.Enabled = true;
                        btnFinish.Enabled = false;
                        break;
                    case WizardStepType.Finish:
                        btnPrevious.Enabled = true;
                        btnNext.Enabled = false;
                        btnFinish.Enabled = true;
                        break;
                    // Complete hides Previous and Next instead of disabling them. The other cases
                    // only set Enabled and never set Visible.
                    case WizardStepType.Complete:
                        btnPrevious.Visible = false;
                        btnNext.Visible = false;
                        btnFinish.Enabled = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Switches the visible page to ActivateStep. An index outside the step list leaves
        /// everything unchanged, including the buttons.
        /// </summary>
        private void ChangeWizardStep()
        {
            if (liWizardStep != null)
            {
                if (ActivateStep > -1 && ActivateStep < liWizardStep.Count)
                {
                    // Panel, title and label changes run only when _ctrlType is "FL"; for any
                    // other value only the buttons are redrawn below.
                    if (_ctrlType == "FL")
                    {
                        FcWizardStep wizardStep = liWizardStep[ActivateStep];
                        wizardStep.BringToFront();
                        // BringToFront together with Fill makes the active step cover the other
                        // step panels in the same container.
                        wizardStep.Dock = DockStyle.Fill;

                        // In single-step mode the step is marked Complete before DrawWizardButton
                        // runs, so Previous and Next are hidden and only Finish is enabled.
                        if (SingleStep)
                        {
                            wizardStep.StepType = WizardStepType.Complete;
                        }


                        switch (ActivateStep)
                        {
                            case 0:
                                this.Text = ResourceCenter.ResourceManager["INV.FCHART.DESIGNIMAGEELEMENT"];
                                // _addorModify picks the add ("A") or modify ("M") label text; any
                                // other value leaves the label as it was.
                                if (_addorModify == "A")
                                {
                                    lblStep1.Text = ResourceCenter.ResourceManager["INV.FCHART.LBLSTEP1_A"];
                                }
                                else if (_addorModify == "M")
                                {
                                    lblStep1.Text = ResourceCenter.ResourceManager["INV.FCHART.LBLSTEP1_M"];
                                }
                                break;
                            case 1:
                                // Step 2's setup runs each time the step is entered, including
                                // when the user comes back to it with Previous.
                                fcWizardStep2_Init();
                                this.Text = ResourceCenter.ResourceManager["INV.FCHART.DESIGNDATASOURCE"];
                                if (_addorModify == "A")
                                {
                                    lblStep2.Text = ResourceCenter.ResourceManager["INV.FCHART.LBLSTEP2_A"];
                                }
                                else if (_addorModify == "M")
                                {
                                    lblStep2.Text = ResourceCenter.ResourceManager["INV.FCHART.LBLSTEP2_M"];
                                }
                                break;
                            case 2:
                                // Element attributes are set up again on every entry to the third
                                // step, as with step 2 above.
                                InitDxElemntAttribute();
                                this.Text = ResourceCenter.ResourceManager["INV.FCHART.DESIGNATTRIBUTE"];
                                if (_addorModify == "A")
                                {
                                    lblStep3.Text = ResourceCenter.ResourceManager["INV.FCHART.LBLSTEP3_A"];
                                }
                                else if (_addorModify == "M")
                                {
                                    lblStep3.Text = ResourceCenter.ResourceManager["INV.FCHART.LBLSTEP3_M"];
                                }
                                break;
                            default:
                                break;
                        }
                    }

                    // Buttons are redrawn after any StepType change above, so a single-step wizard
                    // shows its Complete layout.
                    DrawWizardButton();
                }
            }
        }
        /// <summary>
        /// 添加和修改dx的属性
        /// </summary>
        private void AddModifyDxProp(List<TfChartDx> lstDx)
        {
            // Each entry in lstDx is matched against TF_FCHART_DX on FC_NO, TFC_ITM and PROP_NAME.
            // A match gets the new PROP_VALUE; otherwise a row is added. An empty list changes
            // nothing.
            DataTable table = dsFC.Tables["TF_FCHART_DX"];

            for (int i = 0; i < lstDx.Count; i++)
            {
                // FC_NO and PROP_NAME are quoted in the filter as strings, while TFC_ITM is left
                // unquoted and so is compared as a number.
                DataRow[] rows = table.Select(string.Format("FC_NO = '{0}' AND TFC_ITM = {1}  AND PROP_NAME = '{2}'", lstDx[i].fcNo, lstDx[i].tfcItm, lstDx[i].propName));

                // Only the first matching row is updated; any further rows with the same key keep
                // their old value.
                if (rows != null && rows.Length > 0)
                {
                    //修改
                    rows[0]["PROP_VALUE"] = lstDx[i].propValue;
                }
                else
                {
                    //添加
                    DataRow newRow = table.NewRow();
                    // PROP_REM is written only when a row is added; the update path above changes
                    // PROP_VALUE alone. AcceptChanges is not called, so new rows stay Added and
                    // updated rows stay Modified in dsFC.
                    newRow["TFC_ITM"] = lstDx[i].tfcItm;
                    newRow["FC_NO"] = lstDx[i].fcNo;
                    newRow["PROP_NAME"] = lstDx[i].propName;
                    newRow["PROP_VALUE"] = lstDx[i].propValue;
                    newRow["PROP_REM"] = lstDx[i].propRem;
                    table.Rows.Add(newRow);
                }
            }
        }
        #endregion
    }
}
