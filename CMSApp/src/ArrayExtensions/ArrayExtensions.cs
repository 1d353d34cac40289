/*
 * Visits every element of an Array of any rank by handing each index tuple to a callback. ForEach
 * makes an ArrayTraverse for the array and calls the action once per position. ArrayTraverse.Step
 * then advances that position, with the first dimension changing fastest.
 */
using System;

namespace CMSApp.ArrayExtensions
{
    public static class ArrayExtensions
    {
        public static void ForEach(this Array array, Action<Array, int[]> action)
        {
            // An array with no elements gets no callback at all. This also covers a
            // multi-dimensional array where any one dimension has length zero.
            if (array.LongLength == 0) return;
            ArrayTraverse walker = new ArrayTraverse(array);
            // The action always receives the same Position array, which is changed in place after
            // each call. Copy it if you need to keep an index.
            do action(array, walker.Position);
            while (walker.Step());
        }
    }
}

namespace CMSApp.ArrayExtensions
{
    internal class ArrayTraverse
    {
        public int[] Position;
        private int[] maxLengths;

        public ArrayTraverse(Array array)
        {
            maxLengths = new int[array.Rank];
            for (int i = 0; i < array.Rank; ++i)
            {
                maxLengths[i] = array.GetLength(i) - 1;
            }
            Position = new int[array.Rank];
        }

        /// <summary>
        /// For a 2x3 array, the order is [0,0], [1,0], [0,1], [1,1], [0,2], [1,2]. After the last
        /// index it returns false.
        /// </summary>
        public bool Step()
        {
            for (int i = 0; i < Position.Length; ++i)
            {
                // Finds the lowest dimension that can still grow, adds one to it and resets every
                // lower dimension to zero, like an odometer.
                if (Position[i] < maxLengths[i])
                {
                    Position[i]++;
                    for (int j = 0; j < i; j++)
                    {
                        Position[j] = 0;
                    }
                    return true;
                }
            }
            return false;
        }
    }
}
