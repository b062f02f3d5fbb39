/*
 * Writes a uint as decimal text on one line and reads it back with uint.Parse; Version is fixed at
 * 1.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    internal sealed class UInt32TextFormatter : IPrimitiveTextFormatter<uint>
    {
        #region --- Constants ---

        // 2015-09-11 Version set to 1.
        private const uint VERSION = 1;

        #endregion

        #region --- Public Methods ---

        uint IPrimitiveTextFormatter<uint>.Read(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // 4294967296 or any negative number throws OverflowException; empty or non-numeric
            // text throws FormatException.
            return uint.Parse(reader.ReadValue(serializerInfo));
        }

        void IPrimitiveTextFormatter<uint>.Write(uint value, AttributeWriter writer)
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
