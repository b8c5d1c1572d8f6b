/*
 * Reads and writes setting values held in the first table of a DataSet carried by a CInitDataInfo,
 * then persists them either to a local file or through a remote save. Each lookup builds a
 * four-part key of company number, user ID, program code and field name, and leaves the user or
 * the program slot empty for values shared across users or programs. The program code lives on the
 * shared info object, so ChangePGM redirects all later program-keyed reads and writes.
 * InitPropertyData seeds missing defaults from a text list, and SavePropertyData is the step that
 * persists pending edits.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using Priratec.Common.CommonVar;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms.ResourceMng;

namespace Priratec.Windows.Forms.Helpers
{
    public sealed class CPropertyDataHelper
    {
        internal const string DisplayKeyPrefix = "DISP_";
        /// <summary>
        /// Source of both DataSets and of the program code used as a key part; ChangePGM writes
        /// into it.
        /// </summary>
        private CInitDataInfo dataInfo;
        private Control owner;

        public Control Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        public CInitDataInfo InitDataInfo
        {
            get { return dataInfo; }
        }

        public CPropertyDataHelper(CInitDataInfo initDataInfo)
        {
            dataInfo = initDataInfo;
        }

        /// <summary>
        /// Returns the caller's own value for this program as a string, or null when there is no
        /// data source, no matching row, no FLD_VALUE column or a DBNull value. Rows.Find needs
        /// table 0 to have a four-column primary key in the order company, user, program, field
        /// name.
        /// </summary>
        public object GetPropertyData(string Key)
        {
            if (dataInfo.PropertyDataSource == null) return null;
            DataRow row;
            row = dataInfo.PropertyDataSource.Tables[0].Rows.Find(new object[] { Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO, Priratec.Global.LoginUserHelper.USERID, dataInfo.PGM, Key });
            if (row != null)
            {
                if (row.Table.Columns.Contains("FLD_VALUE") && !(row["FLD_VALUE"] is DBNull))
                    return row["FLD_VALUE"].ToString();
            }
            return null;
        }

        /// <summary>
        /// Same lookup as GetPropertyData but with an empty program slot, so one value is shared by
        /// all programs for this user and company.
        /// </summary>
        public object GetNonPGMPropertyData(string Key)
        {
            if (dataInfo.PropertyDataSource == null) return null;
            DataRow row;
            row = dataInfo.PropertyDataSource.Tables[0].Rows.Find(new object[] { Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO, Priratec.Global.LoginUserHelper.USERID, string.Empty, Key });
            if (row != null)
            {
                if (row.Table.Columns.Contains("FLD_VALUE") && !(row["FLD_VALUE"] is DBNull))
                    return row["FLD_VALUE"].ToString();
            }
            return null;
        }

        ///<summary>
        ///Is Public Proterty Data
        ///</summary>
        internal object GetPublicPropertyData(string Key)
        {
            // Looks up the row with an empty user slot, giving one value for every user of this
            // program and company, with the same null cases as GetPropertyData.
            if (dataInfo.PropertyDataSource == null) return null;
            DataRow row;
            row = dataInfo.PropertyDataSource.Tables[0].Rows.Find(new object[] { Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO, string.Empty, dataInfo.PGM, Key });
            if (row != null)
            {
                if (row.Table.Columns.Contains("FLD_VALUE") && !(row["FLD_VALUE"] is DBNull))
                    return row["FLD_VALUE"].ToString();
            }
            return null;
        }

        public void SavePropertyData()
        {
            // Returns at once when InitDataSource is null, in either connection mode.
            if (dataInfo.InitDataSource == null) return;
            // Outside Internet mode the edited PSWD_PROP table is written into the cached init
            // data and the whole set is saved to a local file named "InitData." plus the user ID,
            // e.g. "InitData.U01" for user U01.
            if (Global.ConnectionHelper.CurrentState != Priratec.Global.ConnectionState.Internet)
            {
                // A copy is needed because a DataTable can belong to only one DataSet, and the old
                // table is removed first so Add does not meet a duplicate table name.
                DataTable tmpTable = dataInfo.PropertyDataSource.Tables["PSWD_PROP"].Copy();
                dataInfo.InitDataSource.Tables.Remove("PSWD_PROP");
                dataInfo.InitDataSource.Tables.Add(tmpTable);
                StorageFile.SaveDataSetToFile(dataInfo.InitDataSource, "InitData." + Global.LoginUserHelper.USERID);
            }
            else
            {
                // In Internet mode nothing is sent when there are no pending edits.
                if (!dataInfo.PropertyDataSource.HasChanges()) return;
                using (CWaitingForm form = new CWaitingForm())
                {
                    form.SetTips(CResourceManager.GetValue("CBASEKEY.CONNECTALERT") + Common.CommonVar.XmlConfig.AppSettings["ServiceAddress"] + Common.CommonVar.XmlConfig.AppSettings["PropertyObjectUri"]);
                    form.Show();
                    // Lets the waiting form paint before the blocking remote call.
                    Application.DoEvents();
                    try
                    {
                        if (dataInfo.PropertyDataSource.HasChanges())
                        {
                            if (dataInfo.PropertyDataSource is PriratecDataSet == false)
                            {
                                throw new DataException("The Type of PropertyDataSource Muse Be 'PriratecDataSet'.");
                            }
                            PriratecDataSet rSourceDataSet = null;
                            // Old row errors are cleared so that only errors from this save are
                            // reported below.
                            CErrorDataHelper.ClearAllErrors(dataInfo.PropertyDataSource);
                            // Only added, modified and deleted rows are sent.
                            PriratecDataSet ssds = ((PriratecDataSet)dataInfo.PropertyDataSource).GetChanges();
                            if (ssds != null && ssds.Tables.Count > 0)
                            {
                                string tmpUri = Common.CommonVar.XmlConfig.AppSettings["PropertyObjectUri"];
                                // An address stored on the init data takes precedence over the
                                // configured PropertyObjectUri.
                                if (dataInfo.InitDataSource.ExtendedProperties.ContainsKey("PropertyObjectUri"))
                                {
                                    tmpUri = dataInfo.InitDataSource.ExtendedProperties["PropertyObjectUri"].ToString();
                                }
                                rSourceDataSet = CPropertyDataManager.Save(tmpUri, ssds);
                                if (rSourceDataSet != null && rSourceDataSet.Tables.Count > 0)
                                {
                                    // When the server reports errors, its rows are merged back
                                    // with preserveChanges false, so returned values and row
                                    // errors overwrite the local ones; otherwise all local edits
                                    // are committed.
                                    if (rSourceDataSet.HasErrors)
                                    {
                                        dataInfo.PropertyDataSource.Merge(rSourceDataSet, false, MissingSchemaAction.AddWithKey);
                                    }
                                    else
                                    {
                                        dataInfo.PropertyDataSource.AcceptChanges();
                                    }
                                }
                                if (dataInfo.PropertyDataSource != null && dataInfo.PropertyDataSource.Tables.Count > 0)
                                {
                                    // Second check on the local set: row errors are joined into
                                    // one message shown to the user, and when there are none the
                                    // edits are accepted.
                                    if (dataInfo.PropertyDataSource.HasErrors)
                                    {
                                        string errMsg = CErrorDataHelper.SetDataErrors(dataInfo.PropertyDataSource);
                                        if (errMsg.Length > 0)
                                            MessageBox.Show(errMsg);
                                    }
                                    else
                                    {
                                        dataInfo.PropertyDataSource.AcceptChanges();
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Closes the waiting form even when the save throws.
                        form.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Updates the caller's program-specific value or adds a row for it. An existing row gets
        /// Value as given while a new row gets Value.ToString(), so a null Value throws a
        /// NullReferenceException only when the row is new. The row stays pending until
        /// SavePropertyData.
        /// </summary>
        public void SetPropertyData(string Key, object Value)
        {
            DataRow row;
            row = dataInfo.PropertyDataSource.Tables[0].Rows.Find(new object[] { Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO, Priratec.Global.LoginUserHelper.USERID, dataInfo.PGM, Key });
            if (row != null)
            {
                row["FLD_VALUE"] = Value;
            }
            else
            {
                row = dataInfo.PropertyDataSource.Tables[0].NewRow();
                row["COMPNO"] = Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO;
                row["USR"] = Priratec.Global.LoginUserHelper.USERID;
                row["PGM"] = dataInfo.PGM;
                row["FLD_NAME"] = Key;
                row["FLD_VALUE"] = Value.ToString();
                dataInfo.PropertyDataSource.Tables[0].Rows.Add(row);
            }
        }

        /// <summary>
        /// Same insert-or-update as SetPropertyData, keyed with an empty program slot to match
        /// GetNonPGMPropertyData.
        /// </summary>
        public void SetNonPGMPropertyData(string Key, object Value)
        {
            DataRow row;
            row = dataInfo.PropertyDataSource.Tables[0].Rows.Find(new object[] { Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO, Priratec.Global.LoginUserHelper.USERID, string.Empty, Key });
            if (row != null)
            {
                row["FLD_VALUE"] = Value;
            }
            else
            {
                row = dataInfo.PropertyDataSource.Tables[0].NewRow();
                row["COMPNO"] = Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO;
                row["USR"] = Priratec.Global.LoginUserHelper.USERID;
                row["PGM"] = string.Empty;
                row["FLD_NAME"] = Key;
                row["FLD_VALUE"] = Value.ToString();
                dataInfo.PropertyDataSource.Tables[0].Rows.Add(row);
            }
        }

        /// <summary>
        /// Insert-or-update keyed with an empty user slot, which is the row GetPublicPropertyData
        /// reads.
        /// </summary>
        public void SetPublicPropertyData(string Key, object Value)
        {
            DataRow row;
            row = dataInfo.PropertyDataSource.Tables[0].Rows.Find(new object[] { Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO, string.Empty, dataInfo.PGM, Key });
            if (row != null)
            {
                row["FLD_VALUE"] = Value;
            }
            else
            {
                row = dataInfo.PropertyDataSource.Tables[0].NewRow();
                row["COMPNO"] = Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO;
                row["USR"] = string.Empty;
                row["PGM"] = dataInfo.PGM;
                row["FLD_NAME"] = Key;
                row["FLD_VALUE"] = Value.ToString();
                dataInfo.PropertyDataSource.Tables[0].Rows.Add(row);
            }
        }

        /// <summary>
        /// Nothing happens for a null or empty list. Each line is split on commas; lines with fewer
        /// than five fields are ignored, only fields 0, 1, 3 and 4 are used, and a row is added
        /// only when no row of that name exists yet.
        /// </summary>
        public void InitPropertyData(string propertyStringList)
        {
            if (propertyStringList == null || propertyStringList.Length == 0) return;

            DataTable table = dataInfo.PropertyDataSource.Tables[0];

            if (table != null && table.Rows.Count > 0)
            {
                // Stored names beginning with "PROP_" lose that prefix before matching, e.g.
                // "PROP_Width" becomes "Width", so they compare with the bare names in the list.
                foreach (DataRow row in table.Rows)
                {
                    if (row["FLD_NAME"].ToString().IndexOf("PROP_") == 0)
                        row["FLD_NAME"] = row["FLD_NAME"].ToString().Trim().Substring(5);
                }
            }

            // Carriage returns are dropped so "\r\n" and "\n" line endings split into the same
            // lines.
            string[] listControl = propertyStringList.Replace("\r", "").Split('\n');

            string[] list;
            DataRow[] drs;
            DataRow targetRow;
            StringBuilder tmpVal;
            foreach (string item in listControl)
            {
                string tmpItem = item.ToString();
                list = tmpItem.Split(',');
                if (list != null && list.Length >= 5)//prop_name,controlName,defaultvalue,others,dataValue
                {
                    for (int i = 0; i < list.Length; i++)
                        list[i] = list[i].Trim();

                    // Existence is checked by field name across the whole table, whatever the
                    // row's company, user or program; single quotes are doubled to keep the filter
                    // expression valid.
                    drs = dataInfo.PropertyDataSource.Tables[0].Select("FLD_NAME = '" + list[0].Replace("'", "''") + "'");
                    if (drs == null || drs.Length == 0)//not exists
                    {
                        targetRow = dataInfo.PropertyDataSource.Tables[0].NewRow();
                        targetRow["COMPNO"] = Priratec.Global.CompHelper.Information.CompanyInfo.COMPNO;
                        targetRow["USR"] = Priratec.Global.LoginUserHelper.USERID;
                        targetRow["PGM"] = dataInfo.PGM;
                        targetRow["FLD_NAME"] = list[0];
                        // For a CCheckedListBox, field 3 holds ';'-separated items and a field 4
                        // of "1" selects all of them by index: items "A;B;C" give the value
                        // "0;1;2". Any other field 4 leaves nothing selected.
                        if (list[1] == "CCheckedListBox")
                        {
                            if (list[4] == "1")
                            {
                                tmpVal = new StringBuilder();
                                for (int i = 0; i < list[3].Split(';').Length; i++)
                                {
                                    if (tmpVal.Length > 0)
                                        tmpVal.Append(";");
                                    tmpVal.Append(i.ToString());
                                }
                                targetRow["FLD_VALUE"] = tmpVal.ToString();
                            }
                            else
                            {
                                targetRow["FLD_VALUE"] = "";
                            }
                        }
                        else
                            targetRow["FLD_VALUE"] = list[4];
                        dataInfo.PropertyDataSource.Tables[0].Rows.Add(targetRow);
                    }
                }
            }
        }

        /// <summary>
        /// Returns SPC_ID from the FX_SPC_PSWD row keyed by the current user and the given key, or
        /// null when the set, the table or the row is missing. Rows.Find needs that table's primary
        /// key to be user then key.
        /// </summary>
        public string GetSpcPswdData(string key)
        {
            if (dataInfo.InitDataSource == null || dataInfo.InitDataSource.Tables["FX_SPC_PSWD"] == null) return null;
            DataRow row = dataInfo.InitDataSource.Tables["FX_SPC_PSWD"].Rows.Find(new object[] { Priratec.Global.LoginUserHelper.USERID, key });
            if (row != null)
            {
                return Convert.ToString(row["SPC_ID"]);
            }
            return null;
        }

        public bool IsCompBoss()
        {
            // True only when the init data carries a COMP_BOSS extended property whose text is
            // exactly "T".
            return dataInfo.InitDataSource != null && dataInfo.InitDataSource.ExtendedProperties.ContainsKey("COMP_BOSS") && dataInfo.InitDataSource.ExtendedProperties["COMP_BOSS"].ToString() == "T";
        }

        public void ChangePGM(string pgm)
        {
            // Changes the program slot for every later program-keyed get and set, including rows
            // added by InitPropertyData; rows already in the table keep their program code.
            dataInfo.PGM = pgm;
        }

    }
}
