/*
 * Holds the landmark list of a link and writes it to a binary stream after an optional block id:
 * an Int32 count, then each landmark's fields in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Ralsanex.Otdr.Bellcore
{
	public class LinkParametersBlock : BaseBlock
	{
		public LinkParametersBlock(BinaryReader binaryReader) : base(binaryReader, LinkParametersBlock.Id)
		{
		}

		public LinkParametersBlock(BinaryWriter binaryWriter) : base(binaryWriter, LinkParametersBlock.Id)
		{
		}
		
		public static string Id = "LnkParams";
		
		List<LandMark> landMarks = new List<LandMark>();
		public List<LandMark> LandMarks
		{
			get { return landMarks; }
			set { landMarks = value; }
		}
		
		public override void Read()
		{
			Int64 startPosition = SaveStartPosition();
					
			SeekEndBlock(startPosition);
		}
		public override void Write()
		{
			base.Write();
			
			// block id (optional)
			if(Version >= 200)
			{
				binaryWriter.Write(BlockId);
			}
			
			// LandMarks.Count is an int, so the count takes four bytes.
			binaryWriter.Write(LandMarks.Count);
			for(Int16 i = 0; i < LandMarks.Count; i++)
			{
				// Location takes eight bytes. Code and UnitsOfSheathMarkerLeaving go out raw with
				// no length, and Comment is length-prefixed and must be non-null.
				LandMark landMark = LandMarks[i];
				binaryWriter.Write(landMark.Number);
				binaryWriter.Write(landMark.Code);
				binaryWriter.Write(landMark.Location);
				binaryWriter.Write(landMark.RelatedEventNumber);
				binaryWriter.Write(landMark.Longitude);
				binaryWriter.Write(landMark.Latitude);
				binaryWriter.Write(landMark.FiberCorrection);
				binaryWriter.Write(landMark.SheatMarkerEntering);
				binaryWriter.Write(landMark.SheatMarkerLeaving);
				binaryWriter.Write(landMark.UnitsOfSheathMarkerLeaving);
				binaryWriter.Write(landMark.ModeFieldDiameterLeaving);
				binaryWriter.Write(landMark.Comment);
			}
			
			WriteEnd();
		}
	}
}
