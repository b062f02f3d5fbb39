/*
 * Exception that carries only a message supplied by the caller.
 */
using System;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    public class CustomException : Exception
    {
        public CustomException(string message)
            : base(message)
        {
        }
    }
}
