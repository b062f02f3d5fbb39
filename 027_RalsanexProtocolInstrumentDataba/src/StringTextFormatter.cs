/*
 * Stores a string as one line of Base64 over its Encoding.Default bytes through the
 * StringExtensions helpers, which return null or empty input unchanged; Version is fixed at 1.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    using Ralsanex.Protocol.Instrument.DatabaseTypes.StringExtensions;
    using System.Text;

    internal class StringTextFormatter : IPrimitiveTextFormatter<string>
    {
        #region --- Constants ---

        // 2015-09-11 Version set to 1.
        private const uint VERSION = 1;

        #endregion

        #region --- Public Methods ---

        string IPrimitiveTextFormatter<string>.Read(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // Text that is not valid Base64 throws FormatException.
            return (reader.ReadValue(serializerInfo).FromBase64String(System.Text.Encoding.Default));
        }

        void IPrimitiveTextFormatter<string>.Write(string value, AttributeWriter writer)
        {
            // With UTF-8 as the default encoding, Hi is written as SGk=.
            writer.WriteLine(value.ToBase64String(System.Text.Encoding.Default));
        }

        #endregion

        #region --- Public Properties ---

        public uint Version
        {
            get { return VERSION; }
        }

        #endregion
    }
}
