/*
 * Decodes revision info from a response of at least four bytes.
 */
using System;
using Ralsanex.Mpc.Instruments.Optical;

namespace Ralsanex.Mpc.Instruments.Responses
{
    internal class GetRevisionNumberResponse : Response
    {
        private readonly RevisionInfo _info;

        #region Constructors

        public GetRevisionNumberResponse(byte[] response, MessageId messageId)
            : base(messageId)
        {
            _info = new RevisionInfo();
            // Bytes 2 and 3 are tens and units, so [1, 0, 2, 5] gives revision 25. A nonzero byte
            // 0 sets HighPowerDetector, and byte 1 is never read.
            _info.RevisionNumber = (response[2] * 10) + response[3];
            _info.HighPowerDetector = (response[0] != 0);
        }

        #endregion
        #region Properties

        public override Object Data {
            get { return _info; }
        }

        #endregion
    }
}
