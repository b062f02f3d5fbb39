/*
 * Maps a COMException from the instrument's COM server to a .NET exception chosen by its HRESULT.
 * Convert casts the signed ErrorCode to uint so it can be compared with the hexadecimal constants,
 * then picks an exception type for each code. The chosen exception carries the original message
 * and has the COMException as its inner exception. Codes with no case are returned as the original
 * COMException. The method returns the exception rather than throwing it, so the throw is left to
 * the caller.
 */
using System;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework
{
    public class ComExceptionConverter
    {
        #region Ralsanex.SharedInstrumentLayer.Interop.MMapplserver.h

        //Generic error codes
        private const uint ERR_INVALID_IDENTIFIER_ERROR    = 0xC0040400;
        private const uint ERR_NOT_SUPPORTED_ERROR         = 0xC0040401;
        private const uint ERR_NOT_AVAILABLE_ERROR         = 0xC0040402;
        private const uint ERR_READ_ONLY_ERROR             = 0xC0040403;
        private const uint ERR_OUT_OF_RANGE_ERROR          = 0xC0040404;
        private const uint ERR_INVALID_ARGUMENT_ERROR      = 0xC0040405;
        private const uint ERR_UNEXPECTED_ERROR            = 0xC0040406;

        //Appli generic error code 
        private const uint ERR_INITIALIZATION_FAILURE      = 0xC0040407;
        private const uint ERR_INCOMPATIBILITY_FAILURE     = 0xC0040408;
        private const uint ERR_COMMUNICATION_FAILURE       = 0xC004040A;
        private const uint ERR_UNEXPECTED_FAILURE          = 0xC004040C;
        private const uint ERR_NULL_POINTER                = 0xC004040D;
        private const uint ERR_ALREADY_REGISTERED          = 0xC004040E;
        private const uint ERR_NOT_REGISTERED              = 0xC004040F;
        private const uint ERR_INVALID_SOFTWARE_OPTION     = 0xC0040410;


            //IEX Srv specific error codes
        private const uint ERR_POWER_AC_FAILURE               = 0xC0050000;
        private const uint ERR_CONNECTION_FAILURE             = 0xC0050001;
        private const uint ERR_FIRMWARE_UPGRADE_FAILURE       = 0xC0050002;
        private const uint ERR_UNSUPPORTED_LOW_POWER_GP_FAILURE = 0xC0050003;
        private const uint ERR_POWER_DC_FAILURE = 0xC0050004;
        private const uint ERR_RESUME_MODULE_CHANGED = 0xC0050005;
        private const uint ERR_RESUME_DATA_SYNC_FAILED = 0xC0050006;

        // Timers Specific error Code
        private const uint ERR_START_TIME_EXPIRED = 0x80040381;
        /// <summary>
        /// The timer codes begin with 0x8 rather than 0xC, but their top bit is still set, so they
        /// also arrive as negative ErrorCode values.
        /// </summary>
        private const uint ERR_STOP_TIME_EXPIRED = 0x80040382;
        private const uint ERR_START_TIME_GREATER_STOP_TIME = 0x80040383;
        private const uint ERR_DURATION_EXCEEDED_LIMIT = 0x80040384;
        private const uint ERR_STOP_TIME_EXCEEDED_LIMIT = 0x80040385;
        private const uint ERR_TIME_SETTING_NOT_ENABLED = 0x80040386;
        private const uint ERR_TEST_TIMER_CANNOT_BE_ENABLED = 0x80040387;
        #endregion

        /// <summary>
        /// Convert COMException to system exceptionsformat.
        /// </summary>
        public static Exception Convert(COMException comException)
        {
            // ErrorCode is a signed int, and every constant here has its top bit set, so the
            // comparison must be done on uint. Example: 0xC0040404 arrives as -1073478652 and
            // becomes 3221488644 after the cast, which matches ERR_OUT_OF_RANGE_ERROR.
            uint errorCode = (uint)comException.ErrorCode;

            switch(errorCode)
            {
                // Each timer code maps to its own exception type, so callers can catch a specific
                // timer rule.
                case ERR_START_TIME_EXPIRED:
                    return new TestTimerStartTimeExpiredException(comException.Message, comException);
                
                case ERR_STOP_TIME_EXPIRED:
                    return new TestTimerStopTimeExpiredException(comException.Message, comException);

                case ERR_START_TIME_GREATER_STOP_TIME:
                    return new TestTimerStartGreaterThanStopTimeExpiredException(comException.Message, comException);

                case ERR_DURATION_EXCEEDED_LIMIT:
                    return new TestTimerDurationExceededException(comException.Message, comException);

                case ERR_STOP_TIME_EXCEEDED_LIMIT:
                    return new TestTimerStopTimeExceededLimitException(comException.Message, comException);

                case ERR_TIME_SETTING_NOT_ENABLED:
                    return new TestTimerTimeSettingNotEnabledException(comException.Message, comException);

                case ERR_TEST_TIMER_CANNOT_BE_ENABLED:
                    return new TestTimerCannotEnableException(comException.Message, comException);

                // An invalid identifier becomes a plain ArgumentException, while the out-of-range
                // and invalid-argument codes below get the NonFatal variants.
                case ERR_INVALID_IDENTIFIER_ERROR:
                    return new ArgumentException(comException.Message, comException);

                // Not-available and read-only both become the same
                // NonFatalInvalidOperationException. Callers cannot tell them apart by type, only
                // by the message or by the inner exception's HRESULT.
                case ERR_NOT_AVAILABLE_ERROR:
                case ERR_READ_ONLY_ERROR:
                    return new NonFatalInvalidOperationException(comException.Message, comException);

                case ERR_OUT_OF_RANGE_ERROR:
                    return new NonFatalArgumentOutOfRangeException(comException.Message, comException);
                
                case ERR_INVALID_ARGUMENT_ERROR:
                    return new NonFatalArgumentException(comException.Message, comException);
                
                // Unexpected errors and all of the power, connection, firmware and resume codes
                // are folded into ApplicationException; the inner COMException keeps the exact
                // HRESULT.
                case ERR_UNEXPECTED_ERROR:
                case ERR_POWER_AC_FAILURE:
                case ERR_CONNECTION_FAILURE:
                case ERR_FIRMWARE_UPGRADE_FAILURE:
                case ERR_UNSUPPORTED_LOW_POWER_GP_FAILURE:
                case ERR_POWER_DC_FAILURE:
                case ERR_RESUME_MODULE_CHANGED:
                case ERR_RESUME_DATA_SYNC_FAILED:
                    return new ApplicationException(comException.Message, comException);
                
                // The COM null-pointer code is raised to callers as a NullReferenceException that
                // carries the COM message.
                case ERR_NULL_POINTER:
                    return new NullReferenceException(comException.Message, comException);
                
                // Maps the not-supported code to the matching .NET NotSupportedException.
                case ERR_NOT_SUPPORTED_ERROR: 
                    return new NotSupportedException(comException.Message, comException);

                // NOTE: The decision was made to return the COMExcpetion for all other conditions because the COMException already wraps a 
                // .NET error and provides additional information on HRESULTS. The scope of the current project does not include adding 
                // .NET implementations for all HRESULTs returnable from the BASE API.
                default: 
                    // The caller receives the same COMException instance it passed in, so
                    // comparing the result with the input shows whether a mapping took place.
                    return comException;
            }
        }
    }
}
