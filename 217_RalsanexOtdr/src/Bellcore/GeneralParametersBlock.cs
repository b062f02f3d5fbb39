/*
 * Holds the general descriptive parameters of a trace, such as codes, identifiers, locations,
 * operator and comment, and moves them to and from a binary stream. Read and Write handle the same
 * fields in the same order. The fiber type and user offset distance are present only when Version
 * is at least 200. Text fields use the BinaryReader and BinaryWriter string format: a length
 * prefix followed by the encoded characters.
 */
using System;
using System.IO;
using Ralsanex.Otdr;

namespace Ralsanex.Otdr.Bellcore
{
	public class GeneralParametersBlock : BaseBlock
	{
		public GeneralParametersBlock(BinaryReader binaryReader) : base(binaryReader, GeneralParametersBlock.Id)
		{
		}

		public GeneralParametersBlock(BinaryWriter binaryWriter) : base(binaryWriter, GeneralParametersBlock.Id)
		{
			// Only the writer constructor seeds the two code fields, as the ASCII bytes 'B','C'
			// and 'E','N', so a new block can be written without setting them. The reader
			// constructor leaves them null until Read.
			currentDataCode = new byte[] { (byte)'B', (byte)'C' };
			languageCode = new byte[] { (byte)'E', (byte)'N' };
        }
		
		public static string Id = "GenParams";
		
		byte[] languageCode;
		public byte[] LanguageCode
		{
			get
			{
				return languageCode;
			}
			set
			{
				// Rejects any array that is not exactly two bytes, because Write emits it raw and
				// Read always takes two bytes back.
				if(value.Length != 2){
					throw new ArgumentException("Language Code must be 2 byte long.", "value");
				}
				languageCode = value;
			}
		}
		
		string cableId;
		public string CableId
		{
			get { return cableId; }
			set { cableId = value; }
		}
		
		string fiberId;
		public string FiberId
		{
			get { return fiberId; }
			set { fiberId = value; }
		}
		
		Int16 fiberType;
		public Int16 FiberType
		{
			get { return fiberType; }
			set { fiberType = value; }
		}
		
		Int16 nominalWavelength;
		public Int16 NominalWavelength
		{
			get { return nominalWavelength; }
			set { nominalWavelength = value; }
		}
		
		string originatingLocation;
		public string OriginatingLocation
		{
			get { return originatingLocation; }
			set { originatingLocation = value; }
		}
		
		string terminatingLocation;
		public string TerminatingLocation
		{
			get { return terminatingLocation; }
			set { terminatingLocation = value; }
		}
		
		string cableCode;
		public string CableCode
		{
			get { return cableCode; }
			set { cableCode = value; }
		}
		
		byte[] currentDataCode;
		public byte[] CurrentDataCode
		{
			get
			{
				return currentDataCode;
			}
			set
			{
				// Same two-byte rule as LanguageCode, but reported with a plain Exception rather
				// than ArgumentException.
				if(value.Length != 2){
					throw new Exception("Current Data Code must be 2 byte long");
				}
				currentDataCode = value;
			}
		}
		
		Int32 userOffset;
		public Int32 UserOffset
		{
			get { return userOffset; }
			set { userOffset = value; }
		}
		
		Int32 userOffsetDistance;
		public Int32 UserOffsetDistance
		{
			get { return userOffsetDistance; }
			set { userOffsetDistance = value; }
		}
		
		string operatorA;
		public string OperatorA
		{
			get { return operatorA; }
			set { operatorA = value; }
		}
		
		string comment;
		public string Comment
		{
			get { return comment; }
			set { comment = value; }
		}
		
		/// <summary>
		/// Assigns the backing fields directly, so the two-byte checks in the setters are not
		/// involved. ReadBytes(2) returns fewer bytes only at the end of the stream.
		/// </summary>
		public override void Read()
		{
			Int64 startPosition = SaveStartPosition();
			
			ReadBlockId();
			languageCode = binaryReader.ReadBytes(2);
			cableId = binaryReader.ReadString();
			fiberId = binaryReader.ReadString();
			// Older blocks lack the fiber type, so it keeps its default of 0.
			if(Version >= 200)
			{
				fiberType = binaryReader.ReadInt16();
			}
			nominalWavelength = binaryReader.ReadInt16();
			originatingLocation = binaryReader.ReadString();
			terminatingLocation = binaryReader.ReadString();
			cableCode = binaryReader.ReadString();
			currentDataCode = binaryReader.ReadBytes(2);
			userOffset = binaryReader.ReadInt32();
			if(Version >= 200)
			{
				userOffsetDistance = binaryReader.ReadInt32();
			}
			operatorA = binaryReader.ReadString();
			comment = binaryReader.ReadString();
			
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
			
			// The codes go out raw and the strings through Write(string), which throws on null, so
			// every string property must be set before Write.
			binaryWriter.Write(languageCode);
			binaryWriter.Write(cableId);
			binaryWriter.Write(fiberId);
			if(Version >= 200)
			{
				binaryWriter.Write(fiberType);
			}
			binaryWriter.Write(nominalWavelength);
			binaryWriter.Write(originatingLocation);
			binaryWriter.Write(terminatingLocation);
			binaryWriter.Write(cableCode);
			binaryWriter.Write(currentDataCode);
			binaryWriter.Write(userOffset);
			if(Version >= 200)
			{
				binaryWriter.Write(userOffsetDistance);
			}
			binaryWriter.Write(operatorA);
			binaryWriter.Write(comment);
			
			base.WriteEnd();
		}
	}
}
