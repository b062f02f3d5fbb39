/*
 * Builds the Bluetooth and USB byte frames for a request. Both frames carry the message id
 * followed by a payload. A subclass fixes the payload length in its constructor and supplies the
 * bytes by overriding GetExtraBytes. A plain instance sends the id with no payload.
 */
using System;

namespace Ralsanex.Mpc.Instruments.Requests
{
    internal class BasicRequest : Message, IRequest
    {
        /// <summary>
        /// Payload length that both serializers allocate for. GetExtraBytes must return at least
        /// this many bytes, and any bytes beyond it are ignored.
        /// </summary>
        private readonly int _nbExtraBytes;

        private const int USB_INDEX_MSG_ID  = 0;
        private const int USB_HDR_SIZE      = 1;
        private const int USB_INDEX_DATA    = 1;

        private const Byte BLUETOOTH_HDR_BYTE_0     = 0xAA;
        private const Byte BLUETOOTH_HDR_BYTE_1     = 0x55;
        private const int BLUETOOTH_INDEX_HDR_BYTE_0 = 0;
        private const int BLUETOOTH_INDEX_HDR_BYTE_1 = 1;
        private const int BLUETOOTH_INDEX_DATA_SIZE  = 2;
        private const int BLUETOOTH_INDEX_MSG_ID     = 3;
        private const int BLUETOOTH_HDR_SIZE         = 4;
        private const int BLUETOOTH_INDEX_DATA       = BLUETOOTH_HDR_SIZE;

        #region Constructors

        public BasicRequest(MessageId messageId)
            : this(messageId, 0)
        {
        }

        protected BasicRequest(MessageId messageId, int nbExtraBytes)
            : base(messageId)
        {
            _nbExtraBytes = nbExtraBytes;
        }

        #endregion
        #region IRequest

        /// <summary>
        /// The frame is AA 55, then a size byte counting the id plus the payload, then the id, then
        /// the payload. For example, a 4-byte payload gives an 8-byte frame with size byte 5.
        /// </summary>
        public byte[] BleSerialize()
        {
            var buffer = new byte[BLUETOOTH_HDR_SIZE + _nbExtraBytes];
            buffer[BLUETOOTH_INDEX_HDR_BYTE_0] = BLUETOOTH_HDR_BYTE_0;
            buffer[BLUETOOTH_INDEX_HDR_BYTE_1] = BLUETOOTH_HDR_BYTE_1;
            buffer[BLUETOOTH_INDEX_DATA_SIZE]  = (Byte)(1 + _nbExtraBytes); // 1 byte for ID + N extra byte
            buffer[BLUETOOTH_INDEX_MSG_ID]     = (Byte)Id;

            if (_nbExtraBytes > 0)
            {
                byte[] extraBytes = GetExtraBytes();
                for (int j = 0; j < _nbExtraBytes; j++)
                {
                    buffer[BLUETOOTH_INDEX_DATA + j] = extraBytes[j];
                }
            }

            return buffer;
        }

        public byte[] UsbSerialize()
        {
            byte[] buffer;

            // With no payload the frame is padded to two bytes, the id then 0x00. Otherwise it is
            // the id followed directly by the payload with no length byte, so a 4-byte payload
            // gives 5 bytes.
            if (_nbExtraBytes > 0)
            {
                buffer = new byte[USB_HDR_SIZE + _nbExtraBytes];
            }
            else
            {
                buffer = new byte[USB_HDR_SIZE + 1];
            }

            buffer[USB_INDEX_MSG_ID] = (byte)Id;
            // This only matters for an empty payload, since the copy below overwrites it
            // otherwise.
            buffer[USB_INDEX_DATA] = 0x00;

            if (_nbExtraBytes > 0)
            {
                byte[] extraBytes = GetExtraBytes();

                for (int j = 0; j < _nbExtraBytes; j++)
                {
                    buffer[USB_INDEX_DATA + j] = extraBytes[j];
                }
            }

            return buffer;
        }

        #endregion
        #region Extra Bytes

        protected virtual byte[] GetExtraBytes()
        {
            return new byte[0];
        }

        #endregion
    }
}
