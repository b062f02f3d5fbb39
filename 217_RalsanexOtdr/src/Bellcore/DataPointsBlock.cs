using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace Ralsanex.Otdr.Bellcore
{	
	/// <summary>
	/// A class that represents the data of a Bellcore file
	/// </summary>
	public class DataPointsBlock: BaseBlock
	{
		/// <summary>
		/// A value that must be "DataPts"
		/// </summary>
		public static string Id = "DataPts";
		//storage of the number of data points
		int numberOfDataPoints;
		//storage of the pulse width factor table
		List<ScaleFactor> listFactor = new List<ScaleFactor>();
		/// <summary>
		/// This is a class that reads the data block of a Bellcore file
		/// </summary>
		/// <param name="binaryReader">
		/// A binary reader attached to the Bellcore file
		/// </param>
		public DataPointsBlock(BinaryReader binaryReader) : base(binaryReader, Id)
		{
		}
		/// <summary>
		/// This is a class for writing the data block to a Bellcore file
		/// </summary>
		/// <param name="binaryWriter">
		/// A binary writer attached to the Bellcore file
		/// </param>
		public DataPointsBlock(BinaryWriter binaryWriter): base(binaryWriter, Id)
		{
		}
		/// <summary>
		/// Gets/Sets the number of data points in each pulse width
		/// </summary>
		public int NumberOfDataPoints { set { this.numberOfDataPoints = value; } get { return this.numberOfDataPoints; } }
		//storage of the scale factor list
		/// <summary>
		/// Gets/Sets the scale factor list 
		/// </summary>
		public List<ScaleFactor> ListFactor { get { return listFactor; } set { listFactor=value; } }
		/// <summary>
		/// Extends the Read method.
		/// </summary>
		/// <remarks>
		/// Reads the data points section of the Bellcore file.  Which consists of the number of scale factors
		/// and an inner loop to read a variable length number of scale factors. Each scale factor
		/// has the element of the number of data points in the scale factor. This is useful because
		/// each scale factor has its own total number of data points to process.  The total 
		/// number of data points is then read and used to process the data within the dynamic range 
		/// of the instrument.
		/// </remarks>
		public override void Read()
		{
			long blockStart = this.SaveStartPosition();
            ReadBlockId();
			NumberOfDataPoints = binaryReader.ReadInt32();
			Int16 nScaleFactor = binaryReader.ReadInt16();
			for(int i=0; i<nScaleFactor; i++)
			{
				ScaleFactor scale=new ScaleFactor();
				scale.TotalDataPoints = binaryReader.ReadInt32();
				scale.ScaleFactorUsed = binaryReader.ReadInt16();
				long available = binaryReader.BaseStream.Length - binaryReader.BaseStream.Position;
				if (scale.TotalDataPoints < 0 || (long)scale.TotalDataPoints * 2 > available)
					throw new InvalidDataException("Invalid number of data points: " + scale.TotalDataPoints);
				byte[] dataBytes = binaryReader.ReadBytes(scale.TotalDataPoints * 2);
				scale.Data = new ushort[scale.TotalDataPoints];
				Buffer.BlockCopy(dataBytes, 0, scale.Data, 0, dataBytes.Length);

				listFactor.Add(scale);
			}
			this.SeekEndBlock(blockStart);
		}

        public override void Write()
        {
            base.Write();
            if (this.Version >= 200)
                this.binaryWriter.Write(BlockId);

            this.binaryWriter.Write(this.NumberOfDataPoints);

            this.binaryWriter.Write((Int16)this.listFactor.Count);

            for (Int16 i = 0; i < this.listFactor.Count; i++)
            {
                ScaleFactor scale = this.listFactor[i];
                this.binaryWriter.Write(scale.TotalDataPoints);
                this.binaryWriter.Write(scale.ScaleFactorUsed);
                byte[] dataBytes = new byte[scale.TotalDataPoints*2];
                Buffer.BlockCopy(scale.Data, 0, dataBytes,0, dataBytes.Length);
                this.binaryWriter.Write(dataBytes);
            }
            this.WriteEnd();
        }
	}
}
