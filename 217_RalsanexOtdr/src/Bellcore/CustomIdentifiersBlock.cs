using System;
using System.IO;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr.Bellcore
{
	/// <summary>
	/// A class that represents business identifier of a Bellecore file
	/// </summary>
	public class CustomIdentifiersBlock: BaseBlock
	{
		/// <summary>
		/// A value that must be "CustomIdentifiers"
		/// </summary>
		public static string Id = "CustomIdentifiers";
		//storage of business identifier
		private CustomIDCollection customIDs = new CustomIDCollection();

		/// <summary>
		/// This is a class that reads the custom identifiers block of a Bellcore file
		/// </summary>
		/// <param name="binaryReader">
		/// A binary reader attached to the Bellcore file
		/// </param>
		public CustomIdentifiersBlock(BinaryReader binaryReader): base(binaryReader, Id)
		{
			this.binaryReader = binaryReader;
		}
		/// <summary>
		/// This is a class for writing the customer identifiers of a Bellecore file
		/// </summary>
		/// <param name="binaryWriter"></param>
		public CustomIdentifiersBlock(BinaryWriter binaryWriter): base(binaryWriter, Id)
		{
		}
		/// <summary>
		/// Gets/Sets the business identifier
		/// </summary>
		public CustomIDCollection CustomIDs { get { return this.customIDs; } set { this.customIDs = value; } }
		/// <summary>
		/// Extends the Read method.
		/// </summary>
		/// <remarks>
		/// Reads the custom identifiers section of the Bellcore file. Identifiers
		/// are mostly unused and similar to the general parameter block.
		/// </remarks>
		public override void Read()
		{
			long blockStart = this.SaveStartPosition();
			ReadBlockId();
			Int16 nCustIDs = binaryReader.ReadInt16();
			for (int i = 0; i < nCustIDs; i++) 
			{
				CustomID custom = new CustomID();
				custom.Name = binaryReader.ReadString();
                custom.Value = binaryReader.ReadString();
                CustomIDs.Add(custom);
			}
			this.SeekEndBlock(blockStart);
		}

        public override void Write()
        {
            base.Write();
            if (this.Version >= 200)
                this.binaryWriter.Write(BlockId);

            int nCustIDsStored = 0;

            if (this.CustomIDs != null)
                nCustIDsStored = this.customIDs.Count;

            binaryWriter.Write((Int16)nCustIDsStored);

            for (Int16 i = 0; i < nCustIDsStored; i ++)
            {
                CustomID custom = this.CustomIDs[i];
                binaryWriter.Write(custom.Name);
                binaryWriter.Write(custom.Value);
            }
            
            base.WriteEnd();
        }
	}
}
