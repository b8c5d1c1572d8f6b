/*
 * Maintains one invoice record for a bill inside a shared DataSet, in table INV_NO keyed by
 * invoice number, bill id and bill number. The command-button handler is the centre: it cancels or
 * deletes an existing invoice, or validates the form and writes a new or updated row. Before
 * cancelling, deleting or editing, it first checks that no dependent discount invoice exists.
 * Combo and radio handlers switch which buyer or seller fields can be edited. Leave handlers
 * normalise the invoice number and keep the displayed total equal to net amount plus tax. A
 * successful action sets m_InvNo and DialogResult so the caller can read the outcome.
 */
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.Windows.Forms.Helpers;
using System;
using System.Data;
using System.Windows.Forms;
namespace Priratec.Windows.Forms
{
	public partial class CMINVNoInput1 : CMForm
	{
		/// <summary>
		/// Combo index 1 forces title type 1 and content option 1 and locks those radios, so that
		/// invoice kind always carries the full party details. Any other index unlocks them and
		/// disables the free-text content box until content option 2 is picked.
		/// </summary>
		private void cmbINVLD_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cmbINVLD.SelectedIndex != 1)
			{
				rbtInvTT1.Enabled = (rbtInvTT2.Enabled = true);
				rbtInvNr2.Enabled = true;
				txtOther.Enabled = false;
			}
			else if (cmbINVLD.SelectedIndex == 1)
			{
				rbtInvTT1.Enabled = (rbtInvTT2.Enabled = (rbtInvNr2.Enabled = false));
				txtOther.Enabled = false;
				txtOther.Text = string.Empty;
				rbtInvTT1.Checked = (rbtInvNr1.Checked = true);
			}
		}

		/// <summary>
		/// Runs for each radio button and keeps the two pairs mutually exclusive by hand. Title
		/// type 1 makes the six party fields editable and loads customer data from m_InvCusNo only
		/// when the name box is empty, so user edits are kept. Title type 2 blanks and locks those
		/// fields.
		/// </summary>
		private void rbtInvType1_CheckedChanged(object sender, EventArgs e)
		{
			if (rbtInvTT1.Checked)
			{
				rbtInvTT2.Checked = false;
				txtDwName.ReadOnly = (txtNsrCode.ReadOnly = (txtZcAdr.ReadOnly = (txtZcTel.ReadOnly = (txtKhBank.ReadOnly = (txtIdCode.ReadOnly = false)))));
				if (txtDwName.Text == string.Empty)
				{
					GetCusInfo(m_InvCusNo);
				}
			}
			if (rbtInvTT2.Checked)
			{
				rbtInvTT1.Checked = false;
				txtDwName.Text = (txtNsrCode.Text = (txtZcAdr.Text = (txtZcTel.Text = (txtKhBank.Text = (txtIdCode.Text = string.Empty)))));
				txtDwName.ReadOnly = (txtNsrCode.ReadOnly = (txtZcAdr.ReadOnly = (txtZcTel.ReadOnly = (txtKhBank.ReadOnly = (txtIdCode.ReadOnly = true)))));
			}
			if (rbtInvNr1.Checked)
			{
				rbtInvNr2.Checked = false;
			}
			if (rbtInvNr2.Checked)
			{
				rbtInvNr1.Checked = false;
				txtOther.Enabled = true;
			}
		}

		/// <summary>
		/// Dispatches on the command type. Each branch that fails a check returns early and leaves
		/// DialogResult unset, so the dialog stays open.
		/// </summary>
		private void cCmdButton1_CmdButton(object sender, CCmdButtonEventArgs e)
		{
			if (e.EventType == ECmdButtonEventType.Clear)
			{
				using (CMINVNoChkCode dialog = new CMINVNoChkCode())
				{
					dialog.ShowDialog();
				}
			}
			if (e.EventType == ECmdButtonEventType.Exit)
			{
				base.DialogResult = System.Windows.Forms.DialogResult.No;
			}
			// Deletion is refused while any of the three dependent discount invoices (by the XX,
			// JX or TG check) is recorded for InvNo.
			if (e.EventType == ECmdButtonEventType.Delete)
			{
				if (CMINVNoInputDetail.GetZrdIsSaveByXX("", InvNo))
				{
					CMessageBox.Show("已开销货折让发票，不允许删除单据！");
					return;
				}
				if (CMINVNoInputDetail.GetZrdIsSaveByJX("", InvNo))
				{
					CMessageBox.Show("已开进货折让发票，不允许删除单据！");
					return;
				}
				if (CMINVNoInputDetail.GetZrdIsSaveByTG("", InvNo))
				{
					CMessageBox.Show("已开托工折让发票，不允许删除单据！");
					return;
				}
				if (CMessageBox.Show(ResourceCenter.ResourceManager["COMMON.HINT.ALERTDELETEETE"], ResourceCenter.ResourceManager["SYS.SETPARA.SELECT_2"], MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
				{
					if (m_InvNo == string.Empty)
					{
						base.DialogResult = System.Windows.Forms.DialogResult.No;
					}
					else
					{
						// Rows.Find needs the INV_NO table's primary key to be these three columns
						// in this exact order.
						object[] values = new object[3]
						{
							m_InvNo,
							m_BilId,
							m_BilNo
						};
						DataRow dataRow = m_DataSource.Tables["INV_NO"].Rows.Find(values);
						if (dataRow != null)
						{
							// The leading comma keeps every listed id at an index above zero. For
							// example, "EP" is found at 4 and is kept with reduced amounts, while
							// an id not in the list gives -1 and the row is deleted.
							string needSetAmtnOfBils = ",ER,EP,E2,E1";
							if (needSetAmtnOfBils.IndexOf(m_BilId) > 0)
							{
								if (!string.IsNullOrEmpty(InvNoOld))
								{
									decimal amt = CommonHelper.Convert2Decimal(dataRow["AMT"]);
									decimal tax = CommonHelper.Convert2Decimal(dataRow["TAX"]);
									// Takes this bill's totals off the shared invoice row and
									// floors at zero. For example, AMT 1000 minus m_TotalAmtn 300
									// leaves 700, while AMT 200 minus 300 sets both AMT and TAX to
									// 0. Tax is reduced only inside the first branch.
									if (amt - m_TotalAmtn > 0m)
									{
										dataRow["AMT"] = amt - m_TotalAmtn;
										dataRow["TAX"] = tax - m_TotalTax;
									}
									else
									{
										dataRow["AMT"] = 0;
										dataRow["TAX"] = 0;
									}
								}
							}
							else
							{
								dataRow.Delete();
							}
							m_InvNo = string.Empty;
							base.DialogResult = System.Windows.Forms.DialogResult.OK;
						}
					}
				}
			}
			if (e.EventType == ECmdButtonEventType.Cancel)
			{
				if (CMINVNoInputDetail.GetZrdIsSaveByXX("", InvNo))
				{
					CMessageBox.Show("已开销货折让发票，不允许作废单据！");
					return;
				}
				if (CMINVNoInputDetail.GetZrdIsSaveByJX("", InvNo))
				{
					CMessageBox.Show("已开进货折让发票，不允许作废单据！");
					return;
				}
				if (CMINVNoInputDetail.GetZrdIsSaveByTG("", InvNo))
				{
					CMessageBox.Show("已开托工折让发票，不允许作废单据！");
					return;
				}
				// When company UP_KND is "2", bills of type LO, LZ or ER that already have a saved
				// sales record cannot be voided.
				if (CompHelper.Information.CompanyInfo.UP_KND == "2" && (m_BilId == "LO" || m_BilId == "LZ" || m_BilId == "ER") && CMINVNoInputDetail.GetIsSaveByXX("", InvNo))
				{
					CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.CANCEL.ERR4"]);
					return;
				}
				if (m_InvNo == string.Empty)
				{
					base.DialogResult = System.Windows.Forms.DialogResult.No;
				}
				else
				{
					string cancelRem = string.Empty;
					string prjNo = string.Empty;
					// If the user closes the reason dialog without OK, nothing is changed.
					using (CMInvNoCancel dialog = new CMInvNoCancel())
					{
						if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
						{
							prjNo = dialog.txtPrjNo.Text;
							cancelRem = dialog.txtCanCelRem.Text;
						}
						else
						{
							return;
						}
					}
					// Single quotes are doubled for the filter expression, so A'B becomes A''B.
					// Every row carrying this invoice number is marked void, not only the row for
					// this bill.
					DataRow[] invRows = m_DataSource.Tables["INV_NO"].Select("INV_NO='" + m_InvNo.Replace("'", "''") + "'");
					foreach (DataRow dataRow in invRows)
					{
						dataRow["CANCEL_DD"] = DateTime.Now.ToString("yyyy-MM-dd");
						dataRow["TAX_ID2"] = "D";
						dataRow["CANCEL_REM"] = cancelRem;
						dataRow["PRJ_NO"] = prjNo;
					}
					if (m_BilId == "ER" || m_BilId == "EP")
					{
						// For ER and EP bills, expense rows stop pointing at the voided invoice.
						DataRow[] expRows = m_DataSource.Tables["TF_EXP"].Select("INV_NO='" + m_InvNo.Replace("'", "''") + "'");
						foreach (DataRow expRow in expRows)
						{
							expRow["INV_NO"] = DBNull.Value;
							expRow.EndEdit();
						}
					}
					m_InvNo = string.Empty;
					base.DialogResult = System.Windows.Forms.DialogResult.OK;
				}
			}
			if (e.EventType == ECmdButtonEventType.Enter)
			{
				if (CMINVNoInputDetail.GetZrdIsSaveByXX("", InvNo))
				{
					CMessageBox.Show("已开销货折让发票，不允许修改单据！");
					return;
				}
				// Full validation runs only when company UP_KND is not "2"; otherwise the separate
				// Enter button handler does the work.
				if (CompHelper.Information.CompanyInfo.UP_KND != "2")
				{
					switch (txtInvNo.Text.TrimEnd(new char[0]))
					{
					case "":
						CMessageBox.Show(ResourceCenter.ResourceManager["INV.INVIK.INVNOEMPTY"]);
						txtInvNo.Focus();
						return;
					}
					// No return follows this check, but saving sits in the else branch, so an
					// empty custom content still blocks the save.
					if (rbtInvNr2.Checked && txtOther.Text == string.Empty)
					{
						CMessageBox.Show(ResourceCenter.ResourceManager["INV.INV_NO.FP_NR"]);
						txtOther.Focus();
					}
					else
					{
						// An empty taxpayer code is accepted here; otherwise it must have 15, 18
						// or 20 characters, so 17 is rejected. System UP_KND "3" skips the length
						// check.
						int length = txtNsrCode.Text.TrimEnd(new char[0]).Length;
						if (CompHelper.Information.SystemInfo.UP_KND != "3" && length > 0 && length != 15 && length != 18 && length != 20)
						{
							CMessageBox.Show(ResourceCenter.ResourceManager["SYS.SETPARA.NSR_CODE_1"]);
							txtNsrCode.Focus();
						}
						else
						{
							// Kind index 1 requires taxpayer code, address and phone. Bank and ID
							// code are also required unless the BANK_NULL property is "T".
							if (cmbINVLD.SelectedIndex == 1)
							{
								if (txtNsrCode.Text.TrimEnd(new char[0]) == string.Empty)
								{
									CMessageBox.Show(ResourceCenter.ResourceManager["INV.INV_NO.NSR_CODE_NULL"]);
									txtNsrCode.Focus();
									return;
								}
								if (CompHelper.Information.SystemInfo.UP_KND != "3" && txtNsrCode.Text.TrimEnd(new char[0]).Length != 15 && txtNsrCode.Text.TrimEnd(new char[0]).Length != 18 && txtNsrCode.Text.TrimEnd(new char[0]).Length != 20)
								{
									CMessageBox.Show(ResourceCenter.ResourceManager["SYS.SETPARA.NSR_CODE_1"]);
									txtNsrCode.Focus();
									return;
								}
								if (txtZcAdr.Text.TrimEnd(new char[0]) == string.Empty)
								{
									CMessageBox.Show(ResourceCenter.ResourceManager["SYS.PSWD_REG.ADR_NULL"]);
									txtZcAdr.Focus();
									return;
								}
								if (txtZcTel.Text.TrimEnd(new char[0]) == string.Empty)
								{
									CMessageBox.Show(ResourceCenter.ResourceManager["SYS.PSWD_REG.TEL_NULL"]);
									txtZcTel.Focus();
									return;
								}
								if (_cPropertyDataHelper.GetPropertyData("BANK_NULL") == null || (_cPropertyDataHelper.GetPropertyData("BANK_NULL") != null && _cPropertyDataHelper.GetPropertyData("BANK_NULL").ToString() != "T"))
								{
									if (txtKhBank.Text.TrimEnd(new char[0]) == string.Empty)
									{
										CMessageBox.Show(ResourceCenter.ResourceManager["INV.INV_NO.BAK_NO_NULL"]);
										txtKhBank.Focus();
										return;
									}
									if (txtIdCode.Text.TrimEnd(new char[0]) == string.Empty)
									{
										CMessageBox.Show(ResourceCenter.ResourceManager["INV.INV_NO.IDCODE_NULL"]);
										txtIdCode.Focus();
										return;
									}
								}
							}
							// If the entered taxpayer code differs from the customer's stored
							// NSR_CODE, the user must confirm with OK to continue.
							if (cmbINVLD.SelectedIndex == 1)
							{
								DataSet cusInfoData = GetCusInfoData(CusNo);
								if (cusInfoData != null && cusInfoData.Tables.Count > 0 && cusInfoData.Tables[0].Rows.Count > 0)
								{
									DataRow dataRow = cusInfoData.Tables[0].Rows[0];
									if (txtNsrCode.Text != dataRow["NSR_CODE"].ToString())
									{
										DialogResult dialogResult = CMessageBox.Show(ResourceCenter.ResourceManager["INV.INV_NO.CUS_MODIFY"], ResourceCenter.ResourceManager["INV.INV_NO.PROP"], MessageBoxButtons.OKCancel);
										if (dialogResult == System.Windows.Forms.DialogResult.Cancel)
										{
											return;
										}
									}
								}
							}
							// When the table is absent, no row is written, yet m_InvNo is still
							// set and the dialog returns OK.
							if (m_DataSource.Tables.Contains("INV_NO"))
							{
								object[] values = new object[3]
								{
									m_InvNo,
									m_BilId,
									m_BilNo
								};
								DataRow invRow = m_DataSource.Tables["INV_NO"].Rows.Find(values);
								bool isNewRow = false;
								// A new row gets only its bill keys here and is added to the table
								// at the end, after every field is filled. If SetDefineValue
								// fails, a new row never enters the table.
								if (invRow == null)
								{
									isNewRow = true;
									invRow = m_DataSource.Tables["INV_NO"].NewRow();
									invRow["BIL_ID"] = m_BilId;
									invRow["BIL_NO"] = m_BilNo;
								}
								if (SetDefineValue(invRow))
								{
									invRow["INV_NO"] = txtInvNo.Text.TrimStart(new char[0]).TrimEnd(new char[0]);
									// Sales bills map kind index 0, 1 and 2 to 31, 32 and 99.
									// Purchase bills map 0 and 1 to 21 and 22, and any other index
									// keeps 21.
									string invId = m_IsSale ? "31" : "21";
									if (m_IsSale)
									{
										if (cmbINVLD.SelectedIndex == 0)
										{
											invId = "31";
										}
										else if (cmbINVLD.SelectedIndex == 1)
										{
											invId = "32";
										}
										else if (cmbINVLD.SelectedIndex == 2)
										{
											invId = "99";
										}
									}
									else if (cmbINVLD.SelectedIndex == 0)
									{
										invId = "21";
									}
									else if (cmbINVLD.SelectedIndex == 1)
									{
										invId = "22";
									}
									invRow["INV_ID"] = invId;
									invRow["INV_DD"] = txtInvDd.Text.Trim();
									// Builds the year-month from a yyyy-MM-dd date, giving yyyyMM.
									// Dates shorter than seven characters throw here.
									invRow["INV_YM"] = txtInvDd.Text.Substring(0, 7).Replace("-", "");
									// When _isCover is set, the bill's customer m_CusNo is stored;
									// otherwise the invoice customer m_InvCusNo is used.
									invRow["CUS_NO"] = (_isCover ? m_CusNo.TrimEnd(new char[0]).TrimStart(new char[0]) : m_InvCusNo.TrimEnd(new char[0]).TrimStart(new char[0]));
									invRow["DEP"] = m_Dep.TrimEnd(new char[0]).TrimStart(new char[0]);
									// Amounts are stored as text rounded to _amtnPoi decimals. For
									// example, "12.346" with 2 becomes "12.35".
									invRow["AMT"] = CommonHelper.Convert2Decimal(txtAmtnNet.Text).ToString("f" + _amtnPoi);
									invRow["TAX"] = CommonHelper.Convert2Decimal(txtTax.Text).ToString("f" + _amtnPoi);
									invRow["TAX_ID1"] = "1";
									invRow["TAX_ID2"] = "1";
									invRow["REM"] = txtRem.Text.Trim();
									invRow["INV_NR"] = (rbtInvNr2.Checked ? txtOther.Text : "");
									invRow["INV_TT"] = (rbtInvTT1.Checked ? "1" : "2");
									// On sales the form fields describe the buyer and the own
									// company is the seller; on purchases the roles are swapped.
									if (m_IsSale)
									{
										invRow["UNI_NO_BUY"] = txtNsrCode.Text.Trim();
										invRow["TITLE_BUY"] = txtDwName.Text.Trim();
										invRow["BUY_ADR"] = txtZcAdr.Text.Trim();
										invRow["BUY_TEL"] = txtZcTel.Text.Trim();
										invRow["BUY_KH_BANK"] = txtKhBank.Text.Trim();
										invRow["BUY_ID_CODE"] = txtIdCode.Text.Trim();
										invRow["UNI_NO_PAY"] = CompHelper.Information.CompanyInfo.NSR_CODE;
										invRow["TITLE_PAY"] = CompHelper.Information.CompanyInfo.NAME;
										invRow["SAL_ADR"] = CompHelper.Information.CompanyInfo.RUN_ADR;
										invRow["SAL_TEL"] = CompHelper.Information.CompanyInfo.TEL1;
										invRow["SAL_KH_BANK"] = CompHelper.Information.CompanyInfo.KH_BANK;
										invRow["SAL_ID_CODE"] = CompHelper.Information.CompanyInfo.ID_CODE;
									}
									else
									{
										invRow["UNI_NO_PAY"] = txtNsrCode.Text.Trim();
										invRow["TITLE_PAY"] = txtDwName.Text.Trim();
										invRow["SAL_ADR"] = txtZcAdr.Text.Trim();
										invRow["SAL_TEL"] = txtZcTel.Text.Trim();
										invRow["SAL_KH_BANK"] = txtKhBank.Text.Trim();
										invRow["SAL_ID_CODE"] = txtIdCode.Text.Trim();
										invRow["UNI_NO_BUY"] = CompHelper.Information.CompanyInfo.NSR_CODE;
										invRow["TITLE_BUY"] = CompHelper.Information.CompanyInfo.NAME;
										invRow["BUY_ADR"] = CompHelper.Information.CompanyInfo.RUN_ADR;
										invRow["BUY_TEL"] = CompHelper.Information.CompanyInfo.TEL1;
										invRow["BUY_KH_BANK"] = CompHelper.Information.CompanyInfo.KH_BANK;
										invRow["BUY_ID_CODE"] = CompHelper.Information.CompanyInfo.ID_CODE;
									}
									invRow["INV_TYPE"] = DBNull.Value;
									if (isNewRow)
									{
										m_DataSource.Tables["INV_NO"].Rows.Add(invRow);
									}
								}
								else
								{
									return;
								}
							}
							m_InvNo = txtInvNo.Text.TrimStart(new char[0]).TrimEnd(new char[0]);
							base.DialogResult = System.Windows.Forms.DialogResult.OK;
						}
					}
				}
				else
				{
					btnEnter_Click(null, null);
				}
			}
		}

		/// <summary>
		/// Limits the lookup list to FP entries of the sales (SA) or purchase (PC) category that
		/// matches this bill.
		/// </summary>
		private void txtOther_Enter(object sender, System.EventArgs e)
		{
			CTextBox4Button textBox = sender as CTextBox4Button;
			textBox.RowFilter = "(BIL_ID = 'FP') AND (SPC_ID='" + (m_IsSale ? "SA" : "PC") + "')";
		}

		/// <summary>
		/// Shows the name of the code looked up in BIL_SPC under the same FP and SA or PC key used
		/// by the lookup filter.
		/// </summary>
		private void txtOther_FormatString(object sender, ConvertEventArgs e)
		{
			this.DataAssistant.LocalDataAssistant("BIL_SPC").FormatString(new object[3]
			{
				"FP",
				m_IsSale ? "SA" : "PC",
				e.Value
			}, "NAME", e);
		}

		/// <summary>
		/// An unknown code shows a message and restores the previous text.
		/// </summary>
		private void txtOther_Leave(object sender, EventArgs e)
		{
			if (!this.DataAssistant.LocalDataAssistant("BIL_SPC").IsExists(sender, new object[3]
			{
				"FP",
				m_IsSale ? "SA" : "PC",
				txtOther.Text
			}, string.Format("[{0}]{1}", txtOther.Text, ResourceHelper.ResourceManager["COMMON.HINT.BIL_TYPE_EXIST"]), true, false))
			{
				txtOther.Text = txtOther.OldText;
			}
		}

		private void txtMobId_Leave(object sender, EventArgs e)
		{
		}

		private void txtMobId_FormatString(object sender, ConvertEventArgs e)
		{
		}

		/// <summary>
		/// Both amount boxes recompute the displayed total on leave. For example, net 100 and tax
		/// 13 with _amtnPoi 2 give "113.00".
		/// </summary>
		private void txtTax_Leave(object sender, EventArgs e)
		{
			decimal total = CommonHelper.Convert2Decimal(txtAmtnNet.Text) + CommonHelper.Convert2Decimal(txtTax.Text);
			txtTotalAmtn.Text = string.Format("{0:F" + _amtnPoi + "}", total);
		}

		private void txtTax_TextChanged(object sender, EventArgs e)
		{
		}

		private void txtAmtnNet_Leave(object sender, EventArgs e)
		{
			decimal total = CommonHelper.Convert2Decimal(txtAmtnNet.Text) + CommonHelper.Convert2Decimal(txtTax.Text);
			txtTotalAmtn.Text = string.Format("{0:F" + _amtnPoi + "}", total);
		}

		/// <summary>
		/// Only a number that passes CheckInvNo is upper-cased and triggers ReSetAmtn. The check
		/// code is then recalculated from the second number box, when that box has text.
		/// </summary>
		private void txtInvNo_Leave(object sender, EventArgs e)
		{
			if (CheckInvNo(sender))
			{
				txtInvNo.Text = txtInvNo.Text.ToUpper();
				ReSetAmtn();
				if (!string.IsNullOrEmpty(txtInvNo2.Text))
				{
					txtInvNo2.Text = txtInvNo2.Text.ToUpper();
					txtChkCode.Text = CommonHelper.CalcCheckCode(txtInvNo2.Text);
				}
			}
		}
	}
}
