/*
 * Extension methods that convert objects to JSON text and back with Newtonsoft.Json; serializing
 * null returns null rather than the text "null".
 */
using Newtonsoft.Json;
using System;

namespace DalnoLin.CommonTools
{
    public static class JsonExt
    {
        /// <summary>
        /// 对象序列化Json
        /// </summary>
        public static string ToJson(this Object o)
        {
            if (o == null)
            {
                return null;
            }

            return JsonConvert.SerializeObject(o);
        }

        /// <summary>
        /// 将String转换成泛型对象
        /// return 对应的泛型对象，如果失败返回null
        /// </summary>
        public static T ToObject<T>(this String input)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(input);
            }
            catch (Exception)
            {
                // Any exception is swallowed, so callers get null or a value-type default, and
                // cannot tell this apart from real input.
                return default(T);
            }
        }
    }
}
