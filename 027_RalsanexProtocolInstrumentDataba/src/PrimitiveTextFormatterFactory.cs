/*
 * Public factory that constructs the internal text formatter classes and returns them as
 * IPrimitiveTextFormatter references, through which their explicitly implemented Read and Write
 * are reached. Each call builds a new instance; every formatter returned holds only its constant
 * Version of 1, so instances can be reused.
 */
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    [CoverageExcludeAttribute]
    public sealed class PrimitiveTextFormatterFactory : IPrimitiveTextFormatterFactory
    {
        #region --- Public Methods ---

        public IPrimitiveTextFormatter<TEnum> CreateEnumTextFormatter<TEnum>()
        {
            // The EnumTextFormatter constructor runs here, so a non-enum TEnum reaches Guard.Throw
            // at creation rather than on first read.
            return new EnumTextFormatter<TEnum>();
        }

        public IPrimitiveTextFormatter<string> CreateStringTextFormatter()
        {
            // Base64 over Encoding.Default bytes, whereas the UTF-8 variant below always encodes
            // with UTF-8.
            return new StringTextFormatter();
        }

        public IPrimitiveTextFormatter<string> CreateStringUtf8TextFormatter()
        {
            return new StringUtf8TextFormatter();
        }

        public IPrimitiveTextFormatter<bool> CreateBooleanTextFormatter()
        {
            // Writes True or False.
            return new BooleanTextFormatter();
        }

        public IPrimitiveTextFormatter<byte> CreateByteTextFormatter()
        {
            return new ByteTextFormatter();
        }

        public IPrimitiveTextFormatter<ushort> CreateUInt16TextFormatter()
        {
            return new UInt16TextFormatter();
        }

        public IPrimitiveTextFormatter<uint> CreateUInt32TextFormatter()
        {
            return new UInt32TextFormatter();
        }

        public IPrimitiveTextFormatter<ulong> CreateUInt64TextFormatter()
        {
            return new UInt64TextFormatter();
        }

        public IPrimitiveTextFormatter<short> CreateInt16TextFormatter()
        {
            return new Int16TextFormatter();
        }

        public IPrimitiveTextFormatter<int> CreateInt32TextFormatter()
        {
            return new Int32TextFormatter();
        }

        public IPrimitiveTextFormatter<long> CreateInt64TextFormatter()
        {
            return new Int64TextFormatter();
        }

        public IPrimitiveTextFormatter<double> CreateDoubleTextFormatter()
        {
            // Writes with the round-trip R format.
            return new DoubleTextFormatter();
        }

        public IPrimitiveTextFormatter<byte[]> CreateByteArrayTextFormatter()
        {
            return new ByteArrayTextFormatter();
        }

        #endregion
    }
}
