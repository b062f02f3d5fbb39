namespace Ralsanex.Protocol.Design.Instrument.ObjectDelivery
{
    public partial class ObjectDeliveryReaderBlob
    {
        /// <summary>
        /// A byte array of the blob: its length (an Int32) and then its bytes.
        /// </summary>
        public byte[] ReadByteArray()
        {
            int length = ReadInt32();
            byte[] ret = new byte[length];
            System.Array.Copy(m_blob, m_currentOffset, ret, 0, length);
            m_currentOffset += length;
            return ret;
        }
    }
}
