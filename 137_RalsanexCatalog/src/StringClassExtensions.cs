/*
 * Treats null, and any string that trims to empty, as blank; for example " \t " gives true.
 */
using System;

namespace Ralsanex.Catalog
{
    public static class StringClassExtensions
    {
        public static bool IsNullOrWhiteSpace(this string s)
        {
            if (s == null)
            {
                return true;
            }
            return s.Trim()==string.Empty;
        }
    }
}
