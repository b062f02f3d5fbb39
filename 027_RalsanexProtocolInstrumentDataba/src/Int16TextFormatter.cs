/*
 * Writes a short as decimal text on one line and reads it back with short.Parse; Version is fixed
 * at 1.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    internal class Int16TextFormatter : IPrimitiveTextFormatter<short>
    {
        #region --- Constants ---

        // 2015-09-11 Version set to 1.
        private const uint VERSION = 1;

        #endregion

        #region --- Public Methods ---

        short IPrimitiveTextFormatter<short>.Read(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // Only -32768 to 32767 parse: 40000 throws OverflowException, and empty or non-numeric
            // text throws FormatException.
            return short.Parse(reader.ReadValue(serializerInfo));
        }

        void IPrimitiveTextFormatter<short>.Write(short value, AttributeWriter writer)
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
