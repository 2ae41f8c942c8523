/*
 * Thin static wrappers over Newtonsoft.Json with default settings. None of them catch exceptions,
 * so malformed JSON throws to the caller instead of yielding default values.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;


namespace GarneVex.CommonTools
{
    public class JsonWrap
    {
        /// <summary>
        /// 将对象自动转换为Json字符串
        /// </summary>
        /// <param name="o">数据源对象</param>
        /// <returns>json字符串</returns>
        public static string SerializeObject(object o)
        {
            string json = JsonConvert.SerializeObject(o);
            return json;
        }

        /// <summary>
        /// 将json字符串转换为具体对象
        /// </summary>
        /// <typeparam name="T">需要转换的对象类型</typeparam>
        /// <param name="json">json字符串</param>
        /// <returns>对象</returns>
        public static T DeserializeJsonToObject<T>(string json) where T : class
        {
            // Deserializes through a JsonTextReader over the string; the as cast yields null when
            // the JSON is the literal null or the result is not a T.
            JsonSerializer serializer = new JsonSerializer();
            StringReader sr = new StringReader(json);
            object o = serializer.Deserialize(new JsonTextReader(sr), typeof(T));
            T t = o as T;
            return t;
        }

        /// <summary>
        /// 将json字符串转换为具体对象
        /// </summary>
        /// <typeparam name="T">需要转换的对象类型</typeparam>
        /// <param name="json">json字符串</param>
        /// <returns>对象</returns>
        public static List<T> DeserializeJsonToList<T>(string json) where T : class
        {
            JsonSerializer serializer = new JsonSerializer();
            StringReader sr = new StringReader(json);
            // Reads a JSON array into a List<T>, with the same null rules as the single-object
            // version.
            object o = serializer.Deserialize(new JsonTextReader(sr), typeof(List<T>));
            List<T> list = o as List<T>;
            return list;
        }

        /// <summary>
        /// 将json字符串转换为匿名对象
        /// </summary>
        /// <typeparam name="T">匿名对象类型</typeparam>
        /// <param name="json">json字符串</param>
        /// <param name="anonymousTypeObject">匿名对象</param>
        /// <returns>匿名对象</returns>
        public static T DeserializeAnonymousType<T>(string json, T anonymousTypeObject)
        {
            // The template object only supplies the anonymous type's shape; its property values
            // are not used in the result.
            T t = JsonConvert.DeserializeAnonymousType(json, anonymousTypeObject);
            return t;
        }
    }
}
