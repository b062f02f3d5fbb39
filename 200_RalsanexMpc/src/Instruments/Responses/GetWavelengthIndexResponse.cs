/*
 * Reads the current wavelength index from the first response byte only, 0 to 255, exposed as a
 * boxed Int32 through Data.
 */
using System;

namespace Ralsanex.Mpc.Instruments.Responses
{
    internal class GetWavelengthIndexResponse : Response
    {
        private readonly Int32 _index;

        #region Constructors

        public GetWavelengthIndexResponse(byte[] response, MessageId messageId)
            : base(messageId)
        {
            _index = response[0];
        }

        #endregion
        #region Properties

        public override Object Data {
            get { return _index; }
        }

        #endregion
    }
}
