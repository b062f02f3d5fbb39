/*
 * Records which blocks a file contains and drives reading and writing of the whole set. Reading
 * takes the entry count and reads one id per entry. For each id it creates the matching block
 * class, or UnknownBlock if the id is not recognised, and stores it under that id. It then moves
 * past the map and asks every stored block to Read its body. Writing emits the map header, then
 * each present block's header in a fixed order, patches the map size, and then writes each block's
 * body in that same order.
 */
using System;
using System.IO;

using System.Collections.Generic;

namespace Ralsanex.Otdr.Bellcore
{
	public class MapBlock : BaseBlock
	{
		public MapBlock(BinaryReader binaryReader) : base(binaryReader, MapBlock.Id)
		{
		}
		
		public MapBlock(BinaryReader binaryReader, Int64 startPosition) : base(binaryReader, MapBlock.Id)
		{
			this.startPosition = startPosition;
		}
		
		/// <summary>
		/// Used when the caller has already read the count. A non-zero numberOfBlocks makes Read
		/// skip reading it again.
		/// </summary>
		public MapBlock(BinaryReader binaryReader, Int16 version, Int32 size, Int32 numberOfBlocks) : base(binaryReader, MapBlock.Id, version, size)
		{
			this.numberOfBlocks = numberOfBlocks;
		}
		
		public MapBlock(BinaryWriter binaryWriter) : base(binaryWriter, MapBlock.Id)
		{
		}
		
		public static readonly string Id = "Map";
		
		/// <summary>
		/// Set only by the constructor that takes it; otherwise it is 0 when handed to
		/// SeekEndBlock.
		/// </summary>
		Int64 startPosition;
		int numberOfBlocks = 0;
		
		/// <summary>
		/// Keyed by block id, so a repeated id in the map makes Dictionary.Add throw
		/// ArgumentException.
		/// </summary>
		Dictionary<string, BaseBlock> baseBlockList = new Dictionary<string, BaseBlock>();
		public Dictionary<string, BaseBlock> BaseBlockList
		{
			get { return baseBlockList; }
		}

		public override void Read()
		{
			if(numberOfBlocks == 0)
			{
				numberOfBlocks = binaryReader.ReadUInt16();
			}
			// The stored count includes the map block itself, which has no entry in this loop, so
			// a count of 4 yields three ids. Write keeps this rule by storing Count + 1.
			for(Int32 i = 0; i < numberOfBlocks-1; i++)
			{
				string blockId = binaryReader.ReadString();
				if(GeneralParametersBlock.Id == blockId)
				{
					baseBlockList.Add(blockId, new GeneralParametersBlock(binaryReader));
				}
				else if(SuppliersParametersBlock.Id == blockId)
				{
					baseBlockList.Add(blockId, new SuppliersParametersBlock(binaryReader));
				}
				else if(FixedParametersBlock.Id == blockId)
				{
					baseBlockList.Add(blockId, new FixedParametersBlock(binaryReader));
				}
				else if(KeyEventsBlock.Id == blockId)
				{
					baseBlockList.Add(blockId, new KeyEventsBlock(binaryReader));
				}
				else if(LinkParametersBlock.Id == blockId)
				{
					baseBlockList.Add(blockId, new LinkParametersBlock(binaryReader));
				}
				else if(DataPointsBlock.Id == blockId)
				{
					baseBlockList.Add(blockId, new DataPointsBlock(binaryReader));
				}
				else if(CustomIdentifiersBlock.Id == blockId)
				{
					baseBlockList.Add(blockId, new CustomIdentifiersBlock(binaryReader));
				}
				else if(ChecksumBlock.Id == blockId)
				{
					baseBlockList.Add(blockId, new ChecksumBlock(binaryReader));
				}
				else if(DorlerexAdditionalInfoBlock.Id == blockId)
				{
					baseBlockList.Add(blockId, new DorlerexAdditionalInfoBlock(binaryReader));
				}
				else
				{
					baseBlockList.Add(blockId, new UnknownBlock(binaryReader, blockId));
				}
			}
			// Runs after all entries are consumed and before any block's own Read.
			SeekEndBlock(startPosition);
			
			foreach(BaseBlock block in baseBlockList.Values)
			{
				block.Read();
			}
		}
		
		public override void WriteHeader()
		{
			blockHeaderPositionInStream = binaryWriter.BaseStream.Position;
			// block id (optional)
			if(Version >= 200)
			{
				binaryWriter.Write(BlockId);
			}
			
			binaryWriter.Write(Version);
			binaryWriter.Write(Size);
		}
		
		public override void WriteEnd()
		{
			// block id (optional) 7
			// block version (2) 2
			
			long blockStartPosition = blockHeaderPositionInStream;
			long currentPosition = binaryWriter.BaseStream.Position;
			// Size counts the bytes from blockPositionInStream up to the current end of written
			// data.
			Size = (int)(currentPosition - blockPositionInStream);
			if(Version >= 200)
			{
				// The size field sits after the id string and the two-byte version. BinaryWriter
				// prefixes a short id with one length byte, so for "Map" the offset is 3 + 1 + 2 =
				// 6.
				binaryWriter.BaseStream.Seek(blockStartPosition + BlockId.Length + 1 + 2, SeekOrigin.Begin);
			}
			else
			{
				// Without an id, the size follows the version directly, 2 bytes in.
				binaryWriter.BaseStream.Seek(blockStartPosition + 2, SeekOrigin.Begin);
			}
			
			binaryWriter.Write(Size);
			// Returning to the saved end makes the following block data append after the map
			// instead of overwriting it.
			binaryWriter.BaseStream.Seek(currentPosition, SeekOrigin.Begin);
		}
		
		public override void Write()
		{
			WriteHeader();
			
			// One more than the stored blocks, matching the count minus one loop in Read.
			binaryWriter.Write((Int16)(baseBlockList.Count + 1));

			// Headers go out in a fixed order whatever order the dictionary enumerates in, with
			// the checksum block last. Absent blocks are skipped.
			if(baseBlockList.ContainsKey(GeneralParametersBlock.Id))
			{
				baseBlockList[GeneralParametersBlock.Id].WriteHeader();
			}
			if(baseBlockList.ContainsKey(SuppliersParametersBlock.Id))
			{
				baseBlockList[SuppliersParametersBlock.Id].WriteHeader();	
			}
			if(baseBlockList.ContainsKey(FixedParametersBlock.Id))
			{
				baseBlockList[FixedParametersBlock.Id].WriteHeader();				
			}
			if(baseBlockList.ContainsKey(KeyEventsBlock.Id))
			{
				baseBlockList[KeyEventsBlock.Id].WriteHeader();				
			}
			if(baseBlockList.ContainsKey(LinkParametersBlock.Id))
			{
				baseBlockList[LinkParametersBlock.Id].WriteHeader();				
			}
			if(baseBlockList.ContainsKey(DataPointsBlock.Id))
			{
				baseBlockList[DataPointsBlock.Id].WriteHeader();				
			}
			if(baseBlockList.ContainsKey(CustomIdentifiersBlock.Id))
			{
				baseBlockList[CustomIdentifiersBlock.Id].WriteHeader();				
			}
			if(baseBlockList.ContainsKey(DorlerexAdditionalInfoBlock.Id))
			{
				baseBlockList[DorlerexAdditionalInfoBlock.Id].WriteHeader();				
			}
			if(baseBlockList.ContainsKey(UnknownBlock.Id))
			{
				baseBlockList[UnknownBlock.Id].WriteHeader();				
			}
			if(baseBlockList.ContainsKey(ChecksumBlock.Id))
			{
				baseBlockList[ChecksumBlock.Id].WriteHeader();				
			}
			
			// The map's size is patched once every entry header is in the stream and before any
			// body is written.
			WriteEnd();
			
			// write block data
			if(baseBlockList.ContainsKey(GeneralParametersBlock.Id))
			{
				// Bodies follow in the same order as the headers, so the n-th header written
				// describes the n-th body.
				baseBlockList[GeneralParametersBlock.Id].Write();
			}
			if(baseBlockList.ContainsKey(SuppliersParametersBlock.Id))
			{
				baseBlockList[SuppliersParametersBlock.Id].Write();	
			}
			if(baseBlockList.ContainsKey(FixedParametersBlock.Id))
			{
				baseBlockList[FixedParametersBlock.Id].Write();				
			}
			if(baseBlockList.ContainsKey(KeyEventsBlock.Id))
			{
				baseBlockList[KeyEventsBlock.Id].Write();				
			}
			if(baseBlockList.ContainsKey(LinkParametersBlock.Id))
			{
				baseBlockList[LinkParametersBlock.Id].Write();				
			}
			if(baseBlockList.ContainsKey(DataPointsBlock.Id))
			{
				baseBlockList[DataPointsBlock.Id].Write();				
			}
			if(baseBlockList.ContainsKey(CustomIdentifiersBlock.Id))
			{
				baseBlockList[CustomIdentifiersBlock.Id].Write();				
			}
			if(baseBlockList.ContainsKey(DorlerexAdditionalInfoBlock.Id))
			{
				baseBlockList[DorlerexAdditionalInfoBlock.Id].Write();				
			}
			if(baseBlockList.ContainsKey(UnknownBlock.Id))
			{
				baseBlockList[UnknownBlock.Id].Write();				
			}
			if(baseBlockList.ContainsKey(ChecksumBlock.Id))
			{
				baseBlockList[ChecksumBlock.Id].Write();				
			}
			
			return;
		}
	}
}
