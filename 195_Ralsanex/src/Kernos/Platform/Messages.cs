/*
 * Builds localized exception texts by looking up a resource name through
 * ExceptionMessage.GetString and, where needed, putting the module address into the text's first
 * placeholder using the current culture.
 */
using System.Text;
using System.Globalization;

namespace Ralsanex.Kernos.Platform
{
    internal static class Messages
    {
        internal static string NotEnoughPowerError()
        {
            const string stringName = "NotEnoughPowerExceptionMessage";
            string message = ExceptionMessage.GetString(stringName);

            return message;
        }
        internal static string InvalidModuleAddress(string address)
        {
            const string stringName = "InvalidModuleAddressExceptionMessage";
            string message = ExceptionMessage.GetString(stringName);

            // The address fills placeholder {0}; a null address is inserted as an empty string,
            // and text with no placeholder is returned unchanged.
            return string.Format(CultureInfo.CurrentCulture, message, address);
        }
        internal static string RemotingNotAuthorized(string address)
        {
            const string stringName = "RemotingNotAuthorizedExceptionMessage";
            string message = ExceptionMessage.GetString(stringName);

            return string.Format(CultureInfo.CurrentCulture, message, address);
        }
    }
}
