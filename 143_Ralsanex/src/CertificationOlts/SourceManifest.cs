using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.IO.IECBus;
namespace Ralsanex.CertificationOlts
{

	/// <summary>Describes the settings of an optical source.</summary>
	[Serializable()]
	public class SourceManifest : ISerializable, ISerializableInfo, ICloneable, IComparable
	{
		private ConnectorType connectorType;

		private FiberCode fiberCode;

		private SourceType sourceType;

		private int outputPortIndex;

        /// <summary>
        /// NaN marks a wavelength that has not been set; NominalWavelength and CompareTo must cope
        /// with it.
        /// </summary>
        private double wavelength = double.NaN;

		///<summary>Constructs a new SourceManifest instance.</summary>
		public SourceManifest()
		{
		}

		///<summary>Deserialization constructor.</summary>
		protected SourceManifest(SerializationInfo info, StreamingContext context) : this(new SerializationInfoWrapper(info), context)
		{
		}

		///<summary>Deserialization constructor.</summary>
		[CLSCompliant(false)]
		protected SourceManifest(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			// A missing or mistyped entry stops reading at that field: fields read before it keep
			// their values, later ones keep their defaults, and no error is raised.
			try
			{
				this.connectorType = (ConnectorType)info.GetInt32("connectorType");
				this.fiberCode = (FiberCode)info.GetInt32("fiberCode");
				this.sourceType = (SourceType)info.GetInt32("sourceType");
				// Rounded to 9 decimals the same way as the Wavelength setter, so a deserialized
				// value compares equal to one assigned directly.
				this.wavelength = System.Math.Round(info.GetDouble("wavelength"), 9);
				this.outputPortIndex = info.GetInt32("outputPortIndex");
			}
			catch (SerializationException)
			{
			}
        }

		///<summary>Populates the serialization data of this instance.</summary>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(new SerializationInfoWrapper(info), context);
		}

		///<summary>Populates the serialization data of this instance.</summary>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			info.AddValue("connectorType", (int)this.connectorType);
			info.AddValue("fiberCode", (int)this.fiberCode);
			info.AddValue("sourceType", (int)this.sourceType);
			info.AddValue("wavelength", this.wavelength);
			info.AddValue("outputPortIndex", this.outputPortIndex);
		}

		///<summary>Clones this instance.</summary>
		public virtual object Clone()
		{
			// MemberwiseClone copies every field; subclasses holding reference fields must
			// deep-copy them in CloneReferenceMembers.
			SourceManifest copy = (SourceManifest)this.MemberwiseClone();
			copy.CloneReferenceMembers();
			return copy;
		}

		///<summary>Clones the references of this instance.</summary>
		protected virtual void CloneReferenceMembers()
		{
		}

		#region IComparable Members

		///<summary>Compares this instance with another by wavelength.</summary>
		public int CompareTo(object value)
		{
			if (value == null)
			{
				// A null argument sorts before any instance, following the IComparable convention.
				return 1;
			}
			SourceManifest sourceManifest = value as SourceManifest;
			if (sourceManifest == null)
			{
				throw new ArgumentException("The specified value must be a SourceManifest.");
			}
			// Double.CompareTo places NaN before every number, so manifests without a wavelength
			// sort first and two NaN wavelengths compare equal.
			return this.wavelength.CompareTo(sourceManifest.Wavelength);
		}

		///<summary>Compares this instance with another by wavelength.</summary>
		public int CompareTo(SourceManifest sourceManifest)
		{
			if (sourceManifest == null)
			{
				return 1;
			}
			return this.wavelength.CompareTo(sourceManifest.Wavelength);
		}

		#endregion

		///<summary>Indicates the type of connector to use on the source laser output.</summary>
		public ConnectorType ConnectorType
		{
			get
			{
				return this.connectorType;
			}
			set
			{
				this.connectorType = value;
			}
		}

		///<summary>Indicates the fiber mode of the source laser.</summary>
		public FiberCode FiberCode
		{
			get
			{
				return this.fiberCode;
			}
			set
			{
				this.fiberCode = value;
			}
		}

		///<summary>Indicates the source type.</summary>
		public SourceType SourceType
		{
			get
			{
				return this.sourceType;
			}
			set
			{
				this.sourceType = value;
			}
		}

		///<summary>Indicates the source laser output wavelength.</summary>
		public double Wavelength
		{
			get
			{
				return this.wavelength;
			}
			set
			{
				// Rounding to 9 decimals removes floating-point noise from unit conversions so
				// equal wavelengths compare equal.
				this.wavelength = System.Math.Round(value, 9);
			}
		}

		/// <summary>The nominal Wavelength.</summary>
		[Ralsanex.Kernos.UnitAttribute(Ralsanex.Kernos.Unit.nm)]
		public int NominalWavelength
		{
			get
			{
				// The wavelength is stored in meters; for example 1.31E-06 m becomes 1310 nm.
				return (int)System.Math.Round(Ralsanex.Kernos.Convert.ToUnit(wavelength, Ralsanex.Kernos.Unit.m, Ralsanex.Kernos.Unit.nm), 0);
			}
		}

		///<summary>Indicates the source laser output port that you want to use.</summary>
		public int OutputPortIndex
		{
			get
			{
				return this.outputPortIndex;
			}
			set
			{
				this.outputPortIndex = value;
			}
		}
	}
}
