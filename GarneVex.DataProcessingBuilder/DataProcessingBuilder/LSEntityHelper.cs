/*
 * Makes deep copies of object graphs by reflection: the public Copy starts a fresh identity table
 * and hands off to the private overload, which returns null, strings and value types as they are,
 * reuses a copy already made for the same object, clones arrays element by element, and otherwise
 * creates a new instance and copies every instance field of every class in its hierarchy. Each
 * object enters the table before its contents are copied, which is what lets cycles and shared
 * references keep their shape.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace GarneVex.DataProcessingBuilder
{
    public class LSEntityHelper
    {
        public static  T Copy<T>(T obj)
        {
            // The table keys by reference identity and lives only for this call, so two calls
            // never share copies.
            return Copy(obj, new ConditionalWeakTable<object, object>());
        }

        /// <summary>
        /// Objects already copied are reused, so cycles keep their shape; arrays are cloned and
        /// their elements copied; static fields are left untouched.
        /// </summary>
        private static T Copy<T>(T obj, ConditionalWeakTable<object, object> copies)
        {
            if (obj == null || obj is string || obj.GetType().IsValueType) 
            {
                return obj;
            }
            object existing;
            if (copies.TryGetValue(obj, out existing))
            {
                return (T)existing;
            }
            Array array = (object)obj as Array;
            if (array != null)
            {
                Array arrayCopy = (Array)array.Clone();
                copies.Add(obj, arrayCopy);
                int[] indices = new int[arrayCopy.Rank];
                for (int n = 0; n < arrayCopy.Length; n++)
                {
                    int rest = n;
                    for (int d = arrayCopy.Rank - 1; d >= 0; d--)
                    {
                        // Turns the flat index into one index per dimension, last dimension
                        // fastest: for a 2×3 array with zero lower bounds, n = 4 gives 4 % 3 = 1
                        // with rest 1, then 1 % 2 = 1, so [1,1].
                        indices[d] = arrayCopy.GetLowerBound(d) + rest % arrayCopy.GetLength(d);
                        rest /= arrayCopy.GetLength(d);
                    }
                    arrayCopy.SetValue(Copy(arrayCopy.GetValue(indices), copies), indices);
                }
                return (T)(object)arrayCopy;
            }

            // Needs a parameterless constructor on the runtime type; this call is outside the try,
            // so its failure reaches the caller.
            object target = Activator.CreateInstance(obj.GetType());
            copies.Add(obj, target);

            // Each class of the hierarchy gives its own fields, so base-class private fields are copied too.
            List<FieldInfo> fieldinfo = new List<FieldInfo>();
            for (Type type = obj.GetType(); type != null; type = type.BaseType)
            {
                fieldinfo.AddRange(type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly));
            }
            foreach (FieldInfo field in fieldinfo)
            {
                // A field that cannot be read or set is skipped, keeping whatever value the
                // constructor gave it.
                try
                {
                    field.SetValue(target, Copy(field.GetValue(obj), copies));
                }
                catch (Exception)
                { 
                }
            }

            return (T)target;
        }
    }
}
