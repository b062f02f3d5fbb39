using System;

namespace Ralsanex.Otdr.Bellcore
{
	/// <summary>
	/// One cable landmark entry; it is only written, in the property order the link parameters
	/// block uses.
	/// </summary>
	public class LandMark
	{
		public LandMark()
		{
		}

		short number;
		/// <summary>
		/// Sequencial landmark number within the specified cable bounded by the LINK
		/// PARAMETERS Block in both directions.
		/// 
		/// Numbering shall commence at 0 followed by sequential positive integers and
		/// negative integers when traversing the cable in the A to B direction and in the B to A direction, respectively.
		/// </summary>
		public Int16 Number
		{
			get { return number; }
			set { number = value; }
		}
		
		/// <summary>
		/// Written raw with no length prefix, so its length fixes the position of every following
		/// field.
		/// </summary>
		byte[] code;
		public byte[] Code
		{
			get { return code; }
			set { code = value; }
		}

		long location;
		/// <summary>
		/// The actual distance to the landmark in the units and scaling factor specified in the
		/// Supplier Parameters block.
		/// </summary>
		public Int64 Location
		{
			get { return location; }
			set { location = value; }
		}
		
		short relatedEventNumber;
		/// <summary>
		/// The key event number that could be an apparent event that relates to this landmark from
		/// the Keyevents Block or a value of 0 for no relationship to a keyevent.
		/// </summary>
		public Int16 RelatedEventNumber
		{
			get { return relatedEventNumber; }
			set { relatedEventNumber = value; }
		}
		
		/// <summary>
		/// Longitude is written before latitude.
		/// </summary>
		int longitude;
		public Int32 Longitude
		{
			get { return longitude; }
			set { longitude = value; }
		}
		
		int latitude;
		/// <summary>
		/// The latitude in decimal degrees represented as a 2's complement signed integer with a resolution of 1/3600th
		/// (0.00027778) degrees. The range is from 648,000 to -648,000 which represents 90 degrees N to 90 degress
		/// S.
		/// </summary>
		public Int32 Latitude
		{
			get { return latitude; }
			set { latitude = value; }
		}
		
		short fiberCorrection;
		/// <summary>
		/// A 2'scomplement integer specifying the stretching or compression of the fiber that occurs as it transitions a junction relative to the previous LandMark or the
		/// start of the LINK. This number is specified as "x" in m/m x 1,000,000. A positive number indicates the distance to the next landmark should be increased by
		/// the specified amount. A negative number indicates the distance to the next landmark should be decreased by the specified amount.
		/// </summary>
		public Int16 FiberCorrection
		{
			get { return fiberCorrection; }
			set { fiberCorrection = value; }
		}
		

		int sheatMarkerEntering;
		/// <summary>
		/// 2'scomplement integer specifying the distance  from the previous
		/// landmark or the start of the LINK  at which the fiber begins to bend within or change its route or
		/// configuration in some way.
		/// </summary>
		public Int32 SheatMarkerEntering
		{
			get { return sheatMarkerEntering; }
			set { sheatMarkerEntering = value; }
		}
		
		int sheatMarkerLeaving;
		/// <summary>
		/// 2'scomplement integer specifying the distance from the previous
		/// landmark or the start of the LINK at which the fiber is no longer bound within or changes its route or
		/// configuration in some way.
		/// </summary>
		public Int32 SheatMarkerLeaving
		{
			get { return sheatMarkerLeaving; }
			set { sheatMarkerLeaving = value; }
		}

		/// <summary>
		/// Written raw like the code, so its length must match what readers expect.
		/// </summary>
		byte[] unitsOfSheathMarkerLeaving;
		public byte[] UnitsOfSheathMarkerLeaving
		{
			get { return unitsOfSheathMarkerLeaving; }
			set { unitsOfSheathMarkerLeaving = value; }
		}

		short modeFieldDiameterLeaving;
		public Int16 ModeFieldDiameterLeaving
		{
			get { return modeFieldDiameterLeaving; }
			set { modeFieldDiameterLeaving = value; }
		}
		
		string comment;
		public string Comment
		{
			get { return comment; }
			set { comment = value; }
		}
	}
}
