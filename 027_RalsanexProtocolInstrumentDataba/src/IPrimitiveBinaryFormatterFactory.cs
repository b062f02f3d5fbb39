/*
 * Hands out binary formatters for primitive types: three generic enum variants, two string
 * variants, and one each for bool, byte, the signed and unsigned integers, double and byte arrays.
 */
namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    public interface IPrimitiveBinaryFormatterFactory
    {
        #region --- Public Methods ---

        /// <summary>
        /// TEnum carries no constraint in these three enum methods, so any type argument compiles.
        /// </summary>
        IPrimitiveBinaryFormatter<TEnum> CreateEnumInt32BinaryFormatter<TEnum>();

        IPrimitiveBinaryFormatter<TEnum> CreateEnumUInt32BinaryFormatter<TEnum>();

        IPrimitiveBinaryFormatter<TEnum> CreateEnumByteBinaryFormatter<TEnum>();

        IPrimitiveBinaryFormatter<string> CreateStringBinaryFormatter();

        /// <summary>
        /// PrimitiveBinaryFormatterFactory answers this with a formatter that writes a UInt32 byte
        /// count and then the UTF-8 bytes.
        /// </summary>
        IPrimitiveBinaryFormatter<string> CreateStringUtf8BinaryFormatter();

        IPrimitiveBinaryFormatter<bool> CreateBooleanBinaryFormatter();

        IPrimitiveBinaryFormatter<byte> CreateByteBinaryFormatter();

        IPrimitiveBinaryFormatter<ushort> CreateUInt16BinaryFormatter();

        IPrimitiveBinaryFormatter<uint> CreateUInt32BinaryFormatter();

        IPrimitiveBinaryFormatter<ulong> CreateUInt64BinaryFormatter();

        IPrimitiveBinaryFormatter<short> CreateInt16BinaryFormatter();

        IPrimitiveBinaryFormatter<int> CreateInt32BinaryFormatter();

        IPrimitiveBinaryFormatter<long> CreateInt64BinaryFormatter();

        IPrimitiveBinaryFormatter<double> CreateDoubleBinaryFormatter();

        IPrimitiveBinaryFormatter<byte[]> CreateByteArrayBinaryFormatter();

        #endregion
    }
}
