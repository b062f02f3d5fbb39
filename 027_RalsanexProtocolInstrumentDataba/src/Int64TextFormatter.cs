/*
 * Writes a long as decimal text on one line and reads it back with long.Parse; Version is fixed at
 * 1.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    internal sealed class Int64TextFormatter : IPrimitiveTextFormatter<long>
    {
        #region --- Constants ---

        // 2015-09-11 Version set to 1.
        private const uint VERSION = 1;

        #endregion

        #region --- Public Methods ---

        long IPrimitiveTextFormatter<long>.Read(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // Text beyond the long range, such as 9223372036854775808, throws OverflowException;
            // non-numeric text throws FormatException.
            return long.Parse(reader.ReadValue(serializerInfo));
        }

        void IPrimitiveTextFormatter<long>.Write(long value, AttributeWriter writer)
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
