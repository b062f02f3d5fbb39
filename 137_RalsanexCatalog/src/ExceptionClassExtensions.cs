/*
 * Follows the InnerException chain to its end and returns the deepest exception, or the given
 * exception itself when it has no inner one.
 */
using System;

namespace Ralsanex.Catalog
{
    public static class ExceptionClassExtensions
    {
        public static Exception GetInnerMostException(this Exception ex)
        {
            Exception exRetVal = ex;
            while (exRetVal.InnerException != null)
            {
                exRetVal = exRetVal.InnerException;
            }
            return exRetVal;
        }
    }
}
