using System;
using Ralsanex.Kernos;
using System.Runtime.Serialization;
using Ralsanex.Otdr;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Olm
{
	/// <summary>
	/// Descirbes the OTD parameters for one wavelength. Normally an OlmDocument has one set of these for each OTDR
	/// wavelength the FTB-6000 interfaces support.
	/// </summary>
	[Serializable]
	[DataContract (Name="OlmOtdrParameters")]
	public class OtdrParameters : ICloneable, ISerializableInfo
	{
		/// <summary>
		/// Stored in meters, so 1550 nm is 1.55e-6; collections match wavelengths to within 1e-13
		/// m.
		/// </summary>
		private double wavelength;
		private PhysicalFiberCharacteristicsCollection physicalFiberCharacteristics;


		/// <summary>
		/// Initializes new instance of OtdrParameters.
		/// </summary>
		public OtdrParameters ()
		{
			// Starts empty rather than null so the getter and FirstPhysicalFiberCharacteristics
			// can read Count without a null check.
			physicalFiberCharacteristics = new PhysicalFiberCharacteristicsCollection ();
		}


		#region Serialization Constructor

		/// <summary>
		/// Deserializes an instance of Ralsanex.Olm.OtdrParameters.
		/// </summary>
		[CLSCompliant (false)]
		protected OtdrParameters (ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException ("info");
			// Note: Exceptions are searilized as strings. For this to work, it is important that there
			// is no such thing as "nothing" or value "DBNull", so we use duplicate code here instead
			// of implementing a helper method.
			try
			{
				// Both reads share one try block, so a missing "wavelength" entry also skips the
				// characteristics read and leaves that field null.
				wavelength = info.GetDouble ("wavelength");
				// Data without this entry leaves the field null; the PhysicalFiberCharacteristics
				// getter replaces it lazily, and FirstPhysicalFiberCharacteristics falls back to the
				// invariant fiber.
				physicalFiberCharacteristics = (PhysicalFiberCharacteristicsCollection) info.GetValue ("physicalFiberCharacteristics", typeof (PhysicalFiberCharacteristicsCollection));
			}
			catch (SerializationException)
			{
			}
		}
		#endregion

		/// <summary>
		/// Populates the given info with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">Object where to store serialized other.</param>
		/// <param name="context">The destination of the serialization.</param>
		[CLSCompliant (false)]
		public virtual void GetObjectData (ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException ("info");
			info.AddValue ("wavelength", wavelength);
			info.AddValue ("physicalFiberCharacteristics", physicalFiberCharacteristics);
		}


		/// <summary>
		/// Clones this object into a copy that is not connected to this object.
		/// </summary>
		/// <returns></returns>
		public virtual object Clone ()
		{
			// MemberwiseClone copies the wavelength by value but shares the collection reference
			// until CloneReferenceMembers replaces it.
			OtdrParameters clone = (OtdrParameters) MemberwiseClone ();
			clone.CloneReferenceMembers ();
			return clone;
		}


		/// <summary>
		/// Clones all reference members of the receiver.
		/// </summary>
		protected virtual void CloneReferenceMembers ()
		{
			// A deserialized instance can hold null here, and cloning keeps that null instead of
			// creating an empty collection.
			if (physicalFiberCharacteristics != null)
				physicalFiberCharacteristics = (PhysicalFiberCharacteristicsCollection) physicalFiberCharacteristics.Clone ();
		}


		/// <summary>
		/// Gets or sets the wavelength that these parameters are for, in meters.
		/// </summary>
		[Unit (Unit.m)]
		[DataMember (IsRequired = false)]
		public double Wavelength
		{
			get { return wavelength; }
			set { wavelength = value; }
		}


		/// <summary>
		/// Gets or sets all physical fiber characteristics for this wavelength.
		/// </summary>
		[DataMember (IsRequired = false)]
		public PhysicalFiberCharacteristicsCollection PhysicalFiberCharacteristics
		{
			get
			{
				// Lazily replaces a null left by deserialization, so callers of the property never
				// see null.
				if (physicalFiberCharacteristics == null)
					physicalFiberCharacteristics = new PhysicalFiberCharacteristicsCollection ();
				return physicalFiberCharacteristics;
			}
			set
			{
				// Null is rejected so the field stays non-null once set through the property.
				if (value == null)
					throw new ArgumentNullException ();
				physicalFiberCharacteristics = value;
			}
		}


		/// <summary>
		/// Gets the first avaialble physical fiber charactermetistics. If no physical fiber characteristics are defined, invariant
		/// fiber charatericistics are returned instead.
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		public PhysicalFiberCharacteristics FirstPhysicalFiberCharacteristics
		{
			get
			{
				// A missing or empty collection falls back to the shared InvariantFiber instance instead of
				// indexing past the end.
				return (physicalFiberCharacteristics == null || physicalFiberCharacteristics.Count <= 0) ? Otdr.PhysicalFiberCharacteristics.InvariantFiber : physicalFiberCharacteristics [0];
			}
		}
   }
}
