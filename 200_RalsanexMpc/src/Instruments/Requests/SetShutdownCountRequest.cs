/*
 * Sends a shutdown count in seconds as the 4-byte payload, in BitConverter's machine byte order,
 * with no range check on the value.
 */
using System;

namespace Ralsanex.Mpc.Instruments.Requests
{
    internal class SetShutdownCountRequest : BasicRequest
    {
        private readonly Int32 _seconds;

        #region Constructors

        public SetShutdownCountRequest(Int32 seconds)
            : base (MessageId.SetShutdownCount, 4) // One int32
        {
            _seconds = seconds;
        }

        #endregion
        #region Extra Bytes

        protected override byte[] GetExtraBytes() {
            return BitConverter.GetBytes(_seconds);
        }

        #endregion
    }
}
