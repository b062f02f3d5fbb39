/*
 * Maps COMException HRESULT codes to standard .NET exception types so callers can catch by type.
 * Each mapped exception keeps the COM message and wraps the incoming COMException as its inner
 * exception.
 */
using System;
using System.Runtime.InteropServices;


namespace Ralsanex.Protocol.Design.Presentation
{
    public class ComExceptionConverter : IComExceptionConverterService
    {
        const uint ERR_INVALID_IDENTIFIER_ERROR = 0xC004_0400;
        const uint ERR_NOT_SUPPORTED_ERROR = 0xC004_0401;
        const uint ERR_NOT_AVAILABLE_ERROR = 0xC004_0402;
        const uint ERR_READ_ONLY_ERROR = 0xC004_0403;
        const uint ERR_OUT_OF_RANGE_ERROR = 0xC004_0404;
        const uint ERR_INVALID_ARGUMENT_ERROR = 0xC004_0405;
        const uint ERR_INCOMPATIBILITY_FAILURE = 0xC004_0408;
        const uint ERR_UNEXPECTED_FAILURE = 0xC004_040C;
        const uint ERR_NULL_POINTER = 0xC004_040D;
        const uint ERR_CONNECTION_FAILURE = 0xC005_0001;
        const uint ERR_FIRMWARE_UPGRADE_FAILURE = 0xC005_0002;
        const uint ERR_RESUME_MODULE_CHANGED = 0xC005_0004;
        const uint ERR_RESUME_DATA_SYNC_FAILED = 0xC005_0005;
        
        public ComExceptionConverter()
        {
        }

        #region IComExceptionConverterService Members

        public Exception Convert(COMException comException)
        {
            Exception exception;
            // ErrorCode is a signed int, and the cast reinterprets its bits in the default
            // unchecked context. A negative code therefore compares equal to its hexadecimal uint
            // constant, such as 0xC004_0403.
            uint hResult = (uint)comException.ErrorCode;
            switch (hResult)
            {
                case ERR_INVALID_IDENTIFIER_ERROR:
                    exception = new ArgumentException(comException.Message, comException);
                    break;

                case ERR_NOT_SUPPORTED_ERROR:
                    exception = new NotSupportedException(comException.Message, comException);
                    break;

                case ERR_NOT_AVAILABLE_ERROR:
                case ERR_READ_ONLY_ERROR:
                    exception = new InvalidOperationException(comException.Message, comException);
                    break;

                case ERR_OUT_OF_RANGE_ERROR:
                    // This overload is ArgumentOutOfRangeException(message, innerException), so no
                    // parameter name is set.
                    exception = new ArgumentOutOfRangeException(comException.Message, comException);
                    break;

                case ERR_NULL_POINTER:
                    exception = new NullReferenceException(comException.Message, comException);
                    break;

                case ERR_CONNECTION_FAILURE:
                case ERR_FIRMWARE_UPGRADE_FAILURE:
                case ERR_RESUME_MODULE_CHANGED:
                case ERR_RESUME_DATA_SYNC_FAILED:
                    // All four codes become ApplicationException, so a caller can tell them apart
                    // only through the inner exception's ErrorCode, not by type.
                    exception = new ApplicationException(comException.Message, comException);
                    break;
                default:
                    // Any code without a case, for example 0xC004_0406, returns the incoming
                    // COMException itself rather than a new wrapper.
                    exception = comException;
                    break;
            }
            return exception;
        }

        #endregion
    }
}
