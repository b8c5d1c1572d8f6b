/*
 * Extension methods that turn any object into compact single-line JSON and a JSON string back into
 * a chosen type with Json.NET, both with the same settings: dates use the "yyyy-MM-dd HH:mm:ss"
 * pattern, and reference loops are skipped instead of raising an error.
 */
namespace Priratec.Windows.Forms.UC
{
    using Newtonsoft.Json;

    /// <summary>
    /// JSON序列化辅助类
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// 序列化对象
        /// </summary>
        /// <param name="obj">目标序列化对象</param>
        /// <returns>返回序列化后的string类型变量</returns>
        public static string SerializeObject(this object obj)
        {
            JsonSerializerSettings setting = new JsonSerializerSettings()
            {
                DateFormatHandling = DateFormatHandling.IsoDateFormat,
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore
            };
            // Once DateFormatString is set, Json.NET writes dates with this pattern instead of its
            // default ISO form, so a DateTime comes out to the second with no time-zone part.
            setting.DateFormatString = "yyyy-MM-dd HH:mm:ss";
            return JsonConvert.SerializeObject(obj, Formatting.None, setting);
        }

        /// <summary>
        /// 反序列化对象
        /// </summary>
        /// <typeparam name="T">目标类型</typeparam>
        /// <param name="data">序列化前的string类型变量</param>
        /// <returns>返回反序列化后的对象</returns>
        public static T DeserializeObject<T>(this string data)
        {
            JsonSerializerSettings setting = new JsonSerializerSettings()
            {
                DateFormatHandling = DateFormatHandling.IsoDateFormat,
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            };
            setting.DateFormatString = "yyyy-MM-dd HH:mm:ss";
            var t = JsonConvert.DeserializeObject<T>(data, setting);
            return t;
        }
    }
}
