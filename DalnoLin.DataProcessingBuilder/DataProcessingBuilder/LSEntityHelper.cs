/*
 * Deep-copies object graphs by reflection. The public Copy creates a ConditionalWeakTable that
 * maps originals to their copies and passes it to the recursive Copy. That method returns null,
 * strings and value types as they are and clones arrays element by element. Any other object gets
 * a new instance of its runtime type, with all its instance fields copied.
 */
using System;
using System.Runtime.CompilerServices;

namespace DalnoLin.DataProcessingBuilder
{
    /// <summary>
    /// 实体复制帮助类
    /// </summary>
    public class LSEntityHelper
    {
        public static T Copy<T>(T obj)
        {
            return Copy(obj, new ConditionalWeakTable<object, object>());
        }

        private static T Copy<T>(T obj, ConditionalWeakTable<object, object> copies)
        {
            // Value types come back as they are, so a struct's reference-typed fields stay shared
            // with the original.
            if (obj == null || obj is string || obj.GetType().IsValueType)
            {
                return obj;
            }
            object existing;
            if (copies.TryGetValue(obj, out existing))
            {
                return (T)existing;
            }
            var array = (object)obj as Array;
            if (array != null)
            {
                var arrayCopy = (Array)array.Clone();
                copies.Add(obj, arrayCopy);
                var indices = new int[arrayCopy.Rank];
                for (int n = 0; n < arrayCopy.Length; n++)
                {
                    // Turns the flat index n into one index per dimension, last dimension fastest:
                    // for a 2×3 array, n = 4 gives 4 % 3 = 1 with rest 1, then 1 % 2 = 1, so [1,
                    // 1].
                    int rest = n;
                    for (int d = arrayCopy.Rank - 1; d >= 0; d--)
                    {
                        indices[d] = arrayCopy.GetLowerBound(d) + rest % arrayCopy.GetLength(d);
                        rest /= arrayCopy.GetLength(d);
                    }
                    arrayCopy.SetValue(Copy(arrayCopy.GetValue(indices), copies), indices);
                }
                return (T)(object)arrayCopy;
            }
            // Needs a parameterless constructor on the runtime type; this call sits outside the
            // try, so a type without one fails the whole copy.
            var p = System.Activator.CreateInstance(obj.GetType());
            copies.Add(obj, p);
            // Only instance fields are copied, those of each base class too; static fields are left untouched.
            var fields = new System.Collections.Generic.List<System.Reflection.FieldInfo>();
            for (var type = obj.GetType(); type != null; type = type.BaseType)
            {
                fields.AddRange(type.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly));
            }
            foreach (var item in fields)
            {
                try
                {
                    {
                        // Reference fields are copied recursively; objects already copied are
                        // reused, so cycles keep their shape.
                        item.SetValue(p, Copy(item.GetValue(obj), copies));
                    }
                }
                catch (System.Exception)
                {
                    // A field that cannot be read or set keeps, in the copy, the value the
                    // constructor gave it.
                    continue;
                }
            }
            return (T)p;
        }
    }
}
