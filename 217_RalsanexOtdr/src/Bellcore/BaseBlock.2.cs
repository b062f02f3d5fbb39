using System;
using System.Linq;
using System.IO;

namespace Ralsanex.Otdr.Bellcore
{	
	/// <summary>
	/// Base class for data blocks obtainted from a Bellcore file
	/// </summary>
	public abstract partial class BaseBlock
	{
		const string IdMisMatch = "Identifier mismatch";
		protected BinaryReader binaryReader;
		protected BinaryWriter binaryWriter;
		private string blockId = "";
		/// <summary>
		/// Number of bytes in the block
		/// </summary>
		protected uint blockSize;
		long blockStart = 0;
		protected long blockEnd = 0;
		
		/// <summary>
		/// Initialize a block for reading. This ctor should be used with implicit block, found at the beginning of the file
		/// </summary>
		/// <param name="binaryReader">The binary reader pointing at currently read position of the file</param>
		public BaseBlock (BinaryReader binaryReader)
		:this(binaryReader, null)
		{	
		}
		
		/// <summary>
		/// Initialize a block for reading with explicit block. Explicit block are preceded by an identifier
		/// If the indetifier in the file does not match the specified id, an exception will be thrown
		/// </summary>
		/// <param name="binaryReader">The binary reader pointing at currently read position of the file</param>
		/// <param name="blockId">The expected block Id</param>
		public BaseBlock (BinaryReader binaryReader, string blockId)
		{			
			this.binaryReader = binaryReader;
			this.blockId = blockId;
		}		

		/// <summary>
		/// Initialize a block for writing. This ctor should be used with implicit block, found at the beginning of the file
		/// </summary>
		/// <param name="binaryWriter">The binary writer pointing at currently written position of the file</param>
		public BaseBlock (BinaryWriter binaryWriter)
		:this(binaryWriter, null)
		{	
		}
		
		/// <summary>
		/// Initialize a block for writing with explicit block. Explicit block are preceded by an identifier
		/// If this indetifier is not written to the file, an exception will occur
		/// </summary>
		/// <param name="binaryWriter">The binary writer pointing at currently writen position of the file</param>
		/// <param name="blockId">block Id</param>
		public BaseBlock (BinaryWriter binaryWriter, string blockId)
		{			
			this.binaryWriter = binaryWriter;
			this.blockId = blockId;
		}				
		
		/// <summary>
		/// Reads the block contents from a file
		/// </summary>
		public virtual void Read ()
		{
		    blockStart = SaveStartPosition();
			ReadBlockId();
		}

		/// <summary>
		/// Writes the block contents to the file
		/// </summary>
		public virtual void Write ()
		{
			if(Version >= 200)
				binaryWriter.Write(blockId);

			blockStart = binaryWriter.BaseStream.Position;
			binaryWriter.Write(blockSize);
		}
		/// <summary>
		/// Writes the end of the block to a file
		/// </summary>
		public virtual void WriteEnd ()
		{
			if(Version >= 200)
				binaryWriter.Write((ushort)0);
				
			blockEnd = binaryWriter.BaseStream.Position;
			long size = blockEnd - blockStart;
			binaryWriter.BaseStream.Position = blockStart;
			binaryWriter.Write((uint)size);
			binaryWriter.BaseStream.Position = blockEnd;
		}

        protected long SaveStartPosition()
        {
			return binaryReader.BaseStream.Position - (blockId == null ? 0 : BaseFile.IdLength);
        }

		protected void ReadBlockId()
		{
			if (blockId == null)
				return;
			string id = BaseFile.NormalizeIdString(binaryReader.ReadChars(BaseFile.IdLength));
			if (id != blockId)
				throw new Exception(IdMisMatch + id + BlockId);
		}
		/// <summary>
		/// Position the file reading to the end of the block, with respect to the indicated
		/// size. This is useful for backwards compatibility.
		/// </summary>
		/// <param name="blockStart">Start position of the block in the file</param>
        protected void SeekEndBlock(long blockStart)
        {
            blockEnd = binaryReader.BaseStream.Position;
            if (Version >= 101) // there is only one spec, but in some file, there is empty space at the end of block
                binaryReader.BaseStream.Position = blockStart + blockSize;
        }
		
		/// <summary>
		/// Indicate whther the block .
		/// </summary>
		/// <value>
		/// Must always be set to <c>true</c> for blocks that are required.  Some like the
		/// <c>GenParamsBlock</c> have an inverted meaning of ImplicitBlock.
		/// </value>
		public bool ImplicitBlock { get; set; }
		/// <summary>
		/// 4 first letters of the block identifier, always uppercase.
		/// </summary>
		/// <value>
		/// Required field. The block is always preceded by this ASCII char string.  If the block is optional then
		/// the block is implicit (ImplicitBlock == true) and this title string will NOT be written to the file, 
		/// especially when the block is not written to the file.
		/// </value>
		public String BlockId { get { return blockId; } set { blockId = value.ToUpper(); } }
	}
}
