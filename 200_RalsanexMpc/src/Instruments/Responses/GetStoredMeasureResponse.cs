/*
 * Turns one stored-measure response into a power measure built by the injected factory.
 */
using System;
using Ralsanex.Mpc.Instruments.Models;

namespace Ralsanex.Mpc.Instruments.Responses
{
    internal class GetStoredMeasureResponse : Response
    {
        private readonly IMeasure _measure;

        #region Constructors

        public GetStoredMeasureResponse(byte[] response, MessageId messageId, IMeasureFactory measureFactory)
            : base(messageId)
        {
            // Layout is bytes 0-3 for clock ticks, 4-5 for wavelength in nm and 6-7 for
            // sign-magnitude hundredths of a dBm, so at least eight bytes are needed.
            var dateTime = Rtc.TicksToUtcDateTime(ParseInt32(response, 0));
            var wavelengthInNanometer = ParseInt16(response, 4);
            var powerInDbm = ParsePowerValuedBm(response, 6);
            // The device id is -1 and the kind Unknown because the bytes carry neither, and the
            // NaN limits stay NaN.
            _measure = measureFactory.CreatePowerMeasure(dateTime, -1, Optical.DetectorKind.Unknown, wavelengthInNanometer, powerInDbm, double.NaN, double.NaN);
        }

        #endregion
        #region Properties

        public override Object Data {
            get { return _measure; }
        }
        #endregion
    }
}
