/*
 * Builds exception message text: each method fetches a template by key from ExceptionMessage and,
 * when it takes arguments, fills them in with String.Format using the current culture. Methods
 * without arguments return the fetched template as is, so the template's placeholders must match
 * the arguments each method supplies.
 */
using System;
using System.Globalization;

namespace Ralsanex.Kernos.IO.RalleLix
{
    static class Messages
    {
        internal static string ModuleNotPresent(Address address)
        {
            string message = ExceptionMessage.GetString("ModuleNotPresentExceptionMessage");
            // The address fills placeholder {0} through its own formatting, since it is passed as
            // an object rather than as a string.
            return String.Format(CultureInfo.CurrentCulture, message, address);
        }


        internal static string LastPacketNotReadTotally()
        {
            return ExceptionMessage.GetString("InvalidOperationExceptionLastPacketNotReadTotally");
        }


        internal static string OffsetAndCountGreaterThanLength()
        {
            return ExceptionMessage.GetString("ArgumentExceptionOffsetAndCountGreaterThanLength");
        }


        internal static string IdentificationEepromBufferLengthNotValid(int length)
        {
            string message = ExceptionMessage.GetString("ArgumentExceptionIdentificationEepromBufferLengthNotValid");
            return String.Format(CultureInfo.CurrentCulture, message, length);
        }


        internal static string IncompatibleDriverVersion(Version version)
        {
            string message = ExceptionMessage.GetString("IncompatibleDriverVersionExceptionMessage");
            return String.Format(CultureInfo.CurrentCulture, message, version);
        }


        internal static string NumberOfBytesMultipleOf4()
        {
            return ExceptionMessage.GetString("ArgumentExceptionNumberOfBytesMultipleOf4");
        }


        internal static string DriverNotLoaded()
        {
            return ExceptionMessage.GetString("DriverNotLoadedExceptionMessage");
        }


        internal static string ModulePowerOff()
        {
            return ExceptionMessage.GetString("ModulePowerOffExceptionMessage");
        }


        internal static string NotConnected()
        {
            return ExceptionMessage.GetString("NotConnectedExceptionMessage");
        }


        internal static string DeviceError(int commandNumber, int commandError, int serviceError, int physicalError)
        {
            string message = ExceptionMessage.GetString("DeviceErrorExceptionMessage");
            // The four codes fill placeholders {0} to {3} in this order, so the template must use
            // that order.
            return String.Format(CultureInfo.CurrentCulture, message,
                commandNumber,
                commandError,
                serviceError,
                physicalError);
        }


        internal static string InvalidEmbeddedCode(int lineNumber, int codeLineSize, bool invalidChecksum, bool invalidFooter)
        {
            string message = ExceptionMessage.GetString("InvalidEmbeddedCodeExceptionMessage");
            // The two flags are formatted by bool's ToString, so they appear as True or False in
            // the message.
            return String.Format(CultureInfo.CurrentCulture, message, lineNumber, codeLineSize, invalidChecksum, invalidFooter);
        }


        internal static string AddressAlreadyReserved(Address address)
        {
            string message = ExceptionMessage.GetString("AddressAlreadyReservedExceptionMessage");
            // A null address is passed through as null, which String.Format writes as an empty
            // string. Any other address is turned to text with ToString(false) rather than its
            // default ToString.
            return String.Format(CultureInfo.CurrentCulture, message, address != null ?
                (object)address.ToString(false) : address);
        }


        internal static string SelririaPciError(SelririaPciError errorCode)
        {
            string message = ExceptionMessage.GetString("SelririaPciExceptionMessage");
            // The enum's name fills {0} and its numeric value fills {1}. For an undefined value,
            // ToString yields the number, so both placeholders show digits.
            return String.Format(CultureInfo.CurrentCulture, message, errorCode.ToString(), (int)errorCode);
        }
    }
}
