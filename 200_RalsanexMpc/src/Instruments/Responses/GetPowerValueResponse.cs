/*
 * Parses the first two response bytes as a sign-magnitude value in hundredths of a dBm and exposes
 * it through Data as a boxed double.
 */
using System;

namespace Ralsanex.Mpc.Instruments.Responses
{
    internal class GetPowerValueResponse : Response
    {
        private readonly double _powerValue;

        #region Constructors

        public GetPowerValueResponse(byte[] response, MessageId messageId)
            : base(messageId)
        {
            _powerValue = ParsePowerValuedBm(response, 0);
        }

        #endregion
        #region Properties

        public override Object Data {
            get { return _powerValue; }
        }

        #endregion
    }
}
