/*
 * Gathers the start-up data for a program and licence module and returns it in a CInitDataInfo,
 * showing a waiting form while it works. LoadInitData does nothing unless the ServiceAddress and
 * InitObjectUri settings exist. It fetches online through CInitDataManager, or else reads the
 * user's cached file. LoadLocalInitData always fetches through the offline-mode URI. Both then
 * feed shared static state: they import the COMP row into CompHelper.Information, set the
 * collation and date/time patterns, copy PSWD_PROP into its own DataSet and turn the RIGHTS
 * strings into FormRights.
 */
#region Using directives
using System;
using System.Data;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms;
using Priratec.Windows.Forms.ResourceMng;
using CommonVar = Priratec.Common.CommonVar;
#endregion
namespace Priratec.Windows.Forms.Helpers
{
public static class CInitDataHelper
		{
			public static CInitDataInfo LoadInitData(string pgm, int licModule)
			{
				DataSet m_initDS = null;
				DataSet m_propDS = null;
				// These empty defaults remain when there is no RIGHTS table and are still passed
				// to GetAdvanceRights below.
				string pswdStr = "";
				string deproNos = "";

				// If the configuration check fails, this value is returned with only PGM filled
				// in.
				CInitDataInfo returnData = default(CInitDataInfo);
				returnData.PGM = pgm;

                if (CommonVar.XmlConfig.AppSettings.Count > 0 &&
                    CommonVar.XmlConfig.AppSettings["ServiceAddress"] != null &&
                    CommonVar.XmlConfig.AppSettings["InitObjectUri"] != null)
                {
                    using (CWaitingForm WaitingForm = new CWaitingForm())
                    {
                        WaitingForm.SetTips(CResourceManager.GetValue("CBASEKEY.CONNECTALERT") +
                            CommonVar.XmlConfig.AppSettings["ServiceAddress"] +
                            CommonVar.XmlConfig.AppSettings["InitObjectUri"]);
                        WaitingForm.Show();
                        Application.DoEvents();//重绘主窗口，避免界面不显示
                        try
                        {
                            // Online mode asks the service for fresh data. Otherwise the file
                            // stored as "InitData." plus the user id is used, and the result stays
                            // null if that file cannot be loaded.
                            if (ConnectionHelper.CurrentState == Priratec.Global.ConnectionState.Online)
                            {
                                m_initDS = CInitDataManager.GetData(CommonVar.XmlConfig.AppSettings["InitObjectUri"], pgm, licModule);
                                if (m_initDS != null)
                                {
                                    // AcceptChanges marks the loaded rows as unchanged, so later
                                    // change tracking starts from this state.
                                    m_initDS.AcceptChanges();
                                }
                            }
                            else
                            {
                                DataSet localInitDS = CommonVar.StorageFile.LoadDataSetFromFile("InitData." + LoginUserHelper.USERID);
                                if (localInitDS != null)
                                {
                                    // Merge copies the cached schema and rows into a new
                                    // PriratecDataSet instead of using the loaded DataSet
                                    // directly.
                                    m_initDS = new PriratecDataSet();
                                    m_initDS.Merge(localInitDS);
                                    m_initDS.AcceptChanges();
                                }
                            }

                            //<Information>
                            if (m_initDS != null && m_initDS.Tables.Contains("COMP") && m_initDS.Tables["COMP"].Rows.Count > 0)
                            {
                                CompHelper.Information.Import(m_initDS.Tables["COMP"].Rows[0], m_initDS);		//初始化Comp_Information中的属性值           
                            }

                            //<Rights>
                            if (m_initDS != null && m_initDS.Tables.Contains("RIGHTS") && m_initDS.Tables["RIGHTS"].Rows.Count > 0)
                            {
                                // Values are read by position from the first column, with row 0
                                // feeding pswdStr and row 1 feeding deproNos. LoadLocalInitData
                                // instead reads named columns of row 0.
                                pswdStr = m_initDS.Tables["RIGHTS"].Rows[0][0].ToString();
                                deproNos = m_initDS.Tables["RIGHTS"].Rows[1][0].ToString();
                            }

                            //<PSWD_PROP>
                            if (m_initDS != null && m_initDS.Tables.Contains("PSWD_PROP"))
                            {
                                // The table is copied because a DataTable can belong to only one
                                // DataSet. CaseSensitive is carried over so string comparisons
                                // behave as they do in the source.
                                m_propDS = new PriratecDataSet();
                                m_propDS.CaseSensitive = m_initDS.CaseSensitive;
                                m_propDS.Tables.Add(m_initDS.Tables["PSWD_PROP"].Copy());
                            }

                            //<InitData>
                            if (m_initDS != null)
                            {
                                // If the DBCollation property is missing, Convert.ToInt32 turns
                                // the null into 0.
                                CollationHelper.DBCollation = (ECollation)Convert.ToInt32(m_initDS.ExtendedProperties["DBCollation"]);

                                SystemInfo systemInfo = CompHelper.Information.SystemInfo;
                                systemInfo.DATEPATTERN = m_initDS.ExtendedProperties.ContainsKey("DatePattern") ? m_initDS.ExtendedProperties["DatePattern"].ToString() : "yyyy-MM-dd";
                                systemInfo.TIMEPATTERN = m_initDS.ExtendedProperties.ContainsKey("TimePattern") ? m_initDS.ExtendedProperties["TimePattern"].ToString() : "HH:mm:ss";
                                // SystemInfo is read, edited and assigned back, so the new
                                // patterns end up stored in CompHelper.Information.
                                CompHelper.Information.SystemInfo = systemInfo;
                            }

                            returnData.InitDataSource = m_initDS;
                            returnData.PropertyDataSource = m_propDS;
                            // FormRights is always computed here, even from the empty strings when
                            // no RIGHTS data was found.
                            returnData.FormRights = CommonVar.Rights.GetAdvanceRights(pswdStr, deproNos);
                        }
                        finally
                        {
                            // The finally block closes the waiting form even if loading throws,
                            // and the exception still reaches the caller.
                            WaitingForm.Close();
                        }
                    }
                }

				return returnData;
			}
            /// <summary>
            /// There is no configuration check and no try/finally here. If loading throws,
            /// disposing the form at the end of the using block is what removes it.
            /// </summary>
            public static CInitDataInfo LoadLocalInitData(string pgm, int licModule)
            {
                using (CWaitingForm WaitingForm = new CWaitingForm())
                {
                    WaitingForm.SetTips(CResourceManager.GetValue("CBASEKEY.CONNECTALERT"));
                    WaitingForm.Show();
                    Application.DoEvents();
                    CInitDataInfo returnData = default(CInitDataInfo);
                    returnData.PGM = pgm;

                    DataSet m_initDS = null;
                    DataSet m_propDS = null;
                    string pswdStr = "";
                    string deproNos = "";

                    m_initDS = CInitDataManager.GetData(CommonVar.XmlConfig.AppSettings["InitObjectUri_OfflineMode"], pgm, licModule);
                    if (m_initDS != null)
                    {
                        m_initDS.AcceptChanges();
                    }
                    //<Information>
                    if (m_initDS != null && m_initDS.Tables.Contains("COMP") && m_initDS.Tables["COMP"].Rows.Count > 0)
                    {
                        CompHelper.Information.Import(m_initDS.Tables["COMP"].Rows[0], m_initDS);		//初始化Comp_Information中的属性值           
                    }

                    //<Rights>
                    if (m_initDS != null && m_initDS.Tables.Contains("RIGHTS") && m_initDS.Tables["RIGHTS"].Rows.Count > 0)
                    {
                        // The rights strings come from the named columns PSWD and DEPRO_NOS of the
                        // first row.
                        pswdStr = m_initDS.Tables["RIGHTS"].Rows[0]["PSWD"].ToString();
                        deproNos = m_initDS.Tables["RIGHTS"].Rows[0]["DEPRO_NOS"].ToString();
                    }

                    //<PSWD_PROP>
                    if (m_initDS != null && m_initDS.Tables.Contains("PSWD_PROP"))
                    {
                        m_propDS = new PriratecDataSet();
                        m_propDS.CaseSensitive = m_initDS.CaseSensitive;
                        m_propDS.Tables.Add(m_initDS.Tables["PSWD_PROP"].Copy());
                    }

                    //<InitData>
                    if (m_initDS != null)
                    {
                        // The collation is fixed to SQLITE for offline data, whatever the
                        // DataSet's extended properties say.
                        CollationHelper.DBCollation = ECollation.SQLITE;

                        SystemInfo systemInfo = CompHelper.Information.SystemInfo;
                        systemInfo.DATEPATTERN = m_initDS.ExtendedProperties.ContainsKey("DatePattern") ? m_initDS.ExtendedProperties["DatePattern"].ToString() : "yyyy-MM-dd";
                        systemInfo.TIMEPATTERN = m_initDS.ExtendedProperties.ContainsKey("TimePattern") ? m_initDS.ExtendedProperties["TimePattern"].ToString() : "HH:mm:ss";
                        CompHelper.Information.SystemInfo = systemInfo;
                    }

                    returnData.InitDataSource = m_initDS;
                    returnData.PropertyDataSource = m_propDS;
                    // Unlike LoadInitData, FormRights keeps its default value when no password
                    // string was found.
                    if (!string.IsNullOrEmpty(pswdStr))
                    {
                        returnData.FormRights = CommonVar.Rights.GetAdvanceRights(pswdStr, deproNos);
                    }


                    return returnData;
                }



            }

		}

}
