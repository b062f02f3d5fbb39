using System;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// Text form of an enumeration: its numeric value in decimal, one value per line.
    /// </summary>
    internal sealed class EnumTextFormatter<TEnum> : IPrimitiveTextFormatter<TEnum>
    {
        #region --- Constants ---

        // 2015-09-11 Version set to 1.
        private const uint VERSION = 1;

        #endregion

        #region --- Constructors ---

        /// <summary>
        /// Rejects a non-enumeration type argument at construction, so Read and Write can assume an
        /// enumeration.
        /// </summary>
        public EnumTextFormatter()
        {
            if (typeof(TEnum).IsEnum == false)
            {
                Guard.Throw(new InvalidCastException("PrimitiveTextFormatterFactory::CreateEnumTextFormatter<TEnum> -> TEnum is not of type Enum"));
            }
        }

        #endregion

        #region --- Public Methods ---

        TEnum IPrimitiveTextFormatter<TEnum>.Read(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // Parsed as signed 64-bit, so a stored negative member value reads back.
            long value = long.Parse(reader.ReadValue(serializerInfo));
            TEnum formattedValue = (TEnum)Enum.ToObject(typeof(TEnum), value);

            // A number with no named member falls back to the first value listed by
            // Enum.GetValues, not to an error; a flags enumeration keeps combined values.
            if (Enum.IsDefined(typeof(TEnum), formattedValue) || typeof(TEnum).IsDefined(typeof(FlagsAttribute), false))
            {
                return formattedValue;
            }
            else
            {
                return (TEnum)Enum.GetValues(typeof(TEnum)).GetValue(0);
            }
        }

        void IPrimitiveTextFormatter<TEnum>.Write(TEnum value, AttributeWriter writer)
        {
            // Format "D" writes the number, not the name, which is what Read parses back.
            writer.WriteLine(Enum.Format(typeof(TEnum), value, "D"));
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
