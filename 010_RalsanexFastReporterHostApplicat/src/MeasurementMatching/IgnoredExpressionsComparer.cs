/*
 * Orders strings by length first, shorter before longer, and uses string.CompareTo only between
 * equal lengths; null sorts before any non-null string, and two nulls are equal.
 */
using System.Collections.Generic;

namespace Ralsanex.FastReporter.HostApplication.MeasurementMatching {
    class IgnoredExpressionsComparer : IComparer<string> {
        public int Compare(string x, string y) {
            if (x == null) {
                if (y == null) {
                    return 0;
                }
                else {
                    return -1;
                }
            }
            else {
                if (y == null) {
                    return 1;
                }
                else {
                    // For example "ab" comes before "abc" on length alone, while "ab" against "ac"
                    // ties on length and falls to the culture-sensitive CompareTo.
                    int retval = x.Length.CompareTo(y.Length);

                    if (retval != 0) {
                        return retval;
                    }
                    else {
                        return x.CompareTo(y);
                    }
                }
            }
        }
    }
}
