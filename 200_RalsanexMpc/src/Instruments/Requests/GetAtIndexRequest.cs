/*
 * Request that carries one index byte; the (byte) cast keeps only the low 8 bits, so in an
 * unchecked context index 257 is sent as 1.
 */
namespace Ralsanex.Mpc.Instruments.Requests
{
    internal class GetAtIndexRequest : BasicRequest
    {
        int _index;

        #region Constructors

        public GetAtIndexRequest(MessageId messageId, int index)
            : base (messageId, 1)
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
