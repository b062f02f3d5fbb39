/*
 * Sends a minimum power fail level as a 4-byte count of hundredths.
 */
using System;

namespace Ralsanex.Mpc.Instruments.Requests
{
    internal class SetMinPowerFailRequest : BasicRequest
    {
        private readonly double _fail;

        #region Constructors

        public SetMinPowerFailRequest(double fail)
            : base (MessageId.SetMinPowerFail, 4) // One Int32
        {
            _fail = fail;
        }

        #endregion
        #region Extra Bytes

        protected override byte[] GetExtraBytes() {
            // Going through decimal turns -0.29 into -29, where double math gives -28.999... and
            // truncates to -28. The cast truncates toward zero, and NaN throws OverflowException.
            var valueInCentiBm = (Int32)((decimal)_fail * 100m);
            return BitConverter.GetBytes(valueInCentiBm);
        }
        
        #endregion
    }
}
