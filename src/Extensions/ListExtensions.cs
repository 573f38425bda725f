/*
 * Replace overloads empty a list and then refill it from a sequence, one for BindingList and one
 * for List.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace CydaVik.Extensions
{
    public static class ListExtensions
    {
        public static void Replace<T>(this BindingList<T> list, IEnumerable<T> collection)
        {
            list.Clear();
            // The sequence is materialized first, so a lazy query runs once; each Add then raises
            // its own change notification on the BindingList.
            collection.ToList().ForEach(list.Add);
        }

        public static void Replace<T>(this List<T> list, IEnumerable<T> collection)
        {
            list.Clear();
            list.AddRange(collection);
        }
    }
}
