/*
 * Plain in-memory record of one key event. KeyEventsBlock.Read fills it and KeyEventsBlock.Write
 * serializes it field by field in declaration order.
 */
using System;

namespace Ralsanex.Otdr.Bellcore
{
	public class KeyEvent
	{
		public KeyEvent()
		{
		}
		
		Int16 number;
		public Int16 Number
		{
			get { return number; }
			set { number = value; }
		}
		
		Int32 propagationTime;
		public Int32 PropagationTime
		{
			get { return propagationTime; }
			set { propagationTime = value; }
		}
		
		Int16 attenuationCoefficient;
		public Int16 AttenuationCoefficient
		{
			get { return attenuationCoefficient; }
			set { attenuationCoefficient = value; }
		}
		
		Int16 loss;
		public Int16 Loss
		{
			get { return loss; }
			set { loss = value; }
		}
			
		Int32 reflectance;
		public Int32 Reflectance
		{
			get { return reflectance; }
			set { reflectance = value; }
		}
			
		/// <summary>
		/// Six raw bytes on disk. Write emits the array as is, so any other length shifts every
		/// later field.
		/// </summary>
		byte[] code;
		public byte[] Code
		{
			get { return code; }
			set { code = value; }
		}
			
		/// <summary>
		/// Two raw bytes, under the same length rule as Code.
		/// </summary>
		byte[] lossMeasurementTechnique;
		public byte[] LossMeasurementTechnique
		{
			get { return lossMeasurementTechnique; }
			set { lossMeasurementTechnique = value; }
		}
		
		/// <summary>
		/// Created up front so KeyEventsBlock.Read can fill the five locations without a null
		/// check. For versions below 200 they stay 0.
		/// </summary>
		private MarkerLocations markerLocations = new MarkerLocations();		
		public MarkerLocations MarkerLocations
		{
			get { return markerLocations; }
			set { markerLocations = value; }
		}
			
		/// <summary>
		/// Stored with BinaryWriter's length prefix, so Write needs it non-null.
		/// </summary>
		string comment;
		public string Comment
		{
			get { return comment; }
			set { comment = value; }
		}
	}
}
