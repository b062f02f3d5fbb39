/*
 * Event data carrying a single file name, set once in the constructor and read-only afterwards.
 */
using System;

namespace Ralsanex.Catalog.Olm
{
    public class PonLastMileUnknownSplittersNotAllowedEventArgs : EventArgs
    {
        public PonLastMileUnknownSplittersNotAllowedEventArgs(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }
    }
}
