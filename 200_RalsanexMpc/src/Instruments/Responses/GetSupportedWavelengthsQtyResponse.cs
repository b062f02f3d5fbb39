/*
 * Reads the supported wavelength count from the first response byte only, giving 0 to 255, exposed
 * as a boxed Int32 through Data.
 */
using System;

namespace Ralsanex.Mpc.Instruments.Responses
{
    internal class GetSupportedWavelengthsQtyResponse : Response
    {
        private readonly Int32 _qty;

        #region Constructors

        public GetSupportedWavelengthsQtyResponse(byte[] response, MessageId messageId)
            : base(messageId)
        {
            _qty = response[0];
        }

        #endregion
        #region Properties

        public override Object Data {
            get { return _qty; }
        }

        #endregion
    }
}
