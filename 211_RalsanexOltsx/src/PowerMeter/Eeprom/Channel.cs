using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Oltsx.PowerMeter.Eeprom
{
	/// <summary>
	/// Specifies the properties of a power meter channel.
	/// </summary>
	[Serializable()]
	public class Channel : ICloneable, ISerializableInfo
	{
		private Kernos.Optical.DetectorType detectorType;
		/// <summary>
		/// NaN marks a size that was never set. A new channel, or one loaded from a stream that
		/// fails before "detectorSize", keeps NaN rather than zero.
		/// </summary>
		private double detectorSize = double.NaN;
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

			// If a key is missing, the fields read before it keep their loaded values and the rest
			// keep their defaults. The size defaults to NaN, not zero.
			try {
				// The type is cast from an Int32, so numbers that match no named DetectorType
				// member pass through unchecked.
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

			// These keys must match the ones read in the serialization constructor. A NaN size is
			// written as NaN and reads back as NaN.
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
			// MemberwiseClone is a full copy here because every field is a value type. Derived
			// classes with reference fields must override CloneReferenceMembers.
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
				// Any double is accepted, including NaN, zero and negative values.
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
			// Unlike the manifest channel, this returns fixed text and never formats the size, so
			// a NaN size is never printed.
			return "Channel";
		}
	}
}
