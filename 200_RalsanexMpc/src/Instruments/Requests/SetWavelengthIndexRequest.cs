/*
 * Selects a wavelength by an index sent as a single payload byte, so only indexes 0 to 255 pass
 * the (byte) cast unchanged.
 */
namespace Ralsanex.Mpc.Instruments.Requests
{
    internal class SetWavelengthIndexRequest : BasicRequest
    {
        private int _index;

        #region Constructors

        public SetWavelengthIndexRequest(int index)
            : base(MessageId.SetWavelengthIndex, 1)
        {
            _index = index;
        }

        #endregion
        #region Extra Bytes

        protected override byte[] GetExtraBytes() {
            return new byte[1] { (byte)_index };
        }

        #endregion
    }
}
