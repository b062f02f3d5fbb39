/*
 * Writes a double as one text line in round-trip form and parses it back with double.Parse;
 * Version is fixed at 1.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    internal sealed class DoubleTextFormatter : IPrimitiveTextFormatter<double>
    {
        #region --- Constants ---

        // 2015-09-11 Version set to 1.
        private const uint VERSION = 1;

        #endregion

        #region --- Public Methods ---

        double IPrimitiveTextFormatter<double>.Read(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // Parse and ToString("R") both follow the current culture, so reading back needs the
            // same decimal separator as writing; text such as abc throws FormatException.
            return double.Parse(reader.ReadValue(serializerInfo));
        }

        void IPrimitiveTextFormatter<double>.Write(double value, AttributeWriter writer)
        {
            // The round-trip format keeps every digit, so a read-back value matches the written one.
            writer.WriteLine(value.ToString("R"));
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
