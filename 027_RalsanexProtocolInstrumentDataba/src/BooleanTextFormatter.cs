/*
 * Writes a bool as one text line using ToString, which gives True or False, and reads it back with
 * bool.Parse; Version is fixed at 1.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    internal sealed class BooleanTextFormatter : IPrimitiveTextFormatter<bool>
    {
        #region --- Constants ---

        // 2015-09-11 Version set to 1.
        private const uint VERSION = 1;

        #endregion

        #region --- Public Methods ---

        bool IPrimitiveTextFormatter<bool>.Read(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // Parse ignores case and surrounding white space; any other text, such as 1, throws
            // FormatException.
            return bool.Parse(reader.ReadValue(serializerInfo));
        }

        void IPrimitiveTextFormatter<bool>.Write(bool value, AttributeWriter writer)
        {
            writer.WriteLine(value.ToString());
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
