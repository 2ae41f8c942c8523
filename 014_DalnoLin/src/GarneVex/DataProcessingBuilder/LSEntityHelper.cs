/*
 * Makes a deep copy by reflection: it creates a new instance of the runtime type and sets every
 * field found to a recursively copied value of the same field on the source.
 */
using System;
using System.Reflection;

namespace GarneVex.DataProcessingBuilder
{
    public class LSEntityHelper
    {
        public static  T Copy<T>(T obj)
        {
            // Nulls, strings and value types come back unchanged, which is also where the
            // recursion stops.
            if (obj == null || obj is string || obj.GetType().IsValueType) 
            {
                return obj;
            }

            object target = Activator.CreateInstance(obj.GetType());

            FieldInfo[] fieldinfo = obj.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            foreach (FieldInfo field in fieldinfo)
            {
                try
                {
                    field.SetValue(target, Copy(field.GetValue(obj)));
                }
                catch (Exception)
                { 
                }
            }

            return (T)target;
        }
    }
}
