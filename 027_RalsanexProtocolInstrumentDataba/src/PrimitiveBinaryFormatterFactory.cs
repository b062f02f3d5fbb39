/*
 * Public factory that constructs the internal binary formatter classes and returns them as
 * IPrimitiveBinaryFormatter references; since those classes implement Read and Write explicitly,
 * the interface is how callers reach them. Each call builds a new instance and nothing is cached.
 * The bool, byte, integer, double, byte-array and UTF-8 string formatters keep no fields, so one
 * instance of each can be reused across calls.
 */
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    [CoverageExcludeAttribute]
    public sealed class PrimitiveBinaryFormatterFactory : IPrimitiveBinaryFormatterFactory
    {
        #region --- Public Methods ---

        public IPrimitiveBinaryFormatter<TEnum> CreateEnumInt32BinaryFormatter<TEnum>()
        {
            // TEnum is neither constrained nor checked in any of the three enum methods; each only
            // constructs its formatter.
            return new EnumInt32BinaryFormatter<TEnum>();
        }

        public IPrimitiveBinaryFormatter<TEnum> CreateEnumUInt32BinaryFormatter<TEnum>()
        {
            return new EnumUInt32BinaryFormatter<TEnum>();
        }

        public IPrimitiveBinaryFormatter<TEnum> CreateEnumByteBinaryFormatter<TEnum>()
        {
            return new EnumByteBinaryFormatter<TEnum>();
        }

        public IPrimitiveBinaryFormatter<string> CreateStringBinaryFormatter()
        {
            return new StringBinaryFormatter();
        }

        public IPrimitiveBinaryFormatter<string> CreateStringUtf8BinaryFormatter()
        {
            // Layout is a UInt32 count of UTF-8 bytes, then the bytes; the count is in bytes, not
            // characters.
            return new StringUtf8BinaryFormatter();
        }

        public IPrimitiveBinaryFormatter<bool> CreateBooleanBinaryFormatter()
        {
            return new BooleanBinaryFormatter();
        }

        public IPrimitiveBinaryFormatter<byte> CreateByteBinaryFormatter()
        {
            return new ByteBinaryFormatter();
        }

        public IPrimitiveBinaryFormatter<ushort> CreateUInt16BinaryFormatter()
        {
            return new UInt16BinaryFormatter();
        }

        public IPrimitiveBinaryFormatter<uint> CreateUInt32BinaryFormatter()
        {
            return new UInt32BinaryFormatter();
        }

        public IPrimitiveBinaryFormatter<ulong> CreateUInt64BinaryFormatter()
        {
            return new UInt64BinaryFormatter();
        }

        public IPrimitiveBinaryFormatter<short> CreateInt16BinaryFormatter()
        {
            return new Int16BinaryFormatter();
        }

        public IPrimitiveBinaryFormatter<int> CreateInt32BinaryFormatter()
        {
            return new Int32BinaryFormatter();
        }

        public IPrimitiveBinaryFormatter<long> CreateInt64BinaryFormatter()
        {
            return new Int64BinaryFormatter();
        }

        public IPrimitiveBinaryFormatter<double> CreateDoubleBinaryFormatter()
        {
            return new DoubleBinaryFormatter();
        }

        public IPrimitiveBinaryFormatter<byte[]> CreateByteArrayBinaryFormatter()
        {
            // Layout is a UInt32 element count followed by the raw bytes, so an empty array costs
            // only the four-byte prefix.
            return new ByteArrayBinaryFormatter();
        }

        #endregion
    }
}
