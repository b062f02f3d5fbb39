/*
 * Serializable exception holding a merged file name; no message is passed to the base Exception.
 */
using System;

namespace Ralsanex.Catalog.Olm
{
    [Serializable]
    public class SplitLoopbackException : Exception
    {
        public SplitLoopbackException(string mergedFilename)
        {
            MergedFilename = mergedFilename;
        }

        public string MergedFilename { get; private set; }
    }
}
