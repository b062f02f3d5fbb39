/*
 * Base for parsed responses: subclasses decode bytes in their constructor and expose the result
 * through Data.
 */
using System;

namespace Ralsanex.Mpc.Instruments.Responses
{
    internal abstract class Response : Message, IResponse
    {
        #region Constructors

        protected Response(MessageId messageId)
            : base(messageId)
        {
        }

        #endregion
        #region Properties

        public abstract Object Data { get; }

        #endregion
        #region Static Methods

        /// <summary>
        /// The bytes are little-endian, and a top byte of 0x80 or more gives a negative value
        /// because the shift reaches the sign bit.
        /// </summary>
        protected static Int32 ParseInt32(byte[] response, int index)
        {
            return (response[index+3] << 24) + (response[index+2] << 16) + (response[index+1] << 8) + response[index+0];
        }

        /// <summary>
        /// Despite the name, the result is unsigned and ranges from 0 to 65535.
        /// </summary>
        protected static Int32 ParseInt16(byte[] response, int index)
        {
            return (response[index + 1] << 8) + response[index + 0];
        }

        protected static Double ParsePowerValuedBm(byte[] response, int index)
        {
            int powerValue = ParseInt16(response, index);
            
            double positiveValue = (powerValue & 0x7FFF) / 100.0;
            // A clear bit 15 means negative, so bytes 94 11 read as 0x1194 = 4500 and give -45.00,
            // while 94 91 gives +45.00.
            bool isNegative = (powerValue & 0x8000) == 0;

            return isNegative ? -positiveValue : positiveValue;
        }

        #endregion
    }
}
