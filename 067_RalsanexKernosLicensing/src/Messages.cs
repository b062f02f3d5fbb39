/*
 * Central lookup of localized exception texts. ExceptionMessage fetches a named string from the
 * assembly's resources, and Messages gives each resource key its own method. UnknownDocumentType
 * and LicensingSystemVersionNotSupported format their argument into the template. The exception
 * classes call these both in constructors and from their Message overrides.
 */
using System.Globalization;

namespace Ralsanex.Kernos.Licensing
{
	internal static class ExceptionMessage
	{
		/// <summary>
		/// GetString without a culture argument resolves against the current UI culture; a name
		/// absent from the resources yields null rather than an exception.
		/// </summary>
		internal static string GetString(string name)
		{
			return global::Ralsanex.Kernos.Licensing.Properties.Resources.ResourceManager.GetString(name);
		}
	}

	internal static class Messages
	{
		internal static string ExecutionUnauthorized()
		{
			return ExceptionMessage.GetString("ExecutionUnauthorizedExceptionMessage");
		}

		internal static string UnknownKey()
		{
			return ExceptionMessage.GetString("UnknownKeyExceptionMessage");
		}

		internal static string InvalidKey()
		{
			return ExceptionMessage.GetString("InvalidKeyExceptionMessage");
		}

		internal static string UnknownDocumentType(string documentType)
		{
			// CurrentCulture controls how the argument is formatted, while the template itself was
			// picked by the UI culture.
			return string.Format(CultureInfo.CurrentCulture, ExceptionMessage.GetString("UnknownDocumentTypeExceptionMessage"), documentType);
		}

		internal static string LicensingSystemVersionNotSupported(int licensingSystemVersion)
		{
			return string.Format(CultureInfo.CurrentCulture, ExceptionMessage.GetString("LicensingSystemVersionNotSupportedExceptionMessage"), licensingSystemVersion);
		}

		internal static string DocumentCorrupted()
		{
			return ExceptionMessage.GetString("DocumentCorruptedExceptionMessage");
		}

		internal static string PlatformNotSupported()
		{
			return ExceptionMessage.GetString("PlatformNotSupportedExceptionMessage");
		}

		internal static string Storage()
		{
			return ExceptionMessage.GetString("StorageExceptionMessage");
		}

		internal static string InvalidSerialNumber()
		{
			return ExceptionMessage.GetString("InvalidSerialNumberExceptionMessage");
		}
	}
}
