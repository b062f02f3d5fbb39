/*
 * Writes a ushort as decimal text on one line and reads it back with ushort.Parse; Version is
 * fixed at 1.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    internal sealed class UInt16TextFormatter : IPrimitiveTextFormatter<ushort>
    {
        #region --- Constants ---

        // 2015-09-11 Version set to 1.
        private const uint VERSION = 1;

        #endregion

        #region --- Public Methods ---

        ushort IPrimitiveTextFormatter<ushort>.Read(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // A negative number such as -1 throws OverflowException, as does 65536; empty or
            // non-numeric text throws FormatException.
            return ushort.Parse(reader.ReadValue(serializerInfo));
        }

        void IPrimitiveTextFormatter<ushort>.Write(ushort value, AttributeWriter writer)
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
