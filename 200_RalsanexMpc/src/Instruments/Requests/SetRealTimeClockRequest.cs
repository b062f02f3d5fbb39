/*
 * Sets the device clock from a DateTime that Rtc converts to device ticks when the request is
 * built, not when it is sent.
 */
using System;

namespace Ralsanex.Mpc.Instruments.Requests
{
    internal class SetRealTimeClockRequest : BasicRequest
    {
        private readonly Int64 _ticks;

        #region Constructors

        public SetRealTimeClockRequest(DateTime dateTime)
            : base (MessageId.SetRealTimeClock, 4) // One int32
        {
            _ticks = Rtc.DateTimeToTicks(dateTime);
        }

        #endregion
        #region Extra Bytes

        protected override byte[] GetExtraBytes() {
            // Only the low 32 bits of the ticks are sent.
            return BitConverter.GetBytes((Int32)_ticks);
        }

        #endregion
    }
}
