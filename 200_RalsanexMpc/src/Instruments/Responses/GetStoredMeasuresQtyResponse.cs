/*
 * Reads the stored measure count from the first response byte only, so it ranges from 0 to 255,
 * exposed as a boxed Int32.
 */
using System;

namespace Ralsanex.Mpc.Instruments.Responses
{
    internal class GetStoredMeasuresQtyResponse : Response
    {
        private readonly Int32 _qty;

        #region Constructors

        public GetStoredMeasuresQtyResponse(byte[] response, MessageId messageId)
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
