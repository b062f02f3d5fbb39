using System;
using System.IO;

namespace Ralsanex.Otdr.Bellcore
{	
	/// <summary>
	/// A class that represents the checksum block of a Bellcore file
	/// </summary>
	public class ChecksumBlock: BaseBlock 
	{
		/// <summary>
		/// A value that must be "Cksum"
		/// </summary>
		public static string Id = "Cksum";
		//storage of the check sum
		private UInt16 checkSum;

		/// <summary>
		/// This is a class that reads and creates the checksum at the end of the Bellcore file
		/// </summary>
		/// <param name="binaryReader">
		///  A binary reader attached to the Bellcore file
		/// </param>
		public ChecksumBlock(BinaryReader binaryReader): base(binaryReader, Id)
		{
		}
		/// <summary>
		/// This is a class for creating the checksum at the end of a Bellcore file
		/// </summary>
		/// <param name="binaryWriter">
		/// A binary writer attached to the Bellcore file
		/// </param>
		public ChecksumBlock(BinaryWriter binaryWriter): base(binaryWriter, Id)
		{
		}
		/// <summary>
		/// Get or set the checksum.
		/// </summary>
		/// <value>
		/// This value is not required and defaults to 0.
		/// This value should be set before the Write method is called.
		/// </value>
		[CLSCompliant(false)]
		public UInt16 CheckSum { get { return checkSum; } set { this.checkSum = value; } }
		/// <summary>
		/// Extends the class reading method .
		/// </summary>
		/// <remarks>
		/// Reads the checksum section of the Bellcore file
		/// </remarks>
		public override void Read()
		{
			long localblockStart = this.SaveStartPosition();
			ReadBlockId();
			this.CheckSum = binaryReader.ReadUInt16();
			this.SeekEndBlock(localblockStart);
		}
		/// <summary>
		/// Extends the class writing method.
		/// </summary>
		/// <remarks>
		/// Writes the checksum field.
		/// </remarks>
		public override void Write()
		{
			long localBlockEnd = binaryWriter.BaseStream.Position;
			binaryWriter.BaseStream.Position = 0;

			CrcCcitt crc = new CrcCcitt();
			byte[] data = new byte[localBlockEnd];
			binaryWriter.BaseStream.Read(data, 0, (int)localBlockEnd);
			this.checkSum = crc.ComputeCrc(data,0,(int)localBlockEnd);

			base.Write();

			if (Version >= 200)
				binaryWriter.Write(BlockId);
			
			binaryWriter.Write(this.CheckSum);

			base.WriteEnd();
		}
	}
}
