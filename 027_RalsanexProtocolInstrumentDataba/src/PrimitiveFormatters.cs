using System;
using System.Text;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    #region Int32
    /// <summary>
    /// BinaryFormatter for Int32 Enum types
    /// </summary>
    /// <typeparam name="TEnum">The Enum type to format</typeparam>
    internal sealed class EnumInt32BinaryFormatter<TEnum> : IPrimitiveBinaryFormatter<TEnum>
    {
        TEnum IPrimitiveBinaryFormatter<TEnum>.Read(IDbBinaryReader reader)
        {
            // The value is read as Int32 and boxed before the cast to TEnum, since a generic
            // parameter cannot be cast straight from int.
            return (TEnum) (Object)(reader.ReadInt32());
        }
        void IPrimitiveBinaryFormatter<TEnum>.Write(TEnum value, IDbBinaryWriter writer)
        {
            writer.Write((Int32)(Object)value);
        }
    }
    #endregion
    #region UInt32
    /// <summary>
    /// BinaryFormatter for UInt32 Enum types
    /// </summary>
    /// <typeparam name="TEnum">The Enum type to format</typeparam>
    internal sealed class EnumUInt32BinaryFormatter<TEnum> : IPrimitiveBinaryFormatter<TEnum>
    {
        /// <summary>
        /// UInt32 enums are read as Int32 here as well; the cast from the boxed Int32 to TEnum goes
        /// through object.
        /// </summary>
        TEnum IPrimitiveBinaryFormatter<TEnum>.Read(IDbBinaryReader reader)
        {
            return (TEnum)(Object)(reader.ReadInt32());
        }
        void IPrimitiveBinaryFormatter<TEnum>.Write(TEnum value, IDbBinaryWriter writer)
        {
            // Unboxing to Int32 needs the boxed value to be exactly Int32.
            writer.Write((Int32)(Object)value);
        }
    }
    #endregion
    #region Byte formatters
    /// <summary>
    /// BinaryFormatter for Byte Enum types
    /// </summary>
    /// <typeparam name="TEnum">The Enum type to format</typeparam>
    internal sealed class EnumByteBinaryFormatter<TEnum> : IPrimitiveBinaryFormatter<TEnum>
    {
        TEnum IPrimitiveBinaryFormatter<TEnum>.Read(IDbBinaryReader reader)
        {
            // The byte is widened to int before boxing, so it is boxed as an Int32.
            return (TEnum)(Object)((int)reader.ReadByte());
        }
        void IPrimitiveBinaryFormatter<TEnum>.Write(TEnum value, IDbBinaryWriter writer)
        {
            // Unboxing to Int32 needs an Int32-typed value, and the result is then truncated to
            // one byte.
            writer.Write((Byte)(Int32)(Object)value);
        }
    }
    #endregion
    #region StringFormatters
    /// <summary>
    /// Handle string types
    /// </summary>
    internal sealed class StringBinaryFormatter : IPrimitiveBinaryFormatter<string>
    {
        string IPrimitiveBinaryFormatter<string>.Read(IDbBinaryReader reader)
        {
            // Layout is a uint byte count followed by the raw bytes. For example, "abc" in a
            // single-byte encoding becomes length 3 and then 3 bytes.
            uint length = reader.ReadUInt32();
            byte[] data = reader.ReadBytes((int)length);
            // Encoding.Default depends on the machine, so reading and writing must happen under
            // the same system encoding.
            return System.Text.Encoding.Default.GetString(data);
        }
        void IPrimitiveBinaryFormatter<string>.Write(string value, IDbBinaryWriter writer)
        {
            // The stored length counts encoded bytes, not characters.
            byte[] data = System.Text.Encoding.Default.GetBytes(value);
            //write header (actual size of string)
            writer.Write((uint)data.Length);
            writer.Write(data);
        }
    }
    #endregion
}
