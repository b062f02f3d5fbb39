/*
 * Sends a power offset as a signed 4-byte count of hundredths, so 0.29 becomes 29.
 */
using System;

namespace Ralsanex.Mpc.Instruments.Requests
{
    internal class SetPowerOffsetRequest : BasicRequest
    {
        private readonly double _offset;

        #region Constructors

        public SetPowerOffsetRequest(double offset)
            : base(MessageId.SetPowerOffset, 4) // One Int32
        {
            _offset = offset;
        }

        #endregion
        #region Extra Bytes

        protected override byte[] GetExtraBytes()
        {
            // The decimal step avoids the double product 28.999..., which would truncate to 28,
            // and a NaN offset throws OverflowException here.
            int valueInCentiBm = (int)((decimal)_offset * 100m);
            return BitConverter.GetBytes(valueInCentiBm);
        }

        #endregion
    }
}
