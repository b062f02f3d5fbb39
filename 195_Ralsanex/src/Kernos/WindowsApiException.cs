using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Ralsanex.Kernos
{
    /// <summary>Exception thrown when a Windows function fails; carries the function name and the Windows error code.</summary>
    [Serializable]
    public class WindowsApiException : Win32Exception
    {
        /// <summary>The WindowsApiException constructor.</summary>
        /// <param name="errorCode">The Windows error code (GetLastError).</param>
        /// <param name="functionName">The name of the Windows function that failed.</param>
        public WindowsApiException(int errorCode, string functionName)
            : base(errorCode, Messages.WindowsApiError(functionName, errorCode))
        {
        }

        protected WindowsApiException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>Builds the exception that reports the failure of a Windows function.</summary>
        /// <param name="errorCode">The Windows error code (GetLastError).</param>
        /// <param name="functionName">The name of the Windows function that failed.</param>
        public static Exception ConvertWindowsApiErrorToException(int errorCode, string functionName)
        {
            return new WindowsApiException(errorCode, functionName);
        }
    }
}
