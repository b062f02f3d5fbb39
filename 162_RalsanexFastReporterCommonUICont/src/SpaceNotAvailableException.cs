/*
 * Exception that carries only a message supplied by the caller.
 */
using System;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    public class SpaceNotAvailableException : Exception
    {
        public SpaceNotAvailableException(string message)
            : base(message)
        {
        }
    }
}
