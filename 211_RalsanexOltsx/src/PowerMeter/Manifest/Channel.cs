using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx.PowerMeter.Manifest
{
	/// <summary>
	/// Specifies the properties of a power meter channel.
	/// </summary>
	[Serializable()]
	public class Channel : ICloneable, ISerializableInfo
	{
		private Kernos.Optical.DetectorType detectorType;
		private double detectorSize;
		private bool detectorCooled;
		private bool analogOutputPresent;
		private bool autoWavelengthSupported;
		private bool autoWavelengthScanSupported;

		/// <summary>
		/// Initializes a new instance of the Channel class.
		/// </summary>
		public Channel()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Channel class from serialized data.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The serialized stream context.</param>
		[CLSCompliant(false)]
		protected Channel(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new System.ArgumentNullException("info");

			// The fields are read in a fixed order. If a key is missing, the fields read before it
			// keep their loaded values and the rest keep their defaults (false, zero, the first
			// detector type). Older streams with fewer keys still load this way.
			try {
				// The detector type is read back as an Int32 and cast, so an unknown number still
				// produces a DetectorType value that matches no named member.
				detectorType = (Kernos.Optical.DetectorType)info.GetInt32("detectorType");
				detectorSize = info.GetDouble("detectorSize");
				detectorCooled = info.GetBoolean("detectorCooled");
				analogOutputPresent = info.GetBoolean("analogOutputPresent");
				autoWavelengthSupported = info.GetBoolean("autoWavelengthSupported");
				autoWavelengthScanSupported = info.GetBoolean("autoWavelengthScanSupported");
			} catch (SerializationException) {}
		}

		/// <summary>
		/// Saves the object data into the provided serialization stream.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The serialized stream context.</param>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new System.ArgumentNullException("info");

			// These keys must stay identical to the ones read in the serialization constructor;
			// renaming one silently drops that field on load.
			info.AddValue("detectorType", detectorType);
			info.AddValue("detectorSize", detectorSize);
			info.AddValue("detectorCooled", detectorCooled);
			info.AddValue("analogOutputPresent", analogOutputPresent);
			info.AddValue("autoWavelengthSupported", autoWavelengthSupported);
			info.AddValue("autoWavelengthScanSupported", autoWavelengthScanSupported);
		}

		/// <summary>
		/// Creates a copy of the current object.
		/// </summary>
		/// <returns>The new object.</returns>
		public virtual object Clone()
		{
			// MemberwiseClone copies every field. Derived classes that add reference fields must
			// override CloneReferenceMembers so the copy does not share them.
			Channel cloned = (Channel)MemberwiseClone();
			cloned.CloneReferenceMembers();
			return cloned;
		}

		/// <summary>
		/// Clones the references members for a new object after the MemberwiseClone method.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{}

		/// <summary>
		/// Gets or sets the type of detector present.
		/// </summary>
		public Kernos.Optical.DetectorType DetectorType 
		{
			get
			{
				return detectorType;
			}
			set
			{
				detectorType = value;
			}
		}

		/// <summary>
		/// Gets or sets the dimension of the detector in micrometers.
		/// </summary>
		public double DetectorSize
		{
			get 
			{
				return detectorSize;
			}
			set 
			{
				detectorSize = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the detector has a cooler attached.
		/// </summary>
		public bool DetectorCooled
		{
			get 
			{
				return detectorCooled;
			}
			set 
			{
				detectorCooled = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the channel has an analog power output connector.
		/// </summary>
		public bool AnalogOutputPresent
		{
			get 
			{
				return analogOutputPresent;
			}
			set 
			{
				analogOutputPresent = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the channel has a variable wavelength.
		/// </summary>
		public bool AutoWavelengthSupported
		{
			get 
			{
				return autoWavelengthSupported;
			}
			set 
			{
				autoWavelengthSupported = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the channel has wavelength scan support.
		/// </summary>
		public bool AutoWavelengthScanSupported
		{
			get 
			{
				return autoWavelengthScanSupported;
			}
			set 
			{
				autoWavelengthScanSupported = value;
			}
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			// DetectorSize is in micrometers, so multiplying by 1000 gives nanometers; a size of
			// 1.5 prints as "1500nm".
			return string.Format("{0}, {1}nm", detectorType.ToString(), detectorSize*1000);
		}
	}
}
