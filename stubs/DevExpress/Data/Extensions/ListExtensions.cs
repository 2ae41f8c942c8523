// Stand-in for DevExpress.Data.Extensions' list helpers (DevExpress is not served): reads an item by index without throwing.
using System.Collections.Generic;

namespace DevExpress.Data.Extensions
{
    public static class ListExtensions
    {
        /// <summary>The item at index, or false (and the default value) when the index is outside the list.</summary>
        public static bool TryGetValue<T>(this IList<T> list, int index, out T value)
        {
            if (list != null && index >= 0 && index < list.Count)
            {
                value = list[index];
                return true;
            }
            value = default(T);
            return false;
        }
    }
}
