/*
 * Reads an exception's HResult by reflection, taking the first property of that name, public or
 * non-public, and keeps its low 16 bits, e.g. 0x80070005 gives 5; no such property throws
 * InvalidOperationException.
 */
#region Using Directives

using System;
using System.Linq;

#endregion Using Directives

namespace Ralsanex.FastReporter.Common
{
    public static class ExceptionExtensions
    {
        public static int HResultPublic(this Exception exception)
        {
            const int HResultMask = 65535;

            return (int)exception.GetType().GetProperties(
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.Public |
                System.Reflection.BindingFlags.NonPublic).First(z => z.Name.Equals("HResult")).GetValue(exception, null) &
                HResultMask;
        }
    }
}
