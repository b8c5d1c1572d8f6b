/*
 * Keeps one service object per interface and objectName for the whole process and hands it out
 * through a family of typed getters. Each getter builds a key from the interface name and
 * objectName and returns the cached entry if there is one. Otherwise it calls
 * CreateConfiguredObject, which reads ServiceAddress from XmlConfig and delegates to
 * CreateRemoteObject, and then stores the result. RemotingObjectList is shared by all getters; it
 * is guarded by the single TheLockOfRemotingData lock when MultipleThreads is true and used
 * without locking otherwise. Only GetReportData may use a separate ReportAddress setting.
 */
using System;
using Priratec.Common.CommonVar;
using Priratec.Interface;
using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Collections.Generic;
using Priratec.Global;

namespace RemotingAccess
{
    internal static partial class RemotingFactory
    {
        /// <summary>
        /// All getters share this one lock, and each creates its object while holding it. So while
        /// MultipleThreads is on, a slow creation for one interface blocks lookups for every other
        /// interface.
        /// </summary>
        private static object TheLockOfRemotingData = new object();

        /// <summary>
        /// 是否允许远程对象中方法的多线程调用[目前只支持RemotingData远程对象中方法调用是否启用多线程]
        /// </summary>
        internal static bool MultipleThreads { get; set; }

        /// <summary>
        /// 远程对象缓存
        /// </summary>
        private static Dictionary<string, object> RemotingObjectList = new Dictionary<string, object>();

        /// <summary>
        /// 程序集缓存
        /// </summary>
        private static Hashtable assemblies = new Hashtable();

        /// <summary>
        /// 查找本公司指定模块参数. 根据XmlConfig中的ServiceType, ServerAddress及参数serverTypeName，objectName进行远程访问
        /// </summary>
        /// <param name="serverTypeName">服务器端对象类型</param>
        /// <param name="objectName">对象名称</param>
        /// <returns>创建的远程对象</returns>
        internal static object CreateConfiguredObject(string serverTypeName, string objectName)
        {
            // When the settings are absent or empty, or lack ServiceAddress, this returns null
            // without calling CreateRemoteObject, and the getters then cache that null.
            if (XmlConfig.AppSettings != null && XmlConfig.AppSettings.Count > 0)
            {
                if (XmlConfig.AppSettings.ContainKey("ServiceAddress"))
                {
                    // serverTypeName is the interface name plus its assembly, as passed by each
                    // getter, for example "Priratec.Interface.IBizData,Priratec.Interface".
                    // CreateRemoteObject uses it as the proxy type and uses objectName for the URL
                    // or the local type.
                    return CreateRemoteObject(serverTypeName, XmlConfig.AppSettings["ServiceAddress"], objectName);
                }
            }

            return null;
        }

        /// <summary>
        /// 处理IRemotingData对象
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <returns>创建的远程对象</returns>
        internal static IRemotingData GetRemotingData(string objectName)
        {
            // Keys are prefixed with the interface name, so one objectName can hold a separate
            // entry per interface. For objectName "X" this getter uses "IRemotingData_X", while
            // GetBizData uses "IBizData_X".
            var dicKey = "IRemotingData_" + objectName;

            IRemotingData resRemoteDataObject;

            // The flag is read again on every call, so changing it through MultipleThreadsHelper
            // affects only lookups that start afterwards.
            if (MultipleThreads)
            {
                // Holding the lock across both the lookup and the creation makes check-and-create
                // one step, so concurrent first calls for the same key produce only one object.
                lock (TheLockOfRemotingData)
                {
                    if (RemotingObjectList.ContainsKey(dicKey))
                    {
                        // as yields null instead of throwing when the cached object does not
                        // implement IRemotingData.
                        resRemoteDataObject = RemotingObjectList[dicKey] as IRemotingData;
                    }
                    else
                    {
                        // The interface name is passed as the type to proxy, while objectName
                        // picks the server endpoint or local type in CreateRemoteObject.
                        resRemoteDataObject = CreateConfiguredObject("Priratec.Interface.IRemotingData,Priratec.Interface", objectName) as IRemotingData;
                        // The indexer assignment adds or overwrites and stores null as well. So
                        // after a creation that yields null, later calls with this key return null
                        // from the cache without trying again.
                        RemotingObjectList[dicKey] = resRemoteDataObject;
                    }
                }
            }
            else //如果不是多线程，则不进入多线程锁模式
            {
                // This branch takes no lock, so it relies on the factory not being used from
                // several threads while MultipleThreads is false.
                if (RemotingObjectList.ContainsKey(dicKey))
                {
                    resRemoteDataObject = RemotingObjectList[dicKey] as IRemotingData;
                }
                else
                {
                    resRemoteDataObject = CreateConfiguredObject("Priratec.Interface.IRemotingData,Priratec.Interface", objectName) as IRemotingData;
                    RemotingObjectList[dicKey] = resRemoteDataObject;
                }
            }

            // Callers receive null whenever creation produced nothing usable and must check before
            // calling through it.
            return resRemoteDataObject;
        }


        /// <summary>
        /// 处理ICustomData对象
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <remarks>该ICustomData接口已过期，请使用IBooleanData,IIntegerData,IStringData,IDataSetData,IDecimalData,IHashtableData 或 IArrayListData接口或它们对应的方法来代换。</remarks>
        /// <returns>创建的远程对象</returns>
        [Obsolete("该ICustomData接口已过期，请使用IBooleanData,IIntegerData,IStringData,IDataSetData,IDecimalData,IHashtableData 或 IArrayListData接口或它们对应的方法来代换。")]
        internal static ICustomData GetCustomData(string objectName)
        {
            // The "ICustomData_" prefix keeps these entries apart from those of the typed
            // interfaces, even for the same objectName.
            var dicKey = "ICustomData_" + objectName;

            ICustomData resCustomDataObject;

            if (MultipleThreads)
            {
                lock (TheLockOfRemotingData)
                {
                    if (RemotingObjectList.ContainsKey(dicKey))
                    {
                        resCustomDataObject = RemotingObjectList[dicKey] as ICustomData;
                    }
                    else
                    {
                        // A created object that does not implement ICustomData becomes null
                        // through as, and that null is what gets cached.
                        resCustomDataObject = CreateConfiguredObject("Priratec.Interface.ICustomData,Priratec.Interface", objectName) as ICustomData;
                        RemotingObjectList[dicKey] = resCustomDataObject;
                    }
                }
            }
            else //如果不是多线程，则不进入多线程锁模式
            {
                // This unlocked lookup follows the same rules as the locked one above, only
                // without synchronisation.
                if (RemotingObjectList.ContainsKey(dicKey))
                {
                    resCustomDataObject = RemotingObjectList[dicKey] as ICustomData;
                }
                else
                {
                    resCustomDataObject = CreateConfiguredObject("Priratec.Interface.ICustomData,Priratec.Interface", objectName) as ICustomData;
                    RemotingObjectList[dicKey] = resCustomDataObject;
                }
            }

            // CCustomDataManager dereferences this result directly, so a null here shows up there
            // as NullReferenceException.
            return resCustomDataObject;
        }

        /// <summary>
        /// 处理IBizData对象
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <returns>创建的远程对象</returns>
        internal static IBizData GetBizData(string objectName)
        {
            // Every CBizDataManager method goes through this getter. For objectName "Sales" the
            // key is "IBizData_Sales".
            var dicKey = "IBizData_" + objectName;

            IBizData resBizDataObject;

            if (MultipleThreads)
            {
                // While the lock is held, other threads calling any getter wait, including while
                // CreateRemoteObject loads an assembly from disk.
                lock (TheLockOfRemotingData)
                {
                    if (RemotingObjectList.ContainsKey(dicKey))
                    {
                        resBizDataObject = RemotingObjectList[dicKey] as IBizData;
                    }
                    else
                    {
                        // If the settings lack ServiceAddress, CreateConfiguredObject returns null
                        // and this entry is cached as null.
                        resBizDataObject = CreateConfiguredObject("Priratec.Interface.IBizData,Priratec.Interface", objectName) as IBizData;
                        RemotingObjectList[dicKey] = resBizDataObject;
                    }
                }
            }
            else //如果不是多线程，则不进入多线程锁模式
            {
                // Without the lock, two threads can both miss the key and each create an object.
                // The later assignment then replaces the earlier entry.
                if (RemotingObjectList.ContainsKey(dicKey))
                {
                    resBizDataObject = RemotingObjectList[dicKey] as IBizData;
                }
                else
                {
                    resBizDataObject = CreateConfiguredObject("Priratec.Interface.IBizData,Priratec.Interface", objectName) as IBizData;
                    RemotingObjectList[dicKey] = resBizDataObject;
                }
            }

            return resBizDataObject;
        }

        /// <summary>
        /// 处理IFindData对象
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <returns>创建的远程对象</returns>
        internal static IFindData GetFindData(string objectName)
        {
            // Used for paged find queries. The key is "IFindData_" plus objectName.
            var dicKey = "IFindData_" + objectName;
            IFindData resFindDataObject;

            if (MultipleThreads)
            {
                lock (TheLockOfRemotingData)
                {
                    if (RemotingObjectList.ContainsKey(dicKey))
                    {
                        resFindDataObject = RemotingObjectList[dicKey] as IFindData;
                    }
                    else
                    {
                        // Creation and storing happen together inside the lock, so a second thread
                        // that arrives while this runs finds the entry afterwards instead of
                        // creating again.
                        resFindDataObject = CreateConfiguredObject("Priratec.Interface.IFindData,Priratec.Interface", objectName) as IFindData;
                        RemotingObjectList[dicKey] = resFindDataObject;
                    }
                }
            }
            else //如果不是多线程，则不进入多线程锁模式
            {
                if (RemotingObjectList.ContainsKey(dicKey))
                {
                    resFindDataObject = RemotingObjectList[dicKey] as IFindData;
                }
                else
                {
                    resFindDataObject = CreateConfiguredObject("Priratec.Interface.IFindData,Priratec.Interface", objectName) as IFindData;
                    // A cached null here is returned on every later call with the same objectName.
                    RemotingObjectList[dicKey] = resFindDataObject;
                }
            }

            return resFindDataObject;
        }

        /// <summary>
        /// 处理IQueryData对象
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <returns>创建的远程对象</returns>
        internal static IQueryData GetQueryData(string objectName)
        {
            // An entry under "IQueryData_" plus objectName is independent of, for example,
            // "IFindData_" plus the same objectName, so each interface gets its own object.
            var dicKey = "IQueryData_" + objectName;

            IQueryData resQueryDataObject;

            if (MultipleThreads)
            {
                lock (TheLockOfRemotingData)
                {
                    if (RemotingObjectList.ContainsKey(dicKey))
                    {
                        resQueryDataObject = RemotingObjectList[dicKey] as IQueryData;
                    }
                    else
                    {
                        // The result depends on ServiceType: a proxy for remoting or webservice,
                        // or a local instance of the type named by objectName otherwise.
                        resQueryDataObject = CreateConfiguredObject("Priratec.Interface.IQueryData,Priratec.Interface", objectName) as IQueryData;
                        RemotingObjectList[dicKey] = resQueryDataObject;
                    }
                }
            }
            else //如果不是多线程，则不进入多线程锁模式
            {
                if (RemotingObjectList.ContainsKey(dicKey))
                {
                    resQueryDataObject = RemotingObjectList[dicKey] as IQueryData;
                }
                else
                {
                    // If objectName ends in "LocalServer", CreateRemoteObject creates a local
                    // instance even when ServiceType names a remote service.
                    resQueryDataObject = CreateConfiguredObject("Priratec.Interface.IQueryData,Priratec.Interface", objectName) as IQueryData;
                    RemotingObjectList[dicKey] = resQueryDataObject;
                }
            }

            return resQueryDataObject;
        }

        /// <summary>
        /// 处理IInitData对象
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <returns>创建的远程对象</returns>
        internal static IInitData GetInitData(string objectName)
        {
            // CInitDataManager.GetData reaches this getter. The key is "IInitData_" plus
            // objectName.
            var dicKey = "IInitData_" + objectName;

            IInitData resInitDataObject;

            if (MultipleThreads)
            {
                lock (TheLockOfRemotingData)
                {
                    if (RemotingObjectList.ContainsKey(dicKey))
                    {
                        resInitDataObject = RemotingObjectList[dicKey] as IInitData;
                    }
                    else
                    {
                        // Proxy credentials, when all three credential settings exist, are
                        // attached during this creation and travel with the cached object.
                        resInitDataObject = CreateConfiguredObject("Priratec.Interface.IInitData,Priratec.Interface", objectName) as IInitData;
                        RemotingObjectList[dicKey] = resInitDataObject;
                    }
                }
            }
            else //如果不是多线程，则不进入多线程锁模式
            {
                if (RemotingObjectList.ContainsKey(dicKey))
                {
                    resInitDataObject = RemotingObjectList[dicKey] as IInitData;
                }
                else
                {
                    // On the unlocked path a creation failure throws straight to the caller and
                    // nothing is stored, unlike a null result, which is cached.
                    resInitDataObject = CreateConfiguredObject("Priratec.Interface.IInitData,Priratec.Interface", objectName) as IInitData;
                    RemotingObjectList[dicKey] = resInitDataObject;
                }
            }

            return resInitDataObject;
        }

        /// <summary>
        /// 处理IPropertyData对象
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <returns>创建的远程对象</returns>
        internal static IPropertyData GetPropertyData(string objectName)
        {
            // The key is "IPropertyData_" plus objectName, and the object is created only on the
            // first request for that key.
            var dicKey = "IPropertyData_" + objectName;

            IPropertyData resPropertyDataObject;

            if (MultipleThreads)
            {
                lock (TheLockOfRemotingData)
                {
                    if (RemotingObjectList.ContainsKey(dicKey))
                    {
                        resPropertyDataObject = RemotingObjectList[dicKey] as IPropertyData;
                    }
                    else
                    {
                        // The type string passed is the IPropertyData interface in the
                        // Priratec.Interface assembly. CreateRemoteObject may rewrite the assembly
                        // part to the loaded assembly's full name.
                        resPropertyDataObject = CreateConfiguredObject("Priratec.Interface.IPropertyData,Priratec.Interface", objectName) as IPropertyData;
                        RemotingObjectList[dicKey] = resPropertyDataObject;
                    }
                }
            }
            else //如果不是多线程，则不进入多线程锁模式
            {
                if (RemotingObjectList.ContainsKey(dicKey))
                {
                    resPropertyDataObject = RemotingObjectList[dicKey] as IPropertyData;
                }
                else
                {
                    resPropertyDataObject = CreateConfiguredObject("Priratec.Interface.IPropertyData,Priratec.Interface", objectName) as IPropertyData;
                    RemotingObjectList[dicKey] = resPropertyDataObject;
                }
            }

            // The same instance is returned to every caller asking for this objectName, so any
            // state it holds is shared across them.
            return resPropertyDataObject;
        }

        /// <summary>
        /// 处理IDBData对象
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <returns>创建的远程对象</returns>
        internal static IDBData GetDBData(string objectName)
        {
            // CDBDataManager's Load and Save both arrive here. The key is "IDBData_" plus
            // objectName.
            var dicKey = "IDBData_" + objectName;

            IDBData resDBDataObject;

            if (MultipleThreads)
            {
                lock (TheLockOfRemotingData)
                {
                    if (RemotingObjectList.ContainsKey(dicKey))
                    {
                        resDBDataObject = RemotingObjectList[dicKey] as IDBData;
                    }
                    else
                    {
                        // When ServiceType is "localhost", this creates an instance of the type
                        // named by objectName inside this process instead of a proxy.
                        resDBDataObject = CreateConfiguredObject("Priratec.Interface.IDBData,Priratec.Interface", objectName) as IDBData;
                        RemotingObjectList[dicKey] = resDBDataObject;
                    }
                }
            }
            else //如果不是多线程，则不进入多线程锁模式
            {
                if (RemotingObjectList.ContainsKey(dicKey))
                {
                    resDBDataObject = RemotingObjectList[dicKey] as IDBData;
                }
                else
                {
                    // The unlocked path is identical in result to the locked one; only
                    // synchronisation differs.
                    resDBDataObject = CreateConfiguredObject("Priratec.Interface.IDBData,Priratec.Interface", objectName) as IDBData;
                    RemotingObjectList[dicKey] = resDBDataObject;
                }
            }

            return resDBDataObject;
        }

        /// <summary>
        /// 处理IHBData对象
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <returns>创建的远程对象</returns>
        internal static IHBData GetHBData(string objectName)
        {
            // CHBDataManager uses this getter. The key is "IHBData_" plus objectName.
            var dicKey = "IHBData_" + objectName;

            IHBData resHBDataObject;

            if (MultipleThreads)
            {
                lock (TheLockOfRemotingData)
                {
                    if (RemotingObjectList.ContainsKey(dicKey))
                    {
                        resHBDataObject = RemotingObjectList[dicKey] as IHBData;
                    }
                    else
                    {
                        // A created object that does not implement IHBData is stored as null
                        // through as, rather than raising an error here.
                        resHBDataObject = CreateConfiguredObject("Priratec.Interface.IHBData,Priratec.Interface", objectName) as IHBData;
                        RemotingObjectList[dicKey] = resHBDataObject;
                    }
                }
            }
            else //如果不是多线程，则不进入多线程锁模式
            {
                if (RemotingObjectList.ContainsKey(dicKey))
                {
                    resHBDataObject = RemotingObjectList[dicKey] as IHBData;
                }
                else
                {
                    resHBDataObject = CreateConfiguredObject("Priratec.Interface.IHBData,Priratec.Interface", objectName) as IHBData;
                    RemotingObjectList[dicKey] = resHBDataObject;
                }
            }

            return resHBDataObject;
        }

        /// <summary>
        /// 处理IReportData对象
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <returns>创建的远程对象</returns>
        internal static IReportData GetReportData(string objectName)
        {
            // The report getter is the only one that can bypass the ServiceAddress setting. The
            // key is still "IReportData_" plus objectName.
            var dicKey = "IReportData_" + objectName;

            IReportData resReportDataObject;

            if (MultipleThreads)
            {
                lock (TheLockOfRemotingData)
                {
                    if (RemotingObjectList.ContainsKey(dicKey))
                    {
                        resReportDataObject = RemotingObjectList[dicKey] as IReportData;
                    }
                    else
                    {
                        // An empty ReportAddress sends creation through ServiceAddress like every
                        // other getter, while a non-empty value is used as the server address for
                        // report objects only.
                        if (XmlConfig.AppSettings["ReportAddress"].Length == 0)
                        {
                            // This uses a direct cast instead of as: a non-null object that does
                            // not implement IReportData throws InvalidCastException here, while
                            // null passes through.
                            resReportDataObject = (IReportData)CreateConfiguredObject("Priratec.Interface.IReportData,Priratec.Interface", objectName);
                        }
                        else
                        {
                            // ReportAddress goes straight to CreateRemoteObject, skipping
                            // CreateConfiguredObject and its ServiceAddress check.
                            resReportDataObject = (IReportData)CreateRemoteObject("Priratec.Interface.IReportData,Priratec.Interface", XmlConfig.AppSettings["ReportAddress"], objectName);
                        }

                        // The entry is cached under the same key whichever address was used, so a
                        // later change to ReportAddress does not affect an object that is already
                        // cached.
                        RemotingObjectList[dicKey] = resReportDataObject;
                    }
                }
            }
            else //如果不是多线程，则不进入多线程锁模式
            {
                if (RemotingObjectList.ContainsKey(dicKey))
                {
                    resReportDataObject = RemotingObjectList[dicKey] as IReportData;
                }
                else
                {
                    // This is the same address choice as in the locked branch. Both branches read
                    // ReportAddress each time a new entry has to be created.
                    if (XmlConfig.AppSettings["ReportAddress"].Length == 0)
                    {
                        resReportDataObject = (IReportData)CreateConfiguredObject("Priratec.Interface.IReportData,Priratec.Interface", objectName);
                    }
                    else
                    {
                        resReportDataObject = (IReportData)CreateRemoteObject("Priratec.Interface.IReportData,Priratec.Interface", XmlConfig.AppSettings["ReportAddress"], objectName);
                    }

                    RemotingObjectList[dicKey] = resReportDataObject;
                }
            }

            return resReportDataObject;
        }

        /// <summary>
        /// 处理IAuthData对象
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <returns>创建的远程对象</returns>
        internal static IAuthData GetAuthData(string objectName)
        {
            // The key is "IAuthData_" plus objectName, giving one object per name for the process.
            var dicKey = "IAuthData_" + objectName;

            IAuthData resAuthDataObject;

            if (MultipleThreads)
            {
                lock (TheLockOfRemotingData)
                {
                    if (RemotingObjectList.ContainsKey(dicKey))
                    {
                        resAuthDataObject = RemotingObjectList[dicKey] as IAuthData;
                    }
                    else
                    {
                        // A null from CreateConfiguredObject is stored here like any other result,
                        // so later calls skip creation and return null.
                        resAuthDataObject = CreateConfiguredObject("Priratec.Interface.IAuthData,Priratec.Interface", objectName) as IAuthData;
                        RemotingObjectList[dicKey] = resAuthDataObject;
                    }
                }
            }
            else //如果不是多线程，则不进入多线程锁模式
            {
                if (RemotingObjectList.ContainsKey(dicKey))
                {
                    resAuthDataObject = RemotingObjectList[dicKey] as IAuthData;
                }
                else
                {
                    resAuthDataObject = CreateConfiguredObject("Priratec.Interface.IAuthData,Priratec.Interface", objectName) as IAuthData;
                    RemotingObjectList[dicKey] = resAuthDataObject;
                }
            }

            return resAuthDataObject;
        }

        /// <summary>
        /// 处理IPrintData对象
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <returns>创建的远程对象</returns>
        internal static IPrintData GetPrintData(string objectName)
        {
            // The key is "IPrintData_" plus objectName.
            var dicKey = "IPrintData_" + objectName;

            IPrintData resPrintDataObject;

            if (MultipleThreads)
            {
                lock (TheLockOfRemotingData)
                {
                    if (RemotingObjectList.ContainsKey(dicKey))
                    {
                        resPrintDataObject = RemotingObjectList[dicKey] as IPrintData;
                    }
                    else
                    {
                        // The object is built with the IPrintData interface as its type and cached
                        // for reuse by all later print-data callers with this name.
                        resPrintDataObject = CreateConfiguredObject("Priratec.Interface.IPrintData,Priratec.Interface", objectName) as IPrintData;
                        RemotingObjectList[dicKey] = resPrintDataObject;
                    }
                }
            }
            else //如果不是多线程，则不进入多线程锁模式
            {
                if (RemotingObjectList.ContainsKey(dicKey))
                {
                    resPrintDataObject = RemotingObjectList[dicKey] as IPrintData;
                }
                else
                {
                    resPrintDataObject = CreateConfiguredObject("Priratec.Interface.IPrintData,Priratec.Interface", objectName) as IPrintData;
                    RemotingObjectList[dicKey] = resPrintDataObject;
                }
            }
            return resPrintDataObject;
        }

        /// <summary>
        /// 处理IStringData对象
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <returns>创建的远程对象</returns>
        internal static IStringData GetStringData(string objectName)
        {
            // The key is "IStringData_" plus objectName. This is one of the typed interfaces that
            // CCustomDataManager's obsolete notice points to.
            var dicKey = "IStringData_" + objectName;

            IStringData resStringDataObject;

            if (MultipleThreads)
            {
                lock (TheLockOfRemotingData)
                {
                    if (RemotingObjectList.ContainsKey(dicKey))
                    {
                        resStringDataObject = RemotingObjectList[dicKey] as IStringData;
                    }
                    else
                    {
                        // When MultipleThreads is on, lookup and creation are atomic under the
                        // shared lock, as in every getter here.
                        resStringDataObject = CreateConfiguredObject("Priratec.Interface.IStringData,Priratec.Interface", objectName) as IStringData;
                        RemotingObjectList[dicKey] = resStringDataObject;
                    }
                }
            }
            else //如果不是多线程，则不进入多线程锁模式
            {
                if (RemotingObjectList.ContainsKey(dicKey))
                {
                    resStringDataObject = RemotingObjectList[dicKey] as IStringData;
                }
                else
                {
                    resStringDataObject = CreateConfiguredObject("Priratec.Interface.IStringData,Priratec.Interface", objectName) as IStringData;
                    RemotingObjectList[dicKey] = resStringDataObject;
                }
            }

            return resStringDataObject;
        }

        /// <summary>
        /// 处理IObjectData对象
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <returns>创建的远程对象</returns>
        internal static IObjectData GetObjectData(string objectName)
        {
            // The key is "IObjectData_" plus objectName.
            var dicKey = "IObjectData_" + objectName;

            IObjectData resObjectDataObject;

            if (MultipleThreads)
            {
                lock (TheLockOfRemotingData)
                {
                    if (RemotingObjectList.ContainsKey(dicKey))
                    {
                        resObjectDataObject = RemotingObjectList[dicKey] as IObjectData;
                    }
                    else
                    {
                        // The result is whatever CreateRemoteObject returns: a proxy, a local
                        // instance, or null.
                        resObjectDataObject = CreateConfiguredObject("Priratec.Interface.IObjectData,Priratec.Interface", objectName) as IObjectData;
                        RemotingObjectList[dicKey] = resObjectDataObject;
                    }
                }
            }
            else //如果不是多线程，则不进入多线程锁模式
            {
                if (RemotingObjectList.ContainsKey(dicKey))
                {
                    resObjectDataObject = RemotingObjectList[dicKey] as IObjectData;
                }
                else
                {
                    resObjectDataObject = CreateConfiguredObject("Priratec.Interface.IObjectData,Priratec.Interface", objectName) as IObjectData;
                    RemotingObjectList[dicKey] = resObjectDataObject;
                }
            }
            return resObjectDataObject;
        }

        /// <summary>
        /// 处理IIntegerData对象
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <returns>创建的远程对象</returns>
        internal static IIntegerData GetIntegerData(string objectName)
        {
            // CIntegerDataManager uses this getter. The key is "IIntegerData_" plus objectName.
            var dicKey = "IIntegerData_" + objectName;

            IIntegerData resIntegerDataObject;

            if (MultipleThreads)
            {
                lock (TheLockOfRemotingData)
                {
                    if (RemotingObjectList.ContainsKey(dicKey))
                    {
                        resIntegerDataObject = RemotingObjectList[dicKey] as IIntegerData;
                    }
                    else
                    {
                        // Both GetInteger and UpdateInteger callers share the object stored here.
                        resIntegerDataObject = CreateConfiguredObject("Priratec.Interface.IIntegerData,Priratec.Interface", objectName) as IIntegerData;
                        RemotingObjectList[dicKey] = resIntegerDataObject;
                    }
                }
            }
            else //如果不是多线程，则不进入多线程锁模式
            {
                if (RemotingObjectList.ContainsKey(dicKey))
                {
                    resIntegerDataObject = RemotingObjectList[dicKey] as IIntegerData;
                }
                else
                {
                    resIntegerDataObject = CreateConfiguredObject("Priratec.Interface.IIntegerData,Priratec.Interface", objectName) as IIntegerData;
                    RemotingObjectList[dicKey] = resIntegerDataObject;
                }
            }

            return resIntegerDataObject;
        }

        /// <summary>
        /// 处理IDictionaryData对象
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <returns>创建的远程对象</returns>
        internal static IDictionaryData GetDictionaryData(string objectName)
        {
            // The key uses the prefix "IDictionaryData_", which matches the interface name rather
            // than the local variable's name.
            var dicKey = "IDictionaryData_" + objectName;

            IDictionaryData resHashtableDataObject;

            if (MultipleThreads)
            {
                lock (TheLockOfRemotingData)
                {
                    if (RemotingObjectList.ContainsKey(dicKey))
                    {
                        resHashtableDataObject = RemotingObjectList[dicKey] as IDictionaryData;
                    }
                    else
                    {
                        // A created object that does not implement IDictionaryData becomes null
                        // through as and is cached that way.
                        resHashtableDataObject = CreateConfiguredObject("Priratec.Interface.IDictionaryData,Priratec.Interface", objectName) as IDictionaryData;
                        RemotingObjectList[dicKey] = resHashtableDataObject;
                    }
                }
            }
            else //如果不是多线程，则不进入多线程锁模式
            {
                if (RemotingObjectList.ContainsKey(dicKey))
                {
                    resHashtableDataObject = RemotingObjectList[dicKey] as IDictionaryData;
                }
                else
                {
                    resHashtableDataObject = CreateConfiguredObject("Priratec.Interface.IDictionaryData,Priratec.Interface", objectName) as IDictionaryData;
                    RemotingObjectList[dicKey] = resHashtableDataObject;
                }
            }

            return resHashtableDataObject;
        }

        /// <summary>
        /// 处理IDecimalData对象
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <returns>创建的远程对象</returns>
        internal static IDecimalData GetDecimalData(string objectName)
        {
            // The key is "IDecimalData_" plus objectName.
            var dicKey = "IDecimalData_" + objectName;

            IDecimalData resDecimalDataObject;

            if (MultipleThreads)
            {
                lock (TheLockOfRemotingData)
                {
                    if (RemotingObjectList.ContainsKey(dicKey))
                    {
                        resDecimalDataObject = RemotingObjectList[dicKey] as IDecimalData;
                    }
                    else
                    {
                        // Creation happens only on a cache miss. Later calls, locked or not, read
                        // the same stored reference.
                        resDecimalDataObject = CreateConfiguredObject("Priratec.Interface.IDecimalData,Priratec.Interface", objectName) as IDecimalData;
                        RemotingObjectList[dicKey] = resDecimalDataObject;
                    }
                }
            }
            else //如果不是多线程，则不进入多线程锁模式
            {
                if (RemotingObjectList.ContainsKey(dicKey))
                {
                    resDecimalDataObject = RemotingObjectList[dicKey] as IDecimalData;
                }
                else
                {
                    resDecimalDataObject = CreateConfiguredObject("Priratec.Interface.IDecimalData,Priratec.Interface", objectName) as IDecimalData;
                    RemotingObjectList[dicKey] = resDecimalDataObject;
                }
            }

            return resDecimalDataObject;
        }

        /// <summary>
        /// 处理IDataSetData对象
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <returns>创建的远程对象</returns>
        internal static IDataSetData GetDataSetData(string objectName)
        {
            // The key is "IDataSetData_" plus objectName.
            var dicKey = "IDataSetData_" + objectName;

            IDataSetData resDataSetDataObject;

            if (MultipleThreads)
            {
                lock (TheLockOfRemotingData)
                {
                    if (RemotingObjectList.ContainsKey(dicKey))
                    {
                        resDataSetDataObject = RemotingObjectList[dicKey] as IDataSetData;
                    }
                    else
                    {
                        // The stored value may be null if ServiceAddress or ServiceType is missing
                        // from the settings.
                        resDataSetDataObject = CreateConfiguredObject("Priratec.Interface.IDataSetData,Priratec.Interface", objectName) as IDataSetData;
                        RemotingObjectList[dicKey] = resDataSetDataObject;
                    }
                }
            }
            else //如果不是多线程，则不进入多线程锁模式
            {
                if (RemotingObjectList.ContainsKey(dicKey))
                {
                    resDataSetDataObject = RemotingObjectList[dicKey] as IDataSetData;
                }
                else
                {
                    resDataSetDataObject = CreateConfiguredObject("Priratec.Interface.IDataSetData,Priratec.Interface", objectName) as IDataSetData;
                    RemotingObjectList[dicKey] = resDataSetDataObject;
                }
            }

            return resDataSetDataObject;
        }

        /// <summary>
        /// 处理IBooleanData对象
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <returns>创建的远程对象</returns>
        internal static IBooleanData GetBooleanData(string objectName)
        {
            // The key is "IBooleanData_" plus objectName.
            var dicKey = "IBooleanData_" + objectName;

            IBooleanData resBooleanDataObject;

            if (MultipleThreads)
            {
                lock (TheLockOfRemotingData)
                {
                    if (RemotingObjectList.ContainsKey(dicKey))
                    {
                        resBooleanDataObject = RemotingObjectList[dicKey] as IBooleanData;
                    }
                    else
                    {
                        // Inside the lock, a second thread asking for the same key waits and then
                        // finds this entry instead of creating its own.
                        resBooleanDataObject = CreateConfiguredObject("Priratec.Interface.IBooleanData,Priratec.Interface", objectName) as IBooleanData;
                        RemotingObjectList[dicKey] = resBooleanDataObject;
                    }
                }
            }
            else //如果不是多线程，则不进入多线程锁模式
            {
                if (RemotingObjectList.ContainsKey(dicKey))
                {
                    resBooleanDataObject = RemotingObjectList[dicKey] as IBooleanData;
                }
                else
                {
                    resBooleanDataObject = CreateConfiguredObject("Priratec.Interface.IBooleanData,Priratec.Interface", objectName) as IBooleanData;
                    RemotingObjectList[dicKey] = resBooleanDataObject;
                }
            }

            return resBooleanDataObject;
        }

        /// <summary>
        /// 处理IArrayListData对象
        /// </summary>
        /// <param name="objectName">对象名称</param>
        /// <returns>创建的远程对象</returns>
        internal static IArrayListData GetArrayListData(string objectName)
        {
            // The key is "IArrayListData_" plus objectName.
            var dicKey = "IArrayListData_" + objectName;

            IArrayListData resArrayListDataObject;

            if (MultipleThreads)
            {
                lock (TheLockOfRemotingData)
                {
                    if (RemotingObjectList.ContainsKey(dicKey))
                    {
                        resArrayListDataObject = RemotingObjectList[dicKey] as IArrayListData;
                    }
                    else
                    {
                        // As in every getter, the interface type string and objectName go
                        // unchanged to CreateConfiguredObject, which adds the ServiceAddress
                        // setting.
                        resArrayListDataObject = CreateConfiguredObject("Priratec.Interface.IArrayListData,Priratec.Interface", objectName) as IArrayListData;
                        RemotingObjectList[dicKey] = resArrayListDataObject;
                    }
                }
            }
            else //如果不是多线程，则不进入多线程锁模式
            {
                if (RemotingObjectList.ContainsKey(dicKey))
                {
                    resArrayListDataObject = RemotingObjectList[dicKey] as IArrayListData;
                }
                else
                {
                    // On the unlocked path a concurrent caller may create a second object.
                    // Whichever assignment runs last stays in the cache.
                    resArrayListDataObject = CreateConfiguredObject("Priratec.Interface.IArrayListData,Priratec.Interface", objectName) as IArrayListData;
                    RemotingObjectList[dicKey] = resArrayListDataObject;
                }
            }

            return resArrayListDataObject;
        }
    }
}
