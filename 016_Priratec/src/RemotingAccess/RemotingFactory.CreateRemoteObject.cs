/*
 * Builds the service object that every factory getter caches. It loads and caches the assembly
 * named after the comma in serverTypeName. Then, depending on the ServiceType setting, it either
 * asks Activator.GetObject for a proxy at serverAddress plus objectName, or creates a local
 * instance of the type named by objectName. For remoting and webservice proxies it copies
 * credentials from the settings into the channel sink properties. The result is null when
 * AppSettings is missing, is empty or has no ServiceType.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Remoting;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using Priratec.Common.CommonVar;
using Priratec.Interface;
using Priratec.Global;

namespace RemotingAccess
{
    internal static partial class RemotingFactory
    {
        //UserControl中查询数据相关

        /// <summary>
        /// 动态处理UI资料集对象，共被查询相关控件调用
        /// </summary>
        /// <param name="serverTypeName">类型名称</param>
        /// <param name="serverAddress">服务器地址</param>
        /// <param name="objectName">对象URL名称</param>
        /// <returns>创建的远程对象</returns>
        /// <example>
        /// <code>
        /// object xx = RemotingFactory.CreateRemoteObject("Busines.Remoting.CRemotingBizData,Busines.Remoting", "http://localhost:1234/", "Priratec.Interface.IRemotingData");
        /// </code>
        /// </example>
        internal static object CreateRemoteObject(string serverTypeName, string serverAddress, string objectName)
        {
            System.Diagnostics.Trace.WriteLine("CRemotingManager.DoSQLString.Before.GetObject.ServerAddress=" + serverAddress);
            object remoteObject = null;
            // serverTypeName is expected as "type,assembly". For example, "A.B.C,A.B" splits into
            // type "A.B.C" and assembly "A.B". Without a comma, splits[1] throws inside the try
            // below and the exception is swallowed.
            string[] splits = serverTypeName.Split(',');

            Assembly asm;
            string serviceType;
            IDictionary sinkProperties;

            asm = null;
            try
            {
                System.Diagnostics.Trace.WriteLine("CRemotingManager.DoSQLString.Before.GetObject.LoadFrom.objectName=" + objectName);

                // Hashtable returns null for a missing key, so each assembly is loaded from the
                // install folder only once and later calls are served from the cache. When
                // MultipleThreads is set, this runs under the calling getter's lock.
                if (assemblies[splits[1]] == null)
                {
                    asm = Assembly.LoadFrom(LoginUserHelper.InstallFolder + splits[1] + ".dll");
                    assemblies.Add(splits[1], asm);
                }
                else
                {
                    asm = (Assembly)assemblies[splits[1]];
                }
            }
            catch
            {
                // Any load failure, including a missing file, leaves asm null, and serverTypeName
                // is then used as it was passed in.
                ;
            }

            if (XmlConfig.AppSettings != null && XmlConfig.AppSettings.Count > 0 && XmlConfig.AppSettings.ContainKey("ServiceType"))
            {
                if (asm != null)
                {
                    // The short assembly name is replaced by the loaded assembly's full display
                    // name. For example, "A.B.C,A.B" becomes "A.B.C," followed by that full name.
                    serverTypeName = splits[0] + "," + asm.FullName;
                }

                serviceType = XmlConfig.AppSettings["ServiceType"];

                // Names ending in "LocalServer" always take the local creation path, whatever
                // ServiceType says.
                if (objectName.EndsWith("LocalServer"))
                {
                    serviceType = "localhost";
                }

                switch (serviceType)
                {
                    // This case leaves remoteObject null, which sends it to the CreateInstance
                    // branch below. Any ServiceType value not listed here does the same.
                    case "localhost"://本机

                        break;
                    case "remoting"://Remoting服务
                    case "webservice"://WebServices服务

                        // The URL is serverAddress and objectName joined with no separator added.
                        // Activator.GetObject only builds a proxy, so a server that cannot be
                        // reached shows up on the first method call, not here.
                        remoteObject = Activator.GetObject(Type.GetType(serverTypeName), serverAddress + objectName);

                        break;
                }

                // objectName must be a type name that Type.GetType can resolve. If it cannot,
                // Type.GetType returns null and CreateInstance throws ArgumentNullException.
                if (remoteObject == null)
                {
                    //是本机[LocalPC]调用Priratec.Business
                    remoteObject = Activator.CreateInstance(Type.GetType(objectName));
                }
                else
                {
                    switch (serviceType)
                    {
                        case "remoting":
                        case "webservice":

                            // Credentials are applied only when all three settings exist. They are
                            // set on this proxy's channel sink, and the caller then caches the
                            // proxy with them.
                            if (XmlConfig.AppSettings.ContainKey("CreUserName") && XmlConfig.AppSettings.ContainKey("CrePassword") && XmlConfig.AppSettings.ContainKey("CreDomain"))
                            {
                                sinkProperties = ChannelServices.GetChannelSinkProperties(remoteObject);
                                sinkProperties["username"] = XmlConfig.AppSettings["CreUserName"];
                                sinkProperties["password"] = XmlConfig.AppSettings["CrePassword"];
                                sinkProperties["domain"] = XmlConfig.AppSettings["CreDomain"];
                            }

                            break;
                    }
                }
            }


            // When there is no ServiceType setting the whole creation block is skipped, so this
            // returns null.
            return remoteObject;
        }
    }
}
