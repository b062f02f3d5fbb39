namespace Ralsanex.Protocol.Instrument.DatabaseTypes.StringExtensions
{
    using System.Text;
    public static class StringExtensionsClass
    {
        /// <summary>
        /// Encode a string with the given encoding and return the result as a Base64 string.
        /// Null or empty strings are returned unchanged.
        /// </summary>
        /// <param name="value">string to be encoded</param>
        /// <param name="encoding">Type of encoding we would like to use (e.g. UTF8, Unicode, etc.).</param>
        /// <returns>encoded string</returns>
        public static string ToBase64String(this string value, Encoding encoding)
        {
            // Null and empty pass through untouched, so callers still get null or empty back.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            byte[] bytes = encoding.GetBytes(value);
            return System.Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Decode a Base64 string and return its bytes read with the given encoding.
        /// Null or empty strings are returned unchanged.
        /// </summary>
        /// <param name="value">string to be decoded </param>
        /// <param name="encoding">encoding used to read the decoded bytes</param>
        /// <returns>decoded string</returns>
        public static string FromBase64String(this string value, Encoding encoding)
        {
            // Null and empty are not decoded; anything else must be valid Base64 or Convert
            // throws.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            byte[] bytes = System.Convert.FromBase64String(value);
            return encoding.GetString(bytes);
        }
    }
}
