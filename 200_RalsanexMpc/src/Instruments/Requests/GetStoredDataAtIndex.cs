/*
 * Requests the stored measure at an index, sent as the four bytes BitConverter gives, in the
 * machine's byte order (little-endian on common hardware).
 */
using System;

namespace Ralsanex.Mpc.Instruments.Requests
{
    internal class GetStoredDataAtIndex : BasicRequest
    {
        private readonly int _index;

        #region Constructors

        public GetStoredDataAtIndex(int index)
            : base (MessageId.GetStoredMeasure, 4) // One int32
        {
            _index = index;
        }

        #endregion
        #region Extra Bytes

        protected override byte[] GetExtraBytes() {
            return BitConverter.GetBytes(_index);
        }

        #endregion
    }
}
