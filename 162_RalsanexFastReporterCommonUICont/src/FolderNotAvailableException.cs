/*
 * Exception that carries only a message supplied by the caller.
 */
using System;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    public class FolderNotAvailableException : Exception
    {
        public FolderNotAvailableException(string message)
            : base(message)
        {
        }
    }
}
