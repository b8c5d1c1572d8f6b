/*
 * Looks up rows in a named local data set and uses them to turn key values into display names, to
 * validate what an input control holds, and to copy columns into another row. Every lookup follows
 * one strategy keyed by LocalDataID: a direct key lookup when the registered item has seed-find or
 * stamp fields or its cached schema table has a primary key, and otherwise a filter built from the
 * leading schema columns. The validating IsExists overload also drives the owner's error marks,
 * the command key's CanSave flag, and the reverting and refocusing of the failing control. Schemas
 * are cached in a static table shared by every instance.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;

using Priratec.Common.Utility;
using Priratec.Global;

namespace Priratec.Windows.Forms
{
    /// <summary>
    /// 本地文档帮助类
    /// </summary>
	public class LocalDataAssistant
	{
		/// <summary>
		/// Selects the local data set that all lookups, selects and schema requests use;
		/// DataAssistant rewrites it each time it hands out this helper.
		/// </summary>
		private string m_LocalDataID;

		private CBaseKEY m_CommandKey;

		/// <summary>
		/// Its Owner control, when it is a CUserControl, receives the error marks that the IsExists
		/// overloads set and clear.
		/// </summary>
		private DataAssistant m_Owner;

        /// <summary>
        /// Schema cache keyed by LocalDataID and shared across all instances; each entry is filled
        /// once and is not replaced by this class.
        /// </summary>
        private static Hashtable _htLocalDataSchema = new Hashtable();

		public string LocalDataID
		{
			get { return m_LocalDataID; }
			set { m_LocalDataID = value; }
		}

		/// <summary>
		/// 命令KEY，如果为空，则对控件数据验证的合法性不作SaveKey等影响
		/// </summary>
		public CBaseKEY CommandKey
		{
			set { m_CommandKey = value; }
			get{ return m_CommandKey; }
		}

		public LocalDataAssistant(DataAssistant owner)
		{
			m_Owner = owner;
		}

        /// <summary>
        /// Replaces a bound value with a column from its matching local row. An empty value is left
        /// as it is, and a null or empty valueField means NAME. With SYS_Unicode on, NAME is
        /// swapped for the NCHAR name column of PRDT, CUST or SALM. For example, with CUST, key
        /// C01, valueField null and Unicode on, the result is NCHAR_CUS_NAME of the row for C01. If
        /// no item is registered or no row matches, the original value stays.
        /// </summary>
        public void FormatString(object[] keyValue, string valueField, ConvertEventArgs e)
        {
            if(!string.IsNullOrEmpty(e.Value.ToString()))
            {
                if(string.IsNullOrEmpty( valueField))
                {
                    valueField = "NAME";

                }
                if(CompHelper.Information.SYS_Unicode
                    && valueField == "NAME")
                {
                    switch (m_LocalDataID)
                    {
                        case "PRDT":
                            valueField = "NCHAR_PRD_NAME";
                            break;
                        case "CUST":
                            valueField = "NCHAR_CUS_NAME";
                            break;
                        case "SALM":
                            valueField = "NCHAR_SAL_NAME";
                            break;
                    }
                }

                // Without explicit keys, the value being formatted becomes the only key, which
                // fits single-column keys.
                if(keyValue == null)
                {
                    keyValue = new object[]{ e.Value };
                }
                LocalDataItem localDataItem = LocalDataHelper.GetItemByID(m_LocalDataID);
                if(localDataItem != null)
                {
                    DataRow dataRow = this.Find(keyValue);
                    if(dataRow != null)
                    {
                        e.Value = dataRow[valueField];
                    }
                }
            }
        }

        public void FormatString(string valueField, ConvertEventArgs e)
        {
            FormatString(null, valueField, e);
        }

        /// <summary>
        /// Resolves the column exactly as FormatString does, but reads the key from ValueMember and
        /// writes the name into DisplayMember. DisplayMember is left unchanged when no row matches,
        /// and an unregistered LocalDataID also ends with no match.
        /// </summary>
        public void FormatText(object[] keyValue,string valueField, FormatTextArgs e)
        {
            if(!string.IsNullOrEmpty(e.ValueMember.ToString()))
            {
				if(string.IsNullOrEmpty( valueField))
				{
					valueField = "NAME";
				}

                 if(CompHelper.Information.SYS_Unicode
                    && valueField == "NAME")
                {
                    switch (m_LocalDataID)
                    {
                        case "PRDT":
                            valueField = "NCHAR_PRD_NAME";
                            break;
                        case "CUST":
                            valueField = "NCHAR_CUS_NAME";
                            break;
                        case "SALM":
                            valueField = "NCHAR_SAL_NAME";
                            break;
                    }
                }

				if(keyValue == null)
				{
					keyValue = new object[]{ e.ValueMember };
				}
				LocalDataItem localDataItem = LocalDataHelper.GetItemByID(m_LocalDataID);
				if(localDataItem != null && !string.IsNullOrEmpty(((localDataItem.QueryItems[0]) as QueryItem).SeedFindFields))
				{
					DataRow dataRow = this.Find(keyValue);
					if(dataRow != null)
					{
						e.DisplayMember = dataRow[valueField];
					}
				}
				else
				{

					DataRow dataRow = this.Find(keyValue);
					if(dataRow != null)
					{
						e.DisplayMember = dataRow[valueField];
					}
				}
            }
		}

        public void FormatText(string valueField, FormatTextArgs e)
        {
            FormatText(null, valueField, e);
        }

		/// <summary>
		/// Returns the valueField text of the row for keyValue, or an empty string when pValue is
		/// empty or nothing matches. pValue only gates the lookup: the keys come from keyValue, and
		/// valueField is used as given, with no NAME default or Unicode column swap.
		/// </summary>
		public string GetFormatName(object[] keyValue,string valueField, string pValue)
		{
			string sValue = "";
			if(!string.IsNullOrEmpty(pValue))
			{
				LocalDataItem localDataItem = LocalDataHelper.GetItemByID(m_LocalDataID);
				if(localDataItem != null && !string.IsNullOrEmpty(((localDataItem.QueryItems[0]) as QueryItem).SeedFindFields))
				{
					DataRow dataRow = this.Find(keyValue);
					if(dataRow != null)
					{
						sValue = dataRow[valueField].ToString();
					}
				}
				else
				{
					DataRow dataRow = this.Find(keyValue);
					if(dataRow != null)
					{
						sValue = dataRow[valueField].ToString();
					}
				}
			}
			return sValue;
		}

        public DataRow Find(object keyValue)
        {
            return Find(new object[] { keyValue });
        }

		/// <summary>
		/// An all-blank key counts as no key: {"", ""} returns null without a lookup, while {"",
		/// "A01"} goes on to IsExists.
		/// </summary>
		public DataRow Find(params object[] keyValue)
		{
            bool hasValue = false;
            for (int i = 0; i < keyValue.Length; i++)
            {
                if(!string.IsNullOrEmpty(keyValue[i].ToString()))
                {
                    hasValue = true;
                    break;
                }
            }
            if(!hasValue)
            {
                return null;
            }
			return this.IsExists(null,keyValue);
		}

		public DataRow IsExists(object sender, object[] keyValue)
		{
			return IsExists(sender,false,keyValue);
		}

		/// <summary>
		/// Finds the row for keyValue without validating the control. A control passed as sender
		/// first has its error mark cleared, and alert only adds a message box when nothing is
		/// found.
		/// </summary>
		public DataRow IsExists(object sender, bool alert, object[] keyValue)
		{
            if (sender is Control && m_Owner.Owner is CUserControl)
            {
                (m_Owner.Owner as CUserControl).ErrorAssistant.ClearError(sender as Control);
            }

			DataRow dataRow = null;
			LocalDataItem localDataItem = LocalDataHelper.GetItemByID(m_LocalDataID);
			QueryItem queryItem = localDataItem == null ? null : (localDataItem.QueryItems[0]) as QueryItem;

			// Items with seed-find or stamp fields are looked up by key directly; the stamp branch
			// also runs the row through CommonHelper.PrdtName2Unicode.
			if(localDataItem != null && !string.IsNullOrEmpty(queryItem.SeedFindFields))
			{
                //直接用pk_object值
				dataRow = CLocalDataManager.GetLocalDataRow(m_LocalDataID,keyValue);
			}
            else if (localDataItem != null && !string.IsNullOrEmpty(queryItem.StampField))
            {
                //直接用pk_object值
                dataRow = CLocalDataManager.GetLocalDataRow(m_LocalDataID, keyValue);
                CommonHelper.PrdtName2Unicode(dataRow);
            }
            else if (localDataItem != null)
			{
				// The cached schema is used uncloned here because it is only read.
				DataSet dataSet = this.FillSchema(false);
				string tableName = queryItem.DataSource.Table;
				if(dataSet.Tables[tableName].PrimaryKey.Length>0) //必须做主键
					dataRow = CLocalDataManager.GetLocalDataRow(m_LocalDataID,keyValue);
				else //无主键的条件，必须是语句简单的情况
				{
					// Keys are matched by position to the table's leading columns: with first
					// columns A and B and keys {"01", "O'K"}, the filter is A='01' and B='O''K',
					// with quotes doubled for filter syntax. Only the first matching row is used.
					string sCondition = string.Empty;
					for(int i=0;i<keyValue.Length;i++)
					{
						if(!string.IsNullOrEmpty(sCondition))
						{
							sCondition += " and ";
						}
						sCondition += dataSet.Tables[tableName].Columns[i].ColumnName + "='" +keyValue[i].ToString().Replace("'", "''") + "'";
					}
					DataRow[] dataRows = this.Select(sCondition);
					if(dataRows.Length>0)
						dataRow = dataRows[0];
				}
			}
            
			if(dataRow == null)
			{
                if (alert)
				{
                    CMessageBox.Show(ResourceHelper.ResourceManager["COMMON.HINT.LOCALFILEERROR"]);
				}
			}

			return dataRow;
		}

        public void ImportRow(DataRow importDr)
        {
            CLocalDataManager.ImportRow(m_LocalDataID, importDr);
        }

		/// <summary>
		/// 验证控件数据是否合法
		/// </summary>
		/// <param name="sender">控件实例</param>
		/// <param name="keyValue">控件数据</param>
		/// <param name="errorMsg">提示消息</param>
		/// <returns></returns>
		public bool IsExists(object sender,object[] keyValue,string errorMsg)
		{
			return this.IsExists(sender,keyValue,errorMsg,true,false);
		}

		/// <summary>
		/// Checks that a control's value exists in the local data. An empty TextBox,
		/// CTextBox4Button or grid editor returns true at once when isAllowNull is set; otherwise a
		/// match returns true. A miss marks the control with errorMsg, restores its OldText unless
		/// isKeySave is set, focuses it, shows errorMsg and returns false; with isKeySave and a
		/// command key, it also sets CanSave to false.
		/// </summary>
		public bool IsExists(object sender,object[] keyValue,string errorMsg,bool isAllowNull,bool isKeySave)
        {
            if (sender is Control && m_Owner.Owner is CUserControl)
            {
                (m_Owner.Owner as CUserControl).ErrorAssistant.ClearError(sender as Control);
            }

            // Empty text with isAllowNull false does not return here; it falls through to the
            // lookup with the keys that were passed.
            if (sender is TextBox)
            {
                if (string.IsNullOrEmpty((sender as TextBox).Text))
                {
                    if(isAllowNull)
                    {
                        return true;
                    }
                }
            }
            else if (sender is CTextBox4Button)
            {
                if (string.IsNullOrEmpty((sender as CTextBox4Button).Text))
                {
                    if (isAllowNull)
                    {
                        return true;
                    }
                }
            }
            else if (sender is CGridTextBoxColumn)
            {
                if (string.IsNullOrEmpty((sender as CGridTextBoxColumn).Editor.Text))
                {
                    if (isAllowNull)
                    {
                        return true;
                    }
                }
            }
            else if (sender is CGridTextBox4ButtonColumn)
            {
                if (string.IsNullOrEmpty((sender as CGridTextBox4ButtonColumn).Editor.TextBox.Text))
                {
                    if (isAllowNull)
                    {
                        return true;
                    }
                }
            }
			DataRow dataRow = null;
			LocalDataItem localDataItem = LocalDataHelper.GetItemByID(m_LocalDataID);
			QueryItem queryItem = localDataItem == null ? null : (localDataItem.QueryItems[0]) as QueryItem;

			// Follows the same strategy as the row-returning IsExists, except that the stamp
			// branch does not apply PrdtName2Unicode.
			if(localDataItem != null && !string.IsNullOrEmpty(queryItem.SeedFindFields))
			{
				dataRow = CLocalDataManager.GetLocalDataRow(m_LocalDataID,keyValue);
			}
            else if (localDataItem != null && !string.IsNullOrEmpty(queryItem.StampField))
            {
                //直接用pk_object值
                dataRow = CLocalDataManager.GetLocalDataRow(m_LocalDataID, keyValue);
            }
            else if (localDataItem != null)
            {
                DataSet dataSet = this.FillSchema(false);
                string tableName = queryItem.DataSource.Table;
                if (dataSet.Tables[tableName].PrimaryKey.Length > 0) //必须做主键
                    dataRow = CLocalDataManager.GetLocalDataRow(m_LocalDataID, keyValue);
                else //无主键的条件，必须是语句简单的情况
                {
                    string sCondition = string.Empty;
                    for (int i = 0; i < keyValue.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(sCondition))
                        {
                            sCondition += " and ";
                        }
                        sCondition += dataSet.Tables[tableName].Columns[i].ColumnName + "='" + keyValue[i].ToString().Replace("'", "''") + "'";
                    }
                    DataRow[] dataRows = this.Select(sCondition);
                    if (dataRows.Length > 0)
                        dataRow = dataRows[0];
                }
            }

			if(dataRow == null)
			{
				if(sender is Control)
				{
					// Under isKeySave, the entered text is kept for the user to correct, and
					// saving is blocked through the command key instead of reverting the text.
					if(isKeySave && m_CommandKey != null)
					{
						m_CommandKey.CanSave = false;
					}
                    if (m_Owner.Owner is CUserControl)
                    {
                        (m_Owner.Owner as CUserControl).ErrorAssistant.SetError(sender as Control, errorMsg);
                    }
				}

				// Each editor type keeps its own OldText, so the revert reads it from the same
				// object that is then focused.
				if(sender is CTextBox)
				{
					if(!isKeySave)
						(sender as TextBox).Text = (sender as CTextBox).OldText;
					(sender as TextBox).Focus();
				}
				else if(sender is CTextBox4Button)
				{
					if(!isKeySave)
						(sender as CTextBox4Button).Text = (sender as CTextBox4Button).OldText;
					(sender as CTextBox4Button).Focus();
				}
				else if(sender is CGridTextBoxColumn)
				{
					if(!isKeySave)
						(sender as CGridTextBoxColumn).Editor.Text = (sender as CGridTextBoxColumn).Editor.OldText;
					(sender as CGridTextBoxColumn).Editor.Focus();
				}
				else if(sender is CGridTextBox4ButtonColumn)
				{
					if(!isKeySave)
						(sender as CGridTextBox4ButtonColumn).Editor.TextBox.Text = (sender as CGridTextBox4ButtonColumn).Editor.TextBox.OldText;
					(sender as CGridTextBox4ButtonColumn).Editor.TextBox.Focus();
				}

				// The message box appears on every miss, including senders that are not controls.
				CMessageBox.Show(errorMsg);
			}
			else
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Copies localData[src[i]] into dataRow[dst[i]] pair by pair, skipping any pair whose
		/// column is absent from either table; for example, src {NAME} with dst {CUS_NAME} fills
		/// CUS_NAME with the local NAME. Mismatched array lengths throw before any lookup, and when
		/// no row matches, dataRow is left untouched.
		/// </summary>
		public void FillDataInfo(DataRow dataRow, object[] keyValue, string[] srcColumnNames, string[] dstColumnNames)
		{
			if(srcColumnNames.Length != dstColumnNames.Length)
			{
				throw new Exception("参数srcColumnNames和dstColumnNames数目不一致");
			}

			DataRow localData = this.IsExists(null,keyValue);
			if(localData != null)
			{
				for(int i=0;i<srcColumnNames.Length;i++)
				{
					if(localData.Table.Columns.Contains(srcColumnNames[i]) && dataRow.Table.Columns.Contains(dstColumnNames[i]))
					{
						dataRow[dstColumnNames[i]] = localData[srcColumnNames[i]];
					}
				}
			}
		}

		public void FillDataInfo(DataRow dataRow, object[] keyValue,string[] columnNames)
		{
			this.FillDataInfo(dataRow,keyValue,columnNames,columnNames);
		}

		/// <summary>
		/// The filter expression goes to the local data manager unchanged, so callers must quote
		/// values themselves, as IsExists does.
		/// </summary>
		public DataRow[] Select(string filterExpression)
		{
			return CLocalDataManager.GetLocalDataRow(m_LocalDataID,filterExpression);
		}

		public DataRow[] Select(string filterExpression,string orderby)
		{
			return CLocalDataManager.GetLocalDataRow(m_LocalDataID,filterExpression,orderby);
		}

		//获取本地文档数据
		public DataSet ExecuteDataSet()
		{
			// An empty filter is passed, so the whole local data set is requested.
			return CLocalDataManager.ExecuteDataSet(m_LocalDataID, string.Empty);
		}

		/// <summary>
		/// 返回本地文档的Schema(用完后请用Clear()清空)
		/// </summary>
		/// <returns></returns>
		public DataSet FillSchema(bool isClone = true)
		{
			// The first request for an ID loads and caches its schema, and later requests reuse
			// it. The default clone is a structure-only copy the caller may change; isClone false
			// returns the shared cached DataSet, which must not be altered.
			if(!_htLocalDataSchema.ContainsKey(m_LocalDataID))
			{
				_htLocalDataSchema[m_LocalDataID] = CLocalDataManager.FillSchema(m_LocalDataID);
			}
			if (isClone)
			{
				return (_htLocalDataSchema[m_LocalDataID] as DataSet).Clone();
			}
			else
			{
				return (_htLocalDataSchema[m_LocalDataID] as DataSet);
			}
		}

        /// <summary>
        /// 重新加载为主需要保存的本地文档（修改基础资料后）
        /// </summary>
        public void Reload()
        {
            // The true argument is passed to the manager's reload; this call leaves the entry in
            // _htLocalDataSchema as it was.
            CLocalDataManager.ReloadLocalDataItem(m_LocalDataID, true);
        }

        /// <summary>
        /// 返回是否有数据（避免因显示快速数据查询窗口而等待忙碌导致用户等待）
        /// </summary>
        /// <returns></returns>
        public bool HasData()
        {
            // Asks the manager about the current LocalDataID only.
            return CLocalDataManager.HasData(m_LocalDataID);
        }

	}
}
