/*
 * Stores a byte array as one Base64 text line and decodes it back with Convert; Version is fixed
 * at 1.
 */
using System;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    
    internal class ByteArrayTextFormatter : IPrimitiveTextFormatter<byte[]>
    {
        #region --- Constants ---

        // 2015-09-11 Version set to 1.
        private const uint VERSION = 1;

        #endregion

        #region --- Public Methods ---

        byte[] IPrimitiveTextFormatter<byte[]>.Read(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            // Text that is not valid Base64 throws FormatException.
            return Convert.FromBase64String(reader.ReadValue(serializerInfo));
        }

        void IPrimitiveTextFormatter<byte[]>.Write(byte[] value, AttributeWriter writer)
        {
            // {1, 2, 3} is written as AQID, and an empty array as empty text.
            writer.WriteLine(Convert.ToBase64String(value));
        }


        #endregion

        #region --- Public Properties ---

        public uint Version
        {
            get { return VERSION; }
        }

        #endregion
    }
}
