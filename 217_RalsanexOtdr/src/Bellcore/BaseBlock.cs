/*
 * Reads and writes one block: a header of a block id, an Int16 version and an Int32 size, followed
 * by the block body. Reading subclasses get the version and size either from the stream, through
 * the first constructor, or from the caller. They implement Read and can wrap a body in
 * SaveStartPosition and SeekEndBlock so that any unread bytes are skipped. Writing runs
 * WriteHeader, then Write, then the body, then WriteEnd, which goes back and patches the real size
 * into the header.
 */
namespace Ralsanex.Otdr.Bellcore
{
    using System.IO;

    public abstract class BaseBlock
    {
        #region Members

        protected BinaryReader binaryReader;

        protected BinaryWriter binaryWriter;

        /// <summary>
        /// Stream offset where WriteHeader began; WriteEnd seeks from here to find the size field
        /// it overwrites.
        /// </summary>
        protected long blockHeaderPositionInStream;
        /// <summary>
        /// Stream offset recorded by Write; WriteEnd measures the block size from this mark.
        /// </summary>
        protected long blockPositionInStream;

        private short version;

        private int size;

        private string blockId;

        /// <summary>
        /// Reads version and size at once through the virtual InitializeBlock, so a subclass
        /// override runs before the subclass constructor body has run.
        /// </summary>
        public BaseBlock(BinaryReader binaryReader, string blockId)
        {
            this.binaryReader = binaryReader;
            this.blockId = blockId;
            this.InitializeBlock();
        }

        /// <summary>
        /// For a header already parsed elsewhere; the stream is not read here.
        /// </summary>
        public BaseBlock(BinaryReader binaryReader, string blockId, short version, int size)
        {
            this.binaryReader = binaryReader;
            this.blockId = blockId;
            this.version = version;
            this.size = size;
        }

        /// <summary>
        /// Only the writer is set; members that use binaryReader, such as SaveStartPosition or
        /// ReadBlockId, cannot be used on an instance built this way.
        /// </summary>
        public BaseBlock(BinaryWriter binaryWriter, string blockId)
        {
            this.binaryWriter = binaryWriter;
            this.blockId = blockId;
        }

        public abstract void Read();
        /// <summary>
        /// Returns true when an id is accepted. From version 200 on, the id is always read and
        /// replaces blockId unless it is empty. Below 200, only seekable streams are checked: a
        /// missing, empty or different id, or an end of stream, restores the position so the caller
        /// can read those bytes another way. A non-seekable stream returns false without reading
        /// anything.
        /// </summary>
        public bool ReadBlockId()
        {
            if (this.Version >= 200)
            {
                string idBlockVersion200 = this.binaryReader.ReadString();

                if (idBlockVersion200.Length != 0)
                {
                    this.blockId = idBlockVersion200;
                }

                return true;
            }
            else if (this.binaryReader.BaseStream.CanSeek)
            {
                long positionBlock = this.binaryReader.BaseStream.Position;
                string id;

                try
                {
                    id = this.binaryReader.ReadString();
                }
                catch (System.IO.EndOfStreamException)
                {
                    id = string.Empty;
                }

                if (id.Length == 0 || id != this.blockId)
                {
                    this.binaryReader.BaseStream.Position = positionBlock;
                    return false;
                }
                
                this.blockId = id;
                return true;
            }

            return false;
        }

        protected virtual void InitializeBlock()
        {
            this.Version = this.binaryReader.ReadInt16();
            this.Size = this.binaryReader.ReadInt32();
        }
        #endregion

        #region Properties

        public string BlockId
        {
            get
            {
                return this.blockId;
            }

            set
            {
                this.blockId = value;
            }
        }

        #endregion
        #region Methods

        public virtual void Write()
        {
            this.blockPositionInStream = this.binaryWriter.BaseStream.Position;
        }

        public virtual void WriteEnd()
        {
            long currentPosition = this.binaryWriter.BaseStream.Position;
            // Size counts only the bytes written since the mark set by Write, so bytes written
            // before that mark are excluded.
            this.Size = (int)(currentPosition - this.blockPositionInStream);

            // Example: with header start 100 and BlockId "Map", the seek lands at 100 + 3 + 1 + 2
            // = 106, the Int32 written by WriteHeader. This relies on one byte per id character
            // and a single terminator.
            this.binaryWriter.BaseStream.Seek(this.blockHeaderPositionInStream +
                this.BlockId.Length + 1 + // ID name with its terminating zero
                2, // Version
                SeekOrigin.Begin);

            this.binaryWriter.Write(this.Size);
            // Returns to the end so that later writes append after this block.
            this.binaryWriter.BaseStream.Seek(currentPosition, SeekOrigin.Begin);
        }

        /// <summary>
        /// The size written here is only a placeholder until WriteEnd overwrites it.
        /// </summary>
        public virtual void WriteHeader()
        {
            this.blockHeaderPositionInStream = this.binaryWriter.BaseStream.Position;
            this.binaryWriter.Write(this.BlockId);
            this.binaryWriter.Write(this.Version);
            this.binaryWriter.Write(this.Size);
        }
        #endregion

        #region Members

        public int Size
        {
            get
            {
                return this.size;
            }

            set
            {
                this.size = value;
            }
        }

        public short Version
        {
            get
            {
                return this.version;
            }

            set
            {
                this.version = value;
            }
        }

        /// <summary>
        /// Pair with SeekEndBlock. On a seekable stream it returns the current position. On a
        /// StreamCount it returns 0 and sets BytesRead to 0 instead, so that later reads are
        /// counted from here.
        /// </summary>
        protected long SaveStartPosition()
        {
            long result = 0;

            if (this.binaryReader.BaseStream.CanSeek)
            {
                result = this.binaryReader.BaseStream.Position;
            }
            else if (this.binaryReader.BaseStream is StreamCount)
            {
                StreamCount stream = (StreamCount)this.binaryReader.BaseStream;
                stream.BytesRead = 0;
            }

            return result;
        }

        /// <summary>
        /// Skips what the body left unread. Example: Size 50, with 30 bytes consumed since
        /// startPosition, skips 20. When r is not positive, nothing moves. On a StreamCount the
        /// remainder is read and discarded, because seeking is not available.
        /// </summary>
        protected void SeekEndBlock(long startPosition)
        {
            if (this.binaryReader.BaseStream.CanSeek)
            {
                long r = this.Size - (this.binaryReader.BaseStream.Position - startPosition);

                if (r > 0)
                {
                    this.binaryReader.BaseStream.Seek(r, SeekOrigin.Current);
                }
            }
            else if (this.binaryReader.BaseStream is StreamCount)
            {
                StreamCount stream = (StreamCount)this.binaryReader.BaseStream;
                long r = this.Size - stream.BytesRead;

                if (r > 0)
                {
                    this.binaryReader.ReadBytes((int)r);
                }
            }
        }
        #endregion
    }
}
