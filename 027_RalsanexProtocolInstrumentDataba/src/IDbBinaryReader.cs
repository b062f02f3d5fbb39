namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    using System;
    using System.IO;

    public interface IDbBinaryReader : IDisposable
    {
        #region --- Public Methods ---

        /// <summary>
        /// Retrieve a boolean value.  This will consume sizeof(bool) worth of data.
        /// </summary>
        /// <returns>boolean value (if true, then value is true, else false).</returns>
        bool ReadBoolean();

        /// <summary>
        /// Retrieve a byte data block.  This will consume sizeof(byte) * size worth of data.
        /// </summary>
        /// <param name="size">number of bytes to retrieve.</param>
        /// <returns>byte[size] or empty, if there is no more data available</returns>
        byte[] ReadBytes(int size);

        /// <summary>
        /// Retrieve a 8 bit unsigned value.  This will consume sizeof(byte) worth of data.
        /// </summary>
        /// <returns>8-bit unsigned var</returns>
        byte ReadByte();

        /// <summary>
        /// Retrieve a 16 bit unsigned value.  This will consume sizeof(ushort) worth of data.
        /// </summary>
        /// <returns>16-bit unsigned value</returns>
        ushort ReadUInt16();

        /// <summary>
        /// Retrieve a 32 bit unsigned value.  This will consume sizeof(uint) worth of data.
        /// </summary>
        /// <returns>32-bit unsigned value</returns>
        uint ReadUInt32();

        /// <summary>
        /// Retrieve a 64 bit unsigned value.  This will consume sizeof(ulong) worth of data.
        /// </summary>
        /// <returns>64-bit unsigned value</returns>
        ulong ReadUInt64();

        /// <summary>
        /// Retrieve a double value.  This will consume sizeof(double) worth of data.
        /// </summary>
        /// <returns>double value</returns>
        double ReadDouble();

        /// <summary>
        /// Retrieve a 16 bit signed value.  This will consume sizeof(short) worth of data.
        /// </summary>
        /// <returns>16-bit signed value</returns>
        short ReadInt16();

        /// <summary>
        /// Retrieve a 32 bit signed value.  This will consume sizeof(int) worth of data.
        /// </summary>
        /// <returns>32-bit signed value</returns>
        int ReadInt32();

        /// <summary>
        /// Retrieve a 64 bit signed value.  This will consume sizeof(long) worth of data.
        /// </summary>
        /// <returns>64-bit signed value</returns>
        long ReadInt64();

        #endregion

        #region --- Public Properties ---

        /// <summary>
        /// Setting Position moves the read point, letting a caller look ahead and go back.
        /// </summary>
        long Position { get; set; }

        Stream BaseStream { get; }

        #endregion
    }
}
