using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Ralsanex.FastReporter.HostApplication
{
    /// <summary>
    /// Conversions of texts the host stores or names files after.
    /// </summary>
    internal static class StringExtensions
    {
        /// <summary>
        /// Reads back a date written with DateTime.ToShortDateString (the trial start) in the same culture.
        /// </summary>
        internal static DateTime ConvertToDateTime(this string value) => DateTime.Parse(value, CultureInfo.CurrentCulture);

        /// <summary>
        /// The text with each character a Windows file name cannot hold replaced by an underscore.
        /// </summary>
        internal static string ValidateFileName(this string value) =>
            string.Join("_", value.Split(Path.GetInvalidFileNameChars().Union("\\/:*?\"<>|").ToArray()));
    }
}
