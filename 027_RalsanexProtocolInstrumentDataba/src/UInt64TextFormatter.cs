/*
 * Writes a ulong as decimal text on one line and reads it back with ulong.Parse; Version is fixed
 * at 1.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    internal sealed class UInt64TextFormatter : IPrimitiveTextFormatter<ulong>
    {
        #region --- Constants ---

        // 2015-09-11 Version set to 1.
        private const uint VERSION = 1;

        #endregion

        #region --- Public Methods ---

        ulong IPrimitiveTextFormatter<ulong>.Read(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // 18446744073709551616 or any negative number throws OverflowException; empty or
            // non-numeric text throws FormatException.
            return ulong.Parse(reader.ReadValue(serializerInfo));
        }

        void IPrimitiveTextFormatter<ulong>.Write(ulong value, AttributeWriter writer)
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
