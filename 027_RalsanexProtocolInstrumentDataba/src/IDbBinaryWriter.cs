namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    using System;

    public interface IDbBinaryWriter : IDisposable
    {
        #region --- Public Methods ---

        /// <summary>
        /// Store a boolean value.
        /// </summary>
        /// <param name="value">value to serialize</param>
        void Write(bool value);

        /// <summary>
        /// Write byte array to binary writer.
        /// </summary>
        /// <param name="value">value to serialize</param>
        void Write(params byte[] value);

        /// <summary>
        /// Store an 8-bit value.
        /// </summary>
        /// <param name="value">value to serialize</param>
        void Write(byte value);

        /// <summary>
        /// Store a 16-bit unsigned value.
        /// </summary>
        /// <param name="value">value to serialize</param>
        void Write(ushort value);

        /// <summary>
        /// Store a 32-bit unsigned value.
        /// </summary>
        /// <param name="value">value to serialize</param>
        void Write(uint value);

        /// <summary>
        /// Store a 64-bit unsigned value.
        /// </summary>
        /// <param name="value">value to serialize</param>
        void Write(ulong value);

        /// <summary>
        /// Store a double value.
        /// </summary>
        /// <param name="value">value to serialize</param>
        void Write(double value);

        /// <summary>
        /// Store a 16-bit signed value.
        /// </summary>
        /// <param name="value">value to serialize</param>
        void Write(short value);

        /// <summary>
        /// Store a 32-bit signed value.
        /// </summary>
        /// <param name="value">value to serialize</param>
        void Write(int value);

        /// <summary>
        /// Store a 64-bit signed value.
        /// </summary>
        /// <param name="value">value to serialize</param>
        void Write(long value);

        #endregion
    }
}
