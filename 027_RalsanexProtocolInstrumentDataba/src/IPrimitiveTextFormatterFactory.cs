/*
 * Hands out text formatters for primitive types: one generic enum variant, two string variants,
 * and one each for bool, byte, the integers, double and byte arrays.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public interface IPrimitiveTextFormatterFactory
    {
        #region --- Public Methods ---

        /// <summary>
        /// PrimitiveTextFormatterFactory answers this with a formatter whose constructor passes an
        /// InvalidCastException to Guard.Throw when TEnum is not an enum.
        /// </summary>
        IPrimitiveTextFormatter<TEnum> CreateEnumTextFormatter<TEnum>();

        IPrimitiveTextFormatter<string> CreateStringTextFormatter();

        IPrimitiveTextFormatter<string> CreateStringUtf8TextFormatter();

        IPrimitiveTextFormatter<bool> CreateBooleanTextFormatter();

        IPrimitiveTextFormatter<byte> CreateByteTextFormatter();

        IPrimitiveTextFormatter<ushort> CreateUInt16TextFormatter();

        IPrimitiveTextFormatter<uint> CreateUInt32TextFormatter();

        IPrimitiveTextFormatter<ulong> CreateUInt64TextFormatter();

        IPrimitiveTextFormatter<short> CreateInt16TextFormatter();

        IPrimitiveTextFormatter<int> CreateInt32TextFormatter();

        IPrimitiveTextFormatter<long> CreateInt64TextFormatter();

        IPrimitiveTextFormatter<double> CreateDoubleTextFormatter();

        IPrimitiveTextFormatter<byte[]> CreateByteArrayTextFormatter();

        #endregion
    }
}
