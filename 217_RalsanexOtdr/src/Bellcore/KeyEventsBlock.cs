/*
 * Holds the key events found on a trace, plus the end-to-end loss and optical return loss
 * summaries, and moves them to and from a binary stream. The layout is an Int16 event count, then
 * the events, then the summary values with their marker pairs. Each event carries five marker
 * locations only when Version is at least 200.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Ralsanex.Otdr;

namespace Ralsanex.Otdr.Bellcore
{
	public class KeyEventsBlock : BaseBlock
	{
		public KeyEventsBlock(BinaryReader binaryReader) : base(binaryReader, KeyEventsBlock.Id)
		{
			this.binaryReader = binaryReader;
		}

		public KeyEventsBlock(BinaryWriter binaryWriter) : base(binaryWriter, KeyEventsBlock.Id)
		{
		}
		
		public static string Id = "KeyEvents";
		
		List<KeyEvent> keyEvents = new List<KeyEvent>();
		public List<KeyEvent> KeyEvents
		{
			get { return keyEvents; }
			set { keyEvents = value; }
		}
		
		int endToEndLoss;
		public Int32 EndToEndLoss
		{
			get { return endToEndLoss; }
			set { endToEndLoss = value; }
		}

		/// <summary>
		/// Both marker holders are created with the block, so Read can fill their fields without
		/// allocating them first.
		/// </summary>
		EndToEndMarkerPositions endToEndMarkerPositions = new EndToEndMarkerPositions();
		public EndToEndMarkerPositions EndToEndMarkerPositions
		{
			get { return endToEndMarkerPositions; }
			set { endToEndMarkerPositions = value; }
		}
		
		short opticalReturnLoss;
		public Int16 OpticalReturnLoss
		{
			get { return opticalReturnLoss; }
			set { opticalReturnLoss = value; }
		}

		OpticalReturnLossMarkerPosition opticalReturnLossMarkerPosition = new OpticalReturnLossMarkerPosition();
		public OpticalReturnLossMarkerPosition OpticalReturnLossMarkerPosition
		{
			get { return opticalReturnLossMarkerPosition; }
			set { opticalReturnLossMarkerPosition = value; }
		}
		
		public override void Read()
		{
			Int64 startPosition = SaveStartPosition();
			ReadBlockId();
			// Each event takes at least 22 bytes before its markers and comment: 2+4+2+2+4 for the
			// numbers, 6 for the code and 2 for the technique.
			Int16 keyEventCount = binaryReader.ReadInt16();
			for(Int16 i = 0; i < keyEventCount; i++)
			{
				KeyEvent keyEvent = new KeyEvent();
				keyEvent.Number = binaryReader.ReadInt16();
				keyEvent.PropagationTime = binaryReader.ReadInt32();
				keyEvent.AttenuationCoefficient = binaryReader.ReadInt16();
				keyEvent.Loss = binaryReader.ReadInt16();
				keyEvent.Reflectance = binaryReader.ReadInt32();
				keyEvent.Code = binaryReader.ReadBytes(6);
				keyEvent.LossMeasurementTechnique = binaryReader.ReadBytes(2);
				// For version 200 and above each event also carries 20 bytes of marker locations.
				// For older versions the five locations stay 0.
				if(Version >= 200)
				{
					keyEvent.MarkerLocations.MarkerLocation1 = binaryReader.ReadInt32();
					keyEvent.MarkerLocations.MarkerLocation2 = binaryReader.ReadInt32();
					keyEvent.MarkerLocations.MarkerLocation3 = binaryReader.ReadInt32();
					keyEvent.MarkerLocations.MarkerLocation4 = binaryReader.ReadInt32();
					keyEvent.MarkerLocations.MarkerLocation5 = binaryReader.ReadInt32();
				}
				// The comment is length-prefixed, so event size varies and later events can only
				// be found by reading in order.
				keyEvent.Comment = binaryReader.ReadString();
				KeyEvents.Add(keyEvent);
			}
			// The six summary values follow the last event. With a count of 0 they come right
			// after the count.
			EndToEndLoss = binaryReader.ReadInt32();
			endToEndMarkerPositions.StartMarker = binaryReader.ReadInt32();
			endToEndMarkerPositions.FinishMarker = binaryReader.ReadInt32();
			OpticalReturnLoss = binaryReader.ReadInt16();
			opticalReturnLossMarkerPosition.StartMarkerPosition = binaryReader.ReadInt32();
			opticalReturnLossMarkerPosition.FinishMarkerPosition = binaryReader.ReadInt32();
			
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
			
			// The count and field order must match Read exactly, and the count is cast to the
			// Int16 that Read expects.
			binaryWriter.Write((Int16)KeyEvents.Count);
			for(Int16 i = 0; i < KeyEvents.Count; i++)
			{
				KeyEvent keyEvent = KeyEvents[i];
				binaryWriter.Write(keyEvent.Number);
				binaryWriter.Write(keyEvent.PropagationTime);
				binaryWriter.Write(keyEvent.AttenuationCoefficient);
				binaryWriter.Write(keyEvent.Loss);
				binaryWriter.Write(keyEvent.Reflectance);
				// Code and LossMeasurementTechnique are written raw, so they must be non-null and
				// six and two bytes long for Read to stay aligned.
				binaryWriter.Write(keyEvent.Code);
				binaryWriter.Write(keyEvent.LossMeasurementTechnique);
				if(Version >= 200)
				{
					binaryWriter.Write(keyEvent.MarkerLocations.MarkerLocation1);
					binaryWriter.Write(keyEvent.MarkerLocations.MarkerLocation2);
					binaryWriter.Write(keyEvent.MarkerLocations.MarkerLocation3);
					binaryWriter.Write(keyEvent.MarkerLocations.MarkerLocation4);
					binaryWriter.Write(keyEvent.MarkerLocations.MarkerLocation5);
				}
				binaryWriter.Write(keyEvent.Comment);
			}
			binaryWriter.Write(EndToEndLoss);
			binaryWriter.Write(endToEndMarkerPositions.StartMarker);
			binaryWriter.Write(endToEndMarkerPositions.FinishMarker);
			binaryWriter.Write(OpticalReturnLoss);
			binaryWriter.Write(opticalReturnLossMarkerPosition.StartMarkerPosition);
			binaryWriter.Write(opticalReturnLossMarkerPosition.FinishMarkerPosition);
			
			WriteEnd();
		}
	}
}
