/*
 * Exception with no message, data or inner exception.
 */
using System;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    public class ReadWritePermissionException : Exception
    {
        public ReadWritePermissionException()
        {
        }
    }
}
