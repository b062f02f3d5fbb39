/*
 * Turns a raw BLE frame into an IResponse. A frame holds two header bytes, a size byte and a
 * message id, followed by data. CheckValidAndComplete throws InvalidResponseException for a bad
 * header and IncompleteResponseException for a frame that is too short or whose size disagrees
 * with the message id. Parse then copies the data bytes and passes them to the IResponseFactory
 * from the IoC container.
 */
using System;

using DryIoc;

using Ralsanex.Common.Ioc;
using Ralsanex.Mpc.Instruments.Exceptions;
using Ralsanex.Mpc.Instruments.Responses;

namespace Ralsanex.Mpc.Instruments.Ble
{
    internal static class BleResponseParser
    {
        #region const members

        private const byte HDR_BYTE_0 = 0xaa;
        private const byte HDR_BYTE_1 = 0x55;
        private const int INDEX_HDR_BYTE_0 = 0;
        private const int INDEX_HDR_BYTE_1 = 1;
        private const int INDEX_DATA_SIZE = 2;
        private const int INDEX_MSG_ID = 3;
        private const int HDR_SIZE = 4;
        private const int INDEX_DATA = 4;
        #endregion
        #region public methods

        /// <summary>
        /// Converts a byte array to an instrument response.
        /// </summary>
        /// <param name="response">Byte array containing the instrument response serialized in bytes.</param>
        /// <returns>Instrument response.</returns>
        public static IResponse Parse(Byte[] response)
        {
            CheckValidAndComplete(response);

            // The message id byte alone picks the expected length and the factory's response type.
            MessageId msgId = (MessageId)response[INDEX_MSG_ID];
            // If GetResponseLength gives 5, the frame is 8 bytes and 4 bytes are copied from index
            // 4, which is everything after the message id.
            int resLen = msgId.GetResponseLength() - 1; // for the checksum
            byte[] responseData = new byte[resLen];
            Array.Copy(response, INDEX_DATA, responseData, 0, resLen);
            return IocManager.Container.Resolve<IResponseFactory>().FromBytes(responseData, msgId);
        }
        #endregion
        #region private methods

        private static void CheckValidAndComplete(Byte[] response)
        {
            // check it has valid header
            if (response == null ||
                response[INDEX_HDR_BYTE_0] != HDR_BYTE_0 ||
                response.Length > 1 && response[INDEX_HDR_BYTE_1] != HDR_BYTE_1)
            {
                throw new InvalidResponseException();
            }

            if(response.Length < HDR_SIZE)
            {
                throw new IncompleteResponseException();
            }

            // check its complete
            int dataLen = ((MessageId)response[INDEX_MSG_ID]).GetResponseLength();

            // The size byte must equal the byte count after it (Length minus 3) and also the
            // length that the message id expects.
            if(response.Length < HDR_SIZE
                || response.Length - (HDR_SIZE - 1) != response[INDEX_DATA_SIZE]
                || response[INDEX_DATA_SIZE] != dataLen)
            {
                throw new IncompleteResponseException();
            }
        }
        #endregion
    }
}
