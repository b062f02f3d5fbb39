/*
 * Writes an int as decimal text on one line and reads it back with int.Parse; Version is fixed at
 * 1.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    internal class Int32TextFormatter : IPrimitiveTextFormatter<int>
    {
        #region --- Constants ---

        // 2015-09-11 Version set to 1.
        private const uint VERSION = 1;

        #endregion

        #region --- Public Methods ---

        int IPrimitiveTextFormatter<int>.Read(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // Values outside the int range, such as 3000000000, throw OverflowException; empty or
            // non-numeric text throws FormatException.
            return int.Parse(reader.ReadValue(serializerInfo));
        }

        void IPrimitiveTextFormatter<int>.Write(int value, AttributeWriter writer)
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
