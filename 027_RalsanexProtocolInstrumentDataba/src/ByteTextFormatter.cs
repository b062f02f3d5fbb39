/*
 * Writes a byte as decimal text on one line and parses it back with byte.Parse; Version is fixed
 * at 1.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    internal sealed class ByteTextFormatter : IPrimitiveTextFormatter<byte>
    {
        #region --- Constants ---

        // 2015-09-11 Version set to 1.
        private const uint VERSION = 1;

        #endregion

        #region --- Public Methods ---

        byte IPrimitiveTextFormatter<byte>.Read(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // Only 0 to 255 parse: 256 throws OverflowException, and non-numeric text throws
            // FormatException.
            return byte.Parse(reader.ReadValue(serializerInfo));
        }

        void IPrimitiveTextFormatter<byte>.Write(byte value, AttributeWriter writer)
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
