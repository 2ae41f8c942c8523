/*
 * Deep-copies an object by reflection. It creates a new instance of the runtime type, then
 * recursively copies every static and instance field, public or not.
 */
using System;

namespace DalnoLin.DataProcessingBuilder
{
    /// <summary>
    /// 实体复制帮助类
    /// </summary>
    public class LSEntityHelper
    {
        public static T Copy<T>(T obj)
        {
            // Null, strings and value types are returned as they are, which ends the recursion.
            if (obj == null || obj is string || obj.GetType().IsValueType)
            {
                return obj;
            }
            var p = System.Activator.CreateInstance(obj.GetType());
            var fields = obj.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            foreach (var item in fields)
            {
                try
                {
                    {
                        item.SetValue(p, Copy(item.GetValue(obj)));
                    }
                }
                catch (System.Exception)
                {
                    // A field whose copy or assignment throws keeps its default value in the new
                    // instance.
                    continue;
                }
            }
            return (T)p;
        }
    }
}
