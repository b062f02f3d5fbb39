using System;
using System.Collections.Generic;

namespace Ralsanex.Catalog
{
    public static class ListClassExtensions
    {
        /// <summary>
        /// Generic stable sort for generic List.
        /// </summary>
        /// <remarks>
        /// Sort is stable. It starts with insertion sort for small input and 
        /// switch to merge sort for big input. The sorting is by default based 
        /// on Comparer of type. This sorting is considered to be stable. It is 
        /// an implementation of bottom up sort without recursion.
        /// </remarks>
        /// <typeparam name="T">Sorted List</typeparam>
        /// <param name="list">List to be sorted</param>
        public static void StableSort<T>(this List<T> list)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }
            // Sorts by the type's default comparer.
            Comparer<T> comparer = Comparer<T>.Default;
            // Lists under 64 items use insertion sort, and 64 or more use merge sort. Both keep
            // equal items in their original order.
            if (list.Count < 64)
            {
                list.InsertionSort(comparer);
                return;
            }
            list.MergeSort(comparer);
        }

        /// <summary>
        /// Generic insertion sort.
        /// </summary>
        /// <remarks>
        /// Insertion sort is stable. It is mainly used for small input.
        /// </remarks>
        /// <typeparam name="T">Sorted List</typeparam>
        /// <param name="list">List to be sorted</param>
        /// <param name="comparer">IComparer compares the items on sorting</param>
        public static void InsertionSort<T>(this List<T> list, IComparer<T> comparer)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }
            if (comparer == null)
            {
                // A null comparer falls back to the type's default comparer.
                comparer = Comparer<T>.Default;
            }

            int count = list.Count;
            for (int j = 1; j < count; j++)
            {
                T key = list[j];
                int i = j - 1;
                // The strict "> 0" stops at an equal item, so the key lands after its equals,
                // which keeps the sort stable.
                for ( ; i >= 0 && comparer.Compare(list[i], key) > 0; i--)
                {
                    list[i + 1] = list[i];
                }
                // i is -1 when the key is smaller than everything before it, so it goes to index
                // 0.
                list[i + 1] = key;
            }
        }

        /// <summary>
        /// Generic merge sort.
        /// </summary>
        /// <remarks>
        /// Merge sort is implemented bottom up without recursion.
        /// </remarks>
        /// <typeparam name="T">Sorted List</typeparam>
        /// <param name="list">List to be sorted</param>
        /// <param name="comparer">IComparer compares the items on sorting</param>
        public static void MergeSort<T>(this List<T> list, IComparer<T> comparer)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }
            if (comparer == null)
            {
                comparer = Comparer<T>.Default;
            }

            Merge(list, 0, list.Count, comparer);
        }
        private static void Merge<T>(List<T> list, int start, int end, IComparer<T> comparer)  //  NOTE: [end] is exclusive
        {
            // A range of 0 or 1 items is already sorted. This also ends the recursion.
            if (end - start <= 1)
            {
                return; 
            }
            // For start 0 and end 5, middle is 2, giving the halves [0,2) and [2,5).
            int middle = start + (end - start) / 2;
            Merge(list, start, middle, comparer);
            Merge(list, middle, end, comparer);
            Merge(list, start, middle, end, comparer);
        }
        private static void Merge<T>(List<T> list, int start, int middle, int end, IComparer<T> comparer)  //  NOTE: [end] is exclusive
        {
            // Temporary buffer sized to the range, so each merge needs that much extra memory.
            T[] output = new T[end - start];

            int outputIndex = 0, middleIndex = 0, rightIndex = 0;
            while (middleIndex < (middle - start) && rightIndex < end - middle)
            {
                // On a tie "<= 0" takes the left item first, which keeps the sort stable.
                output[outputIndex++] = comparer.Compare(list[start + middleIndex], list[middle + rightIndex]) <= 0 ? list[start + middleIndex++] : list[middle + rightIndex++];
            }
            // Once the first loop ends only one side has items left, so at most one of these two
            // loops copies anything.
            while (rightIndex < end - middle)
            {
                output[outputIndex++] = list[middle + rightIndex++];
            }
            while (middleIndex < middle - start)
            {
                output[outputIndex++] = list[start + middleIndex++];
            }

            // The merged buffer is written back over the same range of the list.
            for (int i = 0; i < output.Length; i++)
            {
                list[start + i] = output[i];
            }
        }
    }
}
