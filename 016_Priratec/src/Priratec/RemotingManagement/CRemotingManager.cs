/*
 * Hands out service objects for the client. Each typed getter builds a cache key from its
 * interface name and its argument. It returns the object already stored under that key, or else
 * asks GetObject for a new one and stores the result. GetObject reads its contract string as
 * "type,assembly" and loads and caches that assembly from the install folder. It then uses the
 * ServiceType setting to either create a local instance or get a proxy at a URL made from the
 * server address and object name. Both caches are static and are never cleared, so a result, null
 * included, is reused on every later call with the same key.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

using Priratec.Interface;
using CommonVar = Priratec.Common.CommonVar;

using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Reflection;
using Priratec.Global;
using System.Runtime.Remoting.Channels;
using System.Net.NetworkInformation;

namespace Priratec.RemotingManagement
{
    /// <summary>
    /// Holds no instance state; every member works on the two static caches below.
    /// </summary>
    public static class CRemotingManager
    {
        /// <summary>
        /// Maps keys such as "IBizData_" plus a getter's argument to the object returned for it.
        /// Entries are never removed, and a null result is stored like any other.
        /// </summary>
        private static Dictionary<string, object> dicPropertyObj = new Dictionary<string, object>();
        /// <summary>
        /// Loaded assemblies, keyed by the assembly part of a contract string, so each DLL is
        /// loaded from disk once. The Hashtable indexer gives null for a missing key, which is what
        /// the lookup below tests.
        /// </summary>
        private static Hashtable assemblies = new Hashtable();

        #region 动态创建对象

        /// <summary>
        /// Shortcut that takes the server address from the ServiceAddress setting. With null
        /// settings, an empty settings collection or no such key, it returns null without trying to
        /// create anything.
        /// </summary>
        public static object GetObject(string interfaceName, string objectName)
        {
            if (CommonVar.XmlConfig.AppSettings != null
                  && CommonVar.XmlConfig.AppSettings.Count > 0
                  && CommonVar.XmlConfig.AppSettings.ContainKey("ServiceAddress"))
            {
                return GetObject(interfaceName, CommonVar.XmlConfig.AppSettings["ServiceAddress"], objectName);
            }
            return null;
        }

        /// <summary>
        /// interfaceName must have the form "type,assembly", for example
        /// "Priratec.Interface.IBizData,Priratec.Interface". objectName is either a type name for
        /// local creation or the path appended to serverAddress for a proxy.
        /// </summary>
        public static object GetObject(string interfaceName, string serverAddress, string objectName)
        {
            Trace.WriteLine("CRemotingManager.DoSQLString.Before.GetObject.ServerAddress=" + serverAddress);

            object returnObject = null;
            String ContractURI = interfaceName;
            string[] ContractString;
            Assembly ass = null;

            // Split breaks on every comma, so index 0 is the type name and index 1 the assembly
            // name; any further parts are ignored.
            ContractString = ContractURI.Split(',');

            // Any failure while resolving or loading the assembly is swallowed, and the method
            // carries on with ass left null.
            try
            {
                Trace.WriteLine("CRemotingManager.DoSQLString.Before.GetObject.LoadFrom.objectName=" + objectName);

                // A contract string with no comma makes index 1 throw here, inside the try. ass
                // then stays null and the unchanged interfaceName is used below.
                if (assemblies[ContractString[1]] == null)
                {
                    // The DLL path is InstallFolder plus the assembly name plus ".dll", e.g.
                    // InstallFolder + "Priratec.Interface.dll". The cache entry is added only
                    // after a successful load, so a failed load is tried again on the next call.
                    ass = Assembly.LoadFrom(LoginUserHelper.InstallFolder + ContractString[1] + ".dll");

                    assemblies.Add(ContractString[1], ass);
                }
                else
                {
                    ass = (Assembly)assemblies[ContractString[1]];
                }
            }
            catch
            {
            }

            // Without a ServiceType setting nothing is created and null is returned, even if the
            // assembly loaded.
            if (CommonVar.XmlConfig.AppSettings != null
                && CommonVar.XmlConfig.AppSettings.Count > 0
                && CommonVar.XmlConfig.AppSettings.ContainKey("ServiceType"))
            {
                //利用远程管理的接口去动态创建服务端的对象
                if (ass != null)
                {
                    // Replaces the short assembly name with the loaded assembly's full display
                    // name, so Type.GetType resolves the interface from that exact assembly. For
                    // example, "Priratec.Interface.IBizData" is joined to the full name of
                    // Priratec.Interface.
                    interfaceName = ContractString[0] + "," + ass.FullName;
                }

                String serviceType = CommonVar.XmlConfig.AppSettings["ServiceType"];
                // Only localhost, remoting and webservice are named. Any other value falls to the
                // default branch and behaves like localhost.
                switch (serviceType) 
                {
                    case "localhost":
                        // Local mode ignores serverAddress and interfaceName and instantiates
                        // objectName, so objectName must be a type name that Type.GetType can
                        // resolve. No exception from this creation is caught here.
                        returnObject = Activator.CreateInstance(Type.GetType(objectName));
                        break;
                    case "remoting":
                        // Returns a proxy for the interface type at serverAddress + objectName.
                        // The two strings are joined as they are, with no separator added, so any
                        // slash must already be part of one of them.
                        returnObject = Activator.GetObject(Type.GetType(interfaceName), serverAddress + objectName);
                        break;
                    case "webservice":
                        // Webservice mode is handled exactly like remoting.
                        returnObject = Activator.GetObject(Type.GetType(interfaceName), serverAddress + objectName);
                        break;
                    default:
                        returnObject = Activator.CreateInstance(Type.GetType(objectName));
                        break;
                }

                // Credentials are applied only to proxies from the remoting and webservice
                // branches. Locally created objects are returned without them.
                if (returnObject != null && (serviceType == "remoting" || serviceType == "webservice"))
                {
                    // All three keys must be present; if any one is missing, no credential is set
                    // and the proxy is returned as is.
                    if (CommonVar.XmlConfig.AppSettings.ContainKey("CreUserName")
                        && CommonVar.XmlConfig.AppSettings.ContainKey("CrePassword")
                        && CommonVar.XmlConfig.AppSettings.ContainKey("CreDomain"))
                    {
                        // Credentials are written into the channel sink properties of this
                        // particular proxy object.
                        IDictionary props = ChannelServices.GetChannelSinkProperties(returnObject);

                        props["username"] = CommonVar.XmlConfig.AppSettings["CreUserName"];
                        props["password"] = CommonVar.XmlConfig.AppSettings["CrePassword"];
                        props["domain"] = CommonVar.XmlConfig.AppSettings["CreDomain"];
                    }
                }
            }
            return returnObject;
        }

        #endregion 动态创建对象


        #region 得到动态对象

        /// <summary>
        /// The argument is passed to the two-argument GetObject as objectName, so the address
        /// itself comes from the ServiceAddress setting. The argument only supplies the name
        /// appended to that address and the cache key suffix, as in "IRemotingData_" + value.
        /// </summary>
        public static IRemotingData GetRemotingDataObject(string serverAddress)
        {
            object remotingDataObject;

            String propertyName = "IRemotingData_" + serverAddress;

            // A stored entry is returned even when it is null, so a failed first creation is not
            // repeated for the same key.
            if (dicPropertyObj.ContainsKey(propertyName))
            {
                remotingDataObject = dicPropertyObj[propertyName];
            }
            else
            {
                remotingDataObject = CRemotingManager.GetObject("Priratec.Interface.IRemotingData,Priratec.Interface", serverAddress);
                dicPropertyObj[propertyName] = remotingDataObject;
            }
            // The as cast gives null instead of throwing when the stored object does not implement
            // the interface.
            return remotingDataObject as IRemotingData;
        }

        /// <summary>
        /// Marked obsolete with the error flag false, so callers get a warning but still compile.
        /// It otherwise follows the same cache-then-create steps as the other getters.
        /// </summary>
        [Obsolete("该ICustomData接口已过期，请使用IBooleanData,IIntegerData,IStringData,IDataSetData,IDecimalData,IHashtableData 或 IArrayListData接口或它们对应的方法来代换。", false)]
        public static ICustomData GetCustomDataObject(string serverAddress)
        {
            object customDataObject;

            String propertyName = "ICustomData_" + serverAddress;

            if (dicPropertyObj.ContainsKey(propertyName))
            {
                customDataObject = dicPropertyObj[propertyName];
            }
            else
            {
                customDataObject = CRemotingManager.GetObject("Priratec.Interface.ICustomData,Priratec.Interface", serverAddress);
                dicPropertyObj[propertyName] = customDataObject;
            }
            return customDataObject as ICustomData;
        }

        /// <summary>
        /// Same cache-then-create steps as GetRemotingDataObject, keyed with the prefix IBizData_.
        /// </summary>
        public static IBizData GetBizDataObject(string serverAddress)
        {
            object bizDataObject;

            String propertyName = "IBizData_" + serverAddress;

            if (dicPropertyObj.ContainsKey(propertyName))
            {
                bizDataObject = dicPropertyObj[propertyName];
            }
            else
            {
                bizDataObject = CRemotingManager.GetObject("Priratec.Interface.IBizData,Priratec.Interface", serverAddress);
                dicPropertyObj[propertyName] = bizDataObject;
            }
            return bizDataObject as IBizData;
        }

        /// <summary>
        /// Same steps, keyed with IFindData_; the argument again becomes the object name under
        /// ServiceAddress.
        /// </summary>
        public static IFindData GetFindDataObject(string serverAddress)
        {
            object findDataObject;

            String propertyName = "IFindData_" + serverAddress;

            if (dicPropertyObj.ContainsKey(propertyName))
            {
                findDataObject = dicPropertyObj[propertyName];
            }
            else
            {
                findDataObject = CRemotingManager.GetObject("Priratec.Interface.IFindData,Priratec.Interface", serverAddress);
                dicPropertyObj[propertyName] = findDataObject;
            }
            return findDataObject as IFindData;
        }


        /// <summary>
        /// Same steps, keyed with IQueryData_.
        /// </summary>
        public static IQueryData GetQueryDataObject(string serverAddress)
        {
            object queryDataObject;

            String propertyName = "IQueryData_" + serverAddress;

            if (dicPropertyObj.ContainsKey(propertyName))
            {
                queryDataObject = dicPropertyObj[propertyName];
            }
            else
            {
                queryDataObject = CRemotingManager.GetObject("Priratec.Interface.IQueryData,Priratec.Interface", serverAddress);
                dicPropertyObj[propertyName] = queryDataObject;
            }
            return queryDataObject as IQueryData;
        }


        /// <summary>
        /// Same steps, keyed with IInitData_.
        /// </summary>
        public static IInitData GetInitDataObject(string serverAddress)
        {
            object initDataObject;

            String propertyName = "IInitData_" + serverAddress;

            if (dicPropertyObj.ContainsKey(propertyName))
            {
                initDataObject = dicPropertyObj[propertyName];
            }
            else
            {
                initDataObject = CRemotingManager.GetObject("Priratec.Interface.IInitData,Priratec.Interface", serverAddress);
                dicPropertyObj[propertyName] = initDataObject;
            }
            return initDataObject as IInitData;
        }


        /// <summary>
        /// Same steps, keyed with IPropertyData_.
        /// </summary>
        public static IPropertyData GetPropertyDataObject(string serverAddress)
        {
            object propertyDataObject;

            String propertyName = "IPropertyData_" + serverAddress;

            if (dicPropertyObj.ContainsKey(propertyName))
            {
                propertyDataObject = dicPropertyObj[propertyName];
            }
            else
            {
                propertyDataObject = CRemotingManager.GetObject("Priratec.Interface.IPropertyData,Priratec.Interface", serverAddress);
                dicPropertyObj[propertyName] = propertyDataObject;
            }
            return propertyDataObject as IPropertyData;
        }


        /// <summary>
        /// Same steps, keyed with IDBData_.
        /// </summary>
        public static IDBData GetDBDataObject(string serverAddress)
        {
            object dbDataObject;

            String propertyName = "IDBData_" + serverAddress;

            if (dicPropertyObj.ContainsKey(propertyName))
            {
                dbDataObject = dicPropertyObj[propertyName];
            }
            else
            {
                dbDataObject = CRemotingManager.GetObject("Priratec.Interface.IDBData,Priratec.Interface", serverAddress);
                dicPropertyObj[propertyName] = dbDataObject;
            }
            return dbDataObject as IDBData;
        }


        /// <summary>
        /// Same steps, keyed with IHBData_.
        /// </summary>
        public static IHBData GetHBDataObject(string serverAddress)
        {
            object hbDataObject;

            String propertyName = "IHBData_" + serverAddress;

            if (dicPropertyObj.ContainsKey(propertyName))
            {
                hbDataObject = dicPropertyObj[propertyName];
            }
            else
            {
                hbDataObject = CRemotingManager.GetObject("Priratec.Interface.IHBData,Priratec.Interface", serverAddress);
                dicPropertyObj[propertyName] = hbDataObject;
            }
            return hbDataObject as IHBData;
        }


        /// <summary>
        /// Unlike the other getters, this one can use a separate server. When ReportAddress is
        /// empty it behaves like the rest. Otherwise ReportAddress becomes the server address and
        /// the argument becomes the object name.
        /// </summary>
        public static IReportData GetReportDataObject(string serverAddress)
        {
            object reportDataObject;

            String propertyName = "IReportData_" + serverAddress;

            if (dicPropertyObj.ContainsKey(propertyName))
            {
                reportDataObject = dicPropertyObj[propertyName];
            }
            else
            {
                // ReportAddress is read without a ContainKey check, and its Length is taken
                // directly.
                if (CommonVar.XmlConfig.AppSettings["ReportAddress"].Length == 0)
                {
                    // The explicit casts here throw InvalidCastException for a non-null object of
                    // the wrong type. The other getters would return null in that case.
                    reportDataObject = (IReportData)CRemotingManager.GetObject("Priratec.Interface.IReportData,Priratec.Interface", serverAddress);
                }
                else
                {
                    reportDataObject = (IReportData)CRemotingManager.GetObject("Priratec.Interface.IReportData,Priratec.Interface", CommonVar.XmlConfig.AppSettings["ReportAddress"], serverAddress);
                }

                // The key is built from the argument alone, so one entry serves this name
                // whichever address was chosen when it was first created.
                dicPropertyObj[propertyName] = reportDataObject;
            }
            return reportDataObject as IReportData;
        }


        /// <summary>
        /// Same cache-then-create steps, keyed with IAuthData_.
        /// </summary>
        public static IAuthData GetAuthDataObject(string serverAddress)
        {
            object authDataObject;

            String propertyName = "IAuthData_" + serverAddress;

            if (dicPropertyObj.ContainsKey(propertyName))
            {
                authDataObject = dicPropertyObj[propertyName];
            }
            else
            {
                authDataObject = CRemotingManager.GetObject("Priratec.Interface.IAuthData,Priratec.Interface", serverAddress);
                dicPropertyObj[propertyName] = authDataObject;
            }
            return authDataObject as IAuthData;
        }

        /// <summary>
        /// Same steps, keyed with IPrintData_.
        /// </summary>
        public static IPrintData GetPrintDataObject(string serverAddress)
        {
            object printDataObject;

            String propertyName = "IPrintData_" + serverAddress;

            if (dicPropertyObj.ContainsKey(propertyName))
            {
                printDataObject = dicPropertyObj[propertyName];
            }
            else
            {
                printDataObject = CRemotingManager.GetObject("Priratec.Interface.IPrintData,Priratec.Interface", serverAddress);
                dicPropertyObj[propertyName] = printDataObject;
            }
            return printDataObject as IPrintData;
        }



        /// <summary>
        /// Same steps, keyed with IStringData_; this is one of the typed interfaces named in place
        /// of ICustomData.
        /// </summary>
        public static IStringData GetStringDataObject(string serverAddress)
        {
            object stringDataObject;

            String propertyName = "IStringData_" + serverAddress;

            if (dicPropertyObj.ContainsKey(propertyName))
            {
                stringDataObject = dicPropertyObj[propertyName];
            }
            else
            {
                stringDataObject = CRemotingManager.GetObject("Priratec.Interface.IStringData,Priratec.Interface", serverAddress);
                dicPropertyObj[propertyName] = stringDataObject;
            }
            return stringDataObject as IStringData;
        }

        /// <summary>
        /// Same steps, keyed with IObjectData_.
        /// </summary>
        public static IObjectData GetObjectDataObject(string serverAddress)
        {
            object objectDataObject;

            String propertyName = "IObjectData_" + serverAddress;

            if (dicPropertyObj.ContainsKey(propertyName))
            {
                objectDataObject = dicPropertyObj[propertyName];
            }
            else
            {
                objectDataObject = CRemotingManager.GetObject("Priratec.Interface.IObjectData,Priratec.Interface", serverAddress);
                dicPropertyObj[propertyName] = objectDataObject;
            }
            return objectDataObject as IObjectData;
        }

        /// <summary>
        /// Same steps, keyed with IIntegerData_.
        /// </summary>
        public static IIntegerData GetIntegerDataObject(string serverAddress)
        {
            object integerDataObject;

            String propertyName = "IIntegerData_" + serverAddress;

            if (dicPropertyObj.ContainsKey(propertyName))
            {
                integerDataObject = dicPropertyObj[propertyName];
            }
            else
            {
                integerDataObject = CRemotingManager.GetObject("Priratec.Interface.IIntegerData,Priratec.Interface", serverAddress);
                dicPropertyObj[propertyName] = integerDataObject;
            }
            return integerDataObject as IIntegerData;
        }

        /// <summary>
        /// Same steps, keyed with IDictionaryData_.
        /// </summary>
        public static IDictionaryData GetDictionaryDataObject(string serverAddress)
        {
            object dictionaryDataObject;

            String propertyName = "IDictionaryData_" + serverAddress;

            if (dicPropertyObj.ContainsKey(propertyName))
            {
                dictionaryDataObject = dicPropertyObj[propertyName];
            }
            else
            {
                dictionaryDataObject = CRemotingManager.GetObject("Priratec.Interface.IDictionaryData,Priratec.Interface", serverAddress);
                dicPropertyObj[propertyName] = dictionaryDataObject;
            }
            return dictionaryDataObject as IDictionaryData;
        }


        /// <summary>
        /// Same steps, keyed with IDecimalData_.
        /// </summary>
        public static IDecimalData GetDecimalDataObject(string serverAddress)
        {
            object decimalDataObject;

            String propertyName = "IDecimalData_" + serverAddress;

            if (dicPropertyObj.ContainsKey(propertyName))
            {
                decimalDataObject = dicPropertyObj[propertyName];
            }
            else
            {
                decimalDataObject = CRemotingManager.GetObject("Priratec.Interface.IDecimalData,Priratec.Interface", serverAddress);
                dicPropertyObj[propertyName] = decimalDataObject;
            }
            return decimalDataObject as IDecimalData;
        }

        /// <summary>
        /// Same steps, keyed with IDataSetData_.
        /// </summary>
        public static IDataSetData GetDataSetDataObject(string serverAddress)
        {
            object dataSetDataObject;

            String propertyName = "IDataSetData_" + serverAddress;

            if (dicPropertyObj.ContainsKey(propertyName))
            {
                dataSetDataObject = dicPropertyObj[propertyName];
            }
            else
            {
                dataSetDataObject = CRemotingManager.GetObject("Priratec.Interface.IDataSetData,Priratec.Interface", serverAddress);
                dicPropertyObj[propertyName] = dataSetDataObject;
            }
            return dataSetDataObject as IDataSetData;
        }

        /// <summary>
        /// Same steps, keyed with IBooleanData_.
        /// </summary>
        public static IBooleanData GetBooleanDataObject(string serverAddress)
        {
            object booleanDataObject;

            String propertyName = "IBooleanData_" + serverAddress;

            if (dicPropertyObj.ContainsKey(propertyName))
            {
                booleanDataObject = dicPropertyObj[propertyName];
            }
            else
            {
                booleanDataObject = CRemotingManager.GetObject("Priratec.Interface.IBooleanData,Priratec.Interface", serverAddress);
                dicPropertyObj[propertyName] = booleanDataObject;
            }
            return booleanDataObject as IBooleanData;
        }

        /// <summary>
        /// Same steps, keyed with IArrayListData_; as with every getter, a null or wrongly typed
        /// result comes back as null.
        /// </summary>
        public static IArrayListData GetArrayListDataObject(string serverAddress)
        {
            object arrayListDataObject;

            String propertyName = "IArrayListData_" + serverAddress;

            if (dicPropertyObj.ContainsKey(propertyName))
            {
                arrayListDataObject = dicPropertyObj[propertyName];
            }
            else
            {
                arrayListDataObject = CRemotingManager.GetObject("Priratec.Interface.IArrayListData,Priratec.Interface", serverAddress);
                dicPropertyObj[propertyName] = arrayListDataObject;
            }
            return arrayListDataObject as IArrayListData;
        }
        #endregion
    }
}
