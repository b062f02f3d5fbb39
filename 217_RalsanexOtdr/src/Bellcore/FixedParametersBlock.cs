/*
 * Holds the fixed acquisition parameters of a trace and converts them between object form and a
 * binary stream. Read and Write walk the same field sequence in the same order. Both skip five
 * groups of fields when Version is below 200: the offset and range distances, the average time,
 * the trace type and the window coordinates. The pulse-width table is stored as an Int16 count
 * followed by that many entries. Both directions bracket the fields with calls into BaseBlock,
 * which owns the reader or writer, the version and the block id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ralsanex.Otdr;

namespace Ralsanex.Otdr.Bellcore
{
	public class FixedParametersBlock : BaseBlock
	{
		public FixedParametersBlock(BinaryReader binaryReader) : base(binaryReader, FixedParametersBlock.Id)
		{
		}

		public FixedParametersBlock(BinaryWriter binaryWriter) : base(binaryWriter, FixedParametersBlock.Id)
		{
		}
		
		/// <summary>
		/// Passed to the base constructor as this block's id, and used by MapBlock as the key that
		/// selects this class.
		/// </summary>
		public static string Id = "FxdParams";

		uint dateTimeStamp;
        [CLSCompliant(false)]
		public UInt32 DateTimeStamp
		{
			get { return dateTimeStamp; }
			set { dateTimeStamp = value; }
		}
		
		/// <summary>
		/// Stored as exactly two raw bytes with no length prefix. Write emits the array unchanged,
		/// so it must be non-null and two bytes long for Read to stay aligned.
		/// </summary>
		byte[] unitsOfDistance;
		public byte[] UnitsOfDistance
		{
			get { return unitsOfDistance; }
			set { unitsOfDistance = value; }
		}
		
		short actualWavelength;
		public Int16 ActualWavelength
		{
			get { return actualWavelength; }
			set { actualWavelength = value; }
		}
		
		int acquisitionOffset;
		public Int32 AcquisitionOffset
		{
			get { return acquisitionOffset; }
			set { acquisitionOffset = value; }
		}
		
		int acquisitionOffsetDistance;
		public Int32 AcquisitionOffsetDistance
		{
			get { return acquisitionOffsetDistance; }
			set { acquisitionOffsetDistance = value; }
		}
		
		/// <summary>
		/// Read appends one entry per table row to this list, and Write takes the stored count from
		/// its Count.
		/// </summary>
		List<PulseWidthInfo> pulseWidthInfo = new List<PulseWidthInfo>();
		public List<PulseWidthInfo> PulseWidthInfo
		{
			get { return pulseWidthInfo; }
			set { pulseWidthInfo = value; }
		}
		
		int groupIndex;
		public Int32 GroupIndex
		{
			get { return groupIndex; }
			set { groupIndex = value; }
		}
		
		short backscatterCoefficient;
		public Int16 BackscatterCoefficient
		{
			get { return backscatterCoefficient; }
			set { backscatterCoefficient = value; }
		}
		
		int numberOfAverage;
		public Int32 NumberOfAverage
		{
			get { return numberOfAverage; }
			set { numberOfAverage = value; }
		}
		
		ushort averageTime;
        [CLSCompliant(false)]
		public ushort AverageTime
		{
			get { return averageTime; }
			set { averageTime = value; }
		}
		
		int acquisitionRange;
		public Int32 AcquisitionRange
		{
			get { return acquisitionRange; }
			set { acquisitionRange = value; }
		}
		
		int acquisitionRangeDistance;
		public Int32 AcquisitionRangeDistance
		{
			get { return acquisitionRangeDistance; }
			set { acquisitionRangeDistance = value; }
		}
		
		int frontPanelOffset;
		public Int32 FrontPanelOffset
		{
			get { return frontPanelOffset; }
			set { frontPanelOffset = value; }
		}
		
		ushort noiseFloorLevel;
        [CLSCompliant(false)]
		public ushort NoiseFloorLevel
		{
			get { return noiseFloorLevel; }
			set { noiseFloorLevel = value; }
		}
		
		short noiseFloorScaleFactor;
		public Int16 NoiseFloorScaleFactor
		{
			get { return noiseFloorScaleFactor; }
			set { noiseFloorScaleFactor = value; }
		}
		
		ushort powerOffsetFirstPoint;
        [CLSCompliant(false)]
		public ushort PowerOffsetFirstPoint
		{
			get { return powerOffsetFirstPoint; }
			set { powerOffsetFirstPoint = value; }
		}
		
		ushort lossThreshold;
        [CLSCompliant(false)]
		public ushort LossThreshold
		{
			get { return lossThreshold; }
			set { lossThreshold = value; }
		}
		
		ushort reflectanceThreshold;
        [CLSCompliant(false)]
		public ushort ReflectanceThreshold
		{
			get { return reflectanceThreshold; }
			set { reflectanceThreshold = value; }
		}
		
		ushort endOfFiberThreshold;
        [CLSCompliant(false)]
		public ushort EndOfFiberThreshold
		{
			get { return endOfFiberThreshold; }
			set { endOfFiberThreshold = value; }
		}
		
		byte[] traceType;
		public byte[] TraceType
		{
			get { return traceType; }
			set { traceType = value; }
		}
		
		/// <summary>
		/// Read creates this only when Version is at least 200. For older versions it stays null,
		/// and Write touches it only under the same version test.
		/// </summary>
		WindowCoordinates windowCoordinates;
		public WindowCoordinates WindowCoordinates
		{
			get { return windowCoordinates; }
			set { windowCoordinates = value; }
		}
		
		/// <summary>
		/// Consumes fields strictly in file order, since each value begins where the previous one
		/// ended. Swapping any two reads corrupts every later value.
		/// </summary>
		public override void Read()
		{
			Int64 startPosition = SaveStartPosition();
			
			ReadBlockId();
			DateTimeStamp = binaryReader.ReadUInt32();
			UnitsOfDistance = binaryReader.ReadBytes(2);
			ActualWavelength = binaryReader.ReadInt16();
			AcquisitionOffset = binaryReader.ReadInt32();
			// Version-gated fields are absent in older blocks, so skipping the read keeps the
			// following fields aligned, and the property keeps its default of 0.
			if(Version >= 200)
			{
				AcquisitionOffsetDistance = binaryReader.ReadInt32();
			}
			// A count of 0 or less leaves the loop unrun. Each entry takes 10 bytes, 2 for the
			// width and 4 each for spacing and point count, so 3 entries occupy 30 bytes after the
			// count.
			Int16 numberPulseWidthEntries = binaryReader.ReadInt16();
			for(Int16 i = 0; i < numberPulseWidthEntries; i++)
			{
				PulseWidthInfo newPulseWidth = new PulseWidthInfo();
				newPulseWidth.PulseWidth = binaryReader.ReadInt16();
				newPulseWidth.DataSpacing = binaryReader.ReadInt32();
				newPulseWidth.NumberOfDataPoints = binaryReader.ReadInt32();
				
				PulseWidthInfo.Add(newPulseWidth);
			}
			GroupIndex = binaryReader.ReadInt32();
			BackscatterCoefficient = binaryReader.ReadInt16();
			NumberOfAverage = binaryReader.ReadInt32();
			if(Version >= 200)
			{
				AverageTime = binaryReader.ReadUInt16();
			}
			AcquisitionRange = binaryReader.ReadInt32();
			if(Version >= 200)
			{
				AcquisitionRangeDistance = binaryReader.ReadInt32();
			}
			FrontPanelOffset = binaryReader.ReadInt32();
			NoiseFloorLevel = binaryReader.ReadUInt16();
			NoiseFloorScaleFactor = binaryReader.ReadInt16();
			PowerOffsetFirstPoint = binaryReader.ReadUInt16();
			LossThreshold = binaryReader.ReadUInt16();
			ReflectanceThreshold = binaryReader.ReadUInt16();
			EndOfFiberThreshold = binaryReader.ReadUInt16();
			// TraceType and the four Int32 window coordinates end a version 200 block. For earlier
			// versions the fields end at EndOfFiberThreshold.
			if(Version >= 200)
			{
				TraceType = binaryReader.ReadBytes(2);
				windowCoordinates = new WindowCoordinates();
				windowCoordinates.X1 = binaryReader.ReadInt32();
				windowCoordinates.Y1 = binaryReader.ReadInt32();
				windowCoordinates.X2 = binaryReader.ReadInt32();
				windowCoordinates.Y2 = binaryReader.ReadInt32();
			}
			
			// Receives the position saved on entry and leaves placing the stream after this block
			// to BaseBlock.
			SeekEndBlock(startPosition);
		}
		
		/// <summary>
		/// Mirrors Read field for field. A field added to one method must be added to the other at
		/// the same place and under the same version test.
		/// </summary>
		public override void Write()
		{
			base.Write();
			
			// block id (optional)
			if(Version >= 200)
			{
				// The id is emitted only for Version 200 and above, after whatever base.Write has
				// already written.
				binaryWriter.Write(BlockId);
			}
			
			binaryWriter.Write(DateTimeStamp);
			binaryWriter.Write(UnitsOfDistance);
			binaryWriter.Write(ActualWavelength);
			binaryWriter.Write(AcquisitionOffset);
			if(Version >= 200)
			{
				binaryWriter.Write(AcquisitionOffsetDistance);
			}
			// The count is cast to the Int16 that Read expects ahead of the table.
			binaryWriter.Write((Int16)PulseWidthInfo.Count);
			for(Int16 i = 0; i < PulseWidthInfo.Count; i++)
			{
				PulseWidthInfo pulseWidthInfo = PulseWidthInfo[i];
				binaryWriter.Write(pulseWidthInfo.PulseWidth);
				binaryWriter.Write(pulseWidthInfo.DataSpacing);
				binaryWriter.Write(pulseWidthInfo.NumberOfDataPoints);
			}
			binaryWriter.Write(groupIndex);
			binaryWriter.Write(backscatterCoefficient);
			binaryWriter.Write(numberOfAverage);
			if(Version >= 200)
			{
				binaryWriter.Write(averageTime);
			}
			binaryWriter.Write(acquisitionRange);
			if(Version >= 200)
			{
				binaryWriter.Write(acquisitionRangeDistance);
			}
			binaryWriter.Write(frontPanelOffset);
			binaryWriter.Write(noiseFloorLevel);
			binaryWriter.Write(noiseFloorScaleFactor);
			binaryWriter.Write(powerOffsetFirstPoint);
			binaryWriter.Write(lossThreshold);
			binaryWriter.Write(reflectanceThreshold);
			binaryWriter.Write(endOfFiberThreshold);
			if(Version >= 200)
			{
				// traceType and windowCoordinates must both be set here, because Write(byte[])
				// throws on a null array and a null windowCoordinates throws when its members are
				// read.
				binaryWriter.Write(traceType);
				binaryWriter.Write(windowCoordinates.X1);
				binaryWriter.Write(windowCoordinates.Y1);
				binaryWriter.Write(windowCoordinates.X2);
				binaryWriter.Write(windowCoordinates.Y2);
			}
			
			// Finishes the block through BaseBlock once every field is in the stream.
			WriteEnd();
		}
	}
}
