/*
 * Keeps a block whose contents are not interpreted: Read pulls its bytes raw into Data and Write
 * puts those bytes back. The one-argument reader constructor names the block with Id, and the
 * others take the name from the caller.
 */
using System;
using Ralsanex.Otdr.Exceptions;

namespace Ralsanex.Otdr.Bellcore
{
    public class UnknownBlock : BaseBlock
    {
        public UnknownBlock( System.IO.BinaryReader binaryReader ) : this( binaryReader, Id )
        {
        }

        public UnknownBlock( System.IO.BinaryReader binaryReader, string name ) : base( binaryReader, name )
        {
        }

        public UnknownBlock( System.IO.BinaryWriter binaryWriter, string name ) : base( binaryWriter, name )
        {
        }

        public static string Id = "Unknown";

        private byte[] data;
        public byte[] Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }

        public override void Read()
        {
            Int64 endBlockPosition = SaveStartPosition();

            bool foundId = ReadBlockId();

            // If the id was found, its characters plus one byte come off Size; a 7-character
            // BlockId with Size 100 leaves 92 data bytes. Otherwise all of Size is data.
            Int32 dataSize;
            if( foundId )
                dataSize = Size - ( BlockId.Length + 1 );
            else
                dataSize = Size;

            // With a dataSize of 0 or 1 nothing is read and data keeps its earlier value, null on
            // a new block, while SeekEndBlock is still called.
            if( dataSize > 1 )
                data = binaryReader.ReadBytes( dataSize );

            SeekEndBlock( endBlockPosition );
        }

        public override void Write()
        {
            base.Write();
            if( Version >= 200 )
            {
                binaryWriter.Write(BlockId);
            }

            binaryWriter.Write( data );
            
            WriteEnd();
        }
    }
}
