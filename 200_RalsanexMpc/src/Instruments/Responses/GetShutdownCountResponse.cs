/*
 * Reads the shutdown count in seconds from the first four response bytes as a signed little-endian
 * Int32, exposed boxed through Data.
 */
using System;

namespace Ralsanex.Mpc.Instruments.Responses
{
    internal class GetShutdownCountResponse : Response
    {
        private readonly Int32 _seconds;

        #region Constructors

        public GetShutdownCountResponse(byte[] response, MessageId messageId)
            : base(messageId)
        {
            _seconds = ParseInt32(response, 0);
        }

        #endregion
        #region Properties

        public override Object Data {
            get { return _seconds; }
        }

        #endregion
    }
}
