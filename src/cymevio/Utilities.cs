/*
 * Extension helpers: a ForEach over any sequence and a pick of the lowest-valued node's brick.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace _cymevio
{
    public static class Utilities
    {
        public static Stopwatch SW = new Stopwatch();
        public static void ForEach<T>(this IEnumerable<T> collection, Action<T> action)
        {
            foreach (T element in collection)
                action.Invoke(element);
        }

        public static Brick GetMin(this List<Node> nodes)
        {
            Node retitem = null;
            // Starting at 10000, only values below it can be chosen; ties keep the earliest node,
            // and an empty list leaves retitem null, so reading its Brick throws.
            int retvalue = 10000;
            foreach(Node temp in nodes)
            {
                if(temp.Value < retvalue)
                {
                    retvalue = temp.Value;
                    retitem = temp;
                }
            }

            return retitem.Brick;
        }
    }
}
