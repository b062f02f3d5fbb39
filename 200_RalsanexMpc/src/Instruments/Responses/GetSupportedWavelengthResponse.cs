/*
 * Reads one wavelength as an unsigned 16-bit little-endian value from 0 to 65535, stored as a
 * double, so Data must be unboxed as double.
 */
using System;

namespace Ralsanex.Mpc.Instruments.Responses
{
    internal class GetSupportedWavelengthResponse : Response
    {
        private readonly double _wavelength;

        #region Constructors

        public GetSupportedWavelengthResponse(byte[] response, MessageId messageId)
            : base(messageId)
        {
            _wavelength = ParseInt16(response, 0);
        }

        #endregion
        #region Properties

        public override Object Data {
            get { return _wavelength; }
        }

        #endregion
    }
}
