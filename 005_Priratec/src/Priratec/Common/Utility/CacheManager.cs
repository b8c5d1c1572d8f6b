/*
 * Caches DataSets and other objects in the ASP.NET application cache, with a lifetime in minutes
 * for each key. The lifetime comes from the first child of XmlDoc's root whose name is a
 * case-insensitive prefix of the key, or from entries preloaded by SetLifeTime. It is then kept in
 * a shared synchronized table. A stored -1 means do not cache, 0 means cache with no expiration,
 * and a positive value sets an absolute expiration. Remove and Clear delete entries by key prefix.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Caching;
using System.Xml;

namespace Priratec.Common.Utility
{
	/// <summary>
	/// 快取管理
	/// </summary>
	public class CacheManager
	{
		/// <summary>
		/// 記錄快取存在時間的 HashTable
		/// </summary>
		private static Hashtable _htLifeTime = Hashtable.Synchronized(new Hashtable());
		/// <summary>
		/// Settings read by Insert and UseCache when a key has no stored lifetime; while null,
		/// Insert falls back to 24 hours and UseCache to true.
		/// </summary>
		public static XmlDocument XmlDoc = null; //快取的Xml的設定檔

		/// <summary>
		/// 建構元
		/// </summary>
		public CacheManager()
		{

		}

		/// <summary>
		/// 取得快取 DataSet 資料
		/// </summary>
		/// <param name="cacheKey">快取名稱</param>
		/// <returns>DataSet</returns>
		public static DataSet Get(string cacheKey)
		{
			// Returns null both when the key is absent or expired and when the cached value is not
			// a DataSet.
			return (HttpRuntime.Cache[cacheKey] as DataSet);
		}

		/// <summary>
		/// 取得快取的物件
		/// </summary>
		/// <param name="cacheKey">快取的key</param>
		/// <returns>物件</returns>
		public static object GetObject(string cacheKey)
		{
			return HttpRuntime.Cache[cacheKey];
		}

		/// <summary>
		/// 將 DataSet 插入快取中
		/// </summary>
		/// <param name="cacheKey">快取名稱</param>
		public static void Insert(string cacheKey, DataSet ds)
		{
			#region 取得快取時間
			int iminutes = 1440;	//設定初始快取時間為24小時
			// The lifetime is resolved only on the first insert of this exact key string; later
			// changes to XmlDoc do not affect a key already recorded.
			if (_htLifeTime[cacheKey] == null)
			{
                //解析xml，判斷是否要快取及時效為多久
                if (XmlDoc != null)
                {
                    for (int i = 0; i < XmlDoc.DocumentElement.ChildNodes.Count; i++)
                    {
                        XmlElement xe = XmlDoc.DocumentElement.ChildNodes[i] as XmlElement;
                        // The first matching element wins. Example: key "Order_List" upper-cases
                        // to "ORDER_LIST", which starts with an element named ORDER; with
                        // USE_CACHE="T" and LIFE_TIME="30" the entry expires 30 minutes after
                        // insertion.
                        if (xe != null && cacheKey.ToUpper().StartsWith(xe.Name.ToUpper()))
                        {
                            if (xe.GetAttribute("USE_CACHE") == "T")
                            {
                                string life = xe.GetAttribute("LIFE_TIME");
                                // An empty LIFE_TIME keeps the 1440-minute default, a non-numeric
                                // one makes Convert.ToInt32 throw, and zero or negative values
                                // become 0, meaning no expiration.
                                int itemp = life.Length == 0 ? iminutes : Convert.ToInt32(life);
                                if (itemp > 0)
                                {
                                    iminutes = itemp;
                                }
                                else
                                {
                                    iminutes = 0;
                                }
                            }
                            else
                            {
                                // Any USE_CACHE other than "T", including a missing attribute,
                                // marks the key as not cached.
                                iminutes = -1;
                            }
                            break;
                        }
                    }
                }
				
				_htLifeTime[cacheKey]=iminutes;
			}
			else
			{
				iminutes = Convert.ToInt32(_htLifeTime[cacheKey]);
			}
			#endregion

			if (iminutes < 0) //不快取
			{
				// Not cached: entries sharing this key as a prefix are removed and the DataSet is
				// disposed, so the caller must not use it afterwards.
				CacheManager.Remove(cacheKey);
				ds.Dispose();
			}
			else
			{
				if(iminutes == 0)
				{
					HttpRuntime.Cache.Insert(cacheKey, ds);
				}
				else
				{
                    // TimeSpan.Zero is the no-sliding-expiration value that an absolute expiration
                    // requires.
                    HttpRuntime.Cache.Insert(cacheKey, ds, null, DateTime.Now.AddMinutes(iminutes), TimeSpan.Zero);
				}
			}
			
			return;
		}

		/// <summary>
		/// 將物件插入快取中
		/// </summary>
		/// <param name="cacheKey">快取名稱</param>
		/// <param name="obj">物件</param>
		public static void Insert(string cacheKey, object obj)
		{
			#region 取得快取時間
			int iminutes = 1440;	//設定初始快取時間為24小時
			// Same lifetime resolution as the DataSet overload; keep both in step.
			if (_htLifeTime[cacheKey] == null)
			{
                //解析xml，判斷是否要快取及時效為多久
                if (XmlDoc != null)
                {
                    for (int i = 0; i < XmlDoc.DocumentElement.ChildNodes.Count; i++)
                    {
                        XmlElement xe = XmlDoc.DocumentElement.ChildNodes[i] as XmlElement;
                        if (xe != null && cacheKey.ToUpper().StartsWith(xe.Name.ToUpper()))
                        {
                            if (xe.GetAttribute("USE_CACHE") == "T")
                            {
                                string life = xe.GetAttribute("LIFE_TIME");
                                int itemp = life.Length == 0 ? iminutes : Convert.ToInt32(life);
                                if (itemp > 0)
                                {
                                    iminutes = itemp;
                                }
                                else
                                {
                                    iminutes = 0;
                                }
                            }
                            else
                            {
                                iminutes = -1;
                            }
                            break;
                        }
                    }
                }
				
				_htLifeTime[cacheKey]=iminutes;
			}
			else
			{
				iminutes = Convert.ToInt32(_htLifeTime[cacheKey]);
			}
			#endregion

			if (iminutes < 0) //不快取
			{
				CacheManager.Remove(cacheKey);
				obj = null;
			}
			else
			{
				if(iminutes == 0)
				{
					HttpRuntime.Cache.Insert(cacheKey, obj);
				}
				else
				{
                    HttpRuntime.Cache.Insert(cacheKey, obj, null, DateTime.Now.AddMinutes(iminutes), TimeSpan.Zero);
				}
			}
			
			return;
		}

		/// <summary>
		/// 移除快取資料
		/// </summary>
		/// <param name="cacheKey">快取名稱</param>
		public static void Remove(string cacheKey)
		{
			//Key的完整名稱
			IDictionaryEnumerator enu = HttpRuntime.Cache.GetEnumerator();
			while(enu.MoveNext())
			{
                // Case-sensitive prefix match: removing "ORDER" also removes "ORDER_LIST" and
                // "ORDERS".
                if (enu.Key.ToString().StartsWith(cacheKey))
                {
					HttpRuntime.Cache.Remove(enu.Key.ToString());
				}
			}
		}

		/// <summary>
		/// 清除所有快取資料
		/// </summary>
		public static void Clear()
		{
			//Key的完整名稱
			IDictionaryEnumerator enu = _htLifeTime.GetEnumerator();
			// Removes cache entries by prefix for every recorded key; the lifetime table keeps its
			// entries, so stored lifetimes survive.
			while(enu.MoveNext())
			{
				CacheManager.Remove(enu.Key.ToString());
			}
		}

		/// <summary>
		/// 設定參數
		/// </summary>
		/// <param name="xd"></param>
		public static void SetLifeTime(XmlDocument xd)
		{
			// Keys here are upper-cased element names, while Insert and UseCache look up the key
			// exactly as passed, so these entries match only such upper-case keys.
			for (int i = 0; i < xd.DocumentElement.ChildNodes.Count; i++)
			{
				XmlElement xe = xd.DocumentElement.ChildNodes[i] as XmlElement;
				try
				{
					if (xe.GetAttribute("USE_CACHE") == "T")
					{
						int itemp = Convert.ToInt32(xe.GetAttribute("LIFE_TIME"));
						if (itemp > 0)
						{
							_htLifeTime[xe.Name.ToUpper()]=itemp;
						}
						else
						{
							_htLifeTime[xe.Name.ToUpper()]=0;
						}
					}
					else
					{
						_htLifeTime[xe.Name.ToUpper()]=-1;
					}
				}
				catch(Exception ex)
				{
					// Reached when LIFE_TIME is empty or not a number, giving 24 hours; a
					// non-element child has xe null and is skipped.
					if (xe != null) _htLifeTime[xe.Name.ToUpper()]=1440; //未設定的快取時效為24小時
				}

			}	
		}

		/// <summary>
		/// 此資料表是否使用Cache
		/// </summary>
		/// <param name="cacheKey"></param>
		/// <returns></returns>
		public static bool UseCache(string cacheKey)
		{
			bool usecache = true;

            #region 取得快取時間
			// A stored lifetime decides first: only a negative one disables caching.
			if(_htLifeTime[cacheKey] != null)
			{
				int iminutes = Convert.ToInt32(_htLifeTime[cacheKey]);
				if (iminutes < 0) //不快取
				{
					usecache=false;
				}								
			}
            else if (XmlDoc != null)
            {
                //解析xml，判斷是否要快取及時效為多久
                for (int i = 0; i < XmlDoc.DocumentElement.ChildNodes.Count; i++)
                {
                    XmlElement xe = XmlDoc.DocumentElement.ChildNodes[i] as XmlElement;
                    // Unlike Insert, the scan does not stop at the first match: any element that
                    // prefixes the key and has USE_CACHE other than "T" yields false.
                    if (xe != null && cacheKey.ToUpper().StartsWith(xe.Name.ToUpper()))
                    {
                        if (xe.GetAttribute("USE_CACHE") != "T")
                        {
                            usecache = false;
                            break;
                        }
                    }
                }
            }

            #endregion

			

			return usecache;
		}
	}
}
