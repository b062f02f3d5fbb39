/*
 * Reads the device clock from the first four response bytes, a little-endian tick count that Rtc
 * turns into a UTC DateTime, exposed boxed through Data.
 */
using System;

namespace Ralsanex.Mpc.Instruments.Responses
{
    internal class GetRealTimeClockResponse : Response
    {
        private readonly DateTime _dateTime;

        #region Constructors

        public GetRealTimeClockResponse(byte[] response, MessageId messageId)
            : base(messageId)
        {
            _dateTime = Rtc.TicksToUtcDateTime(ParseInt32(response, 0));
        }

        #endregion
        #region Properties

        public override Object Data {
            get { return _dateTime; }
        }

        #endregion
    }
}
