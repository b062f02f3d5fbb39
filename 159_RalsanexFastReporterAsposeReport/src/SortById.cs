using System.Collections.Generic;
using Ralsanex.FastReporter.Common;

namespace Ralsanex.FastReporter.AsposeReports
{
    /// <summary>
    /// Sort colection by comparing the Id values
    /// </summary>
    internal sealed class SortById : IComparer<string>
    {
        /// <summary>
        /// One comparer instance is created per SortById and reused for every comparison.
        /// </summary>
        private readonly FieldComparer comparer = new FieldComparer();

        /// <summary>
        /// Compare Field Id values
        /// </summary>
        public int Compare(string x, string y)
        {
            // All ordering comes from FieldComparer.CompareString, so this comparer orders keys
            // exactly as that method does.
            return this.comparer.CompareString(x, y);
        }
    }
}
