using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr
{
	/// <summary>
	/// Represents the optical switch. Has specific properties for some of the recognized optical
	/// switch types.
	/// </summary>
	[ Serializable, DataContract(Name = "OtdrOpticalSwitch") ]
	public class OpticalSwitch : ISerializableInfo, ICloneable
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Ralsanex.Otdr.OpticalSwitch"/> class.
		/// </summary>
		public OpticalSwitch()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OpticalSwitch"/> class with
		/// serialized data.
		/// </summary>
		/// <param name="info">The object that holds the serialized object data.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		/// <exception cref="ArgumentNullException">
		///		The <paramref name="info"/> parameter is a null reference.
		/// </exception>
		[CLSCompliant(false)]
		protected OpticalSwitch(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");
			// Fields are read in order and the first missing key stops the block silently. The
			// last three are OptionalField, so streams that lack them leave port numbers at 0 and
			// Internal at false.
			try {
				this.manufacturer = info.GetString("manufacturer");
				this.product = info.GetString("product");
				this.productName = info.GetString("productName");
				this.serialNumber = info.GetString("serialNumber");
				this.firmwareVersion = info.GetString("firmwareVersion");
				this.loss = info.GetDouble("loss");
				this.internalFiberLength = info.GetDouble("internalFiberLength");
				this.measuredLoss = info.GetDouble("measuredLoss");
				this.measuredPosition = info.GetDouble("measuredPosition");
				this.portNumber = info.GetInt32("portNumber");
				this.maxPortNumber = info.GetInt32("maxPortNumber");
				this.@internal = info.GetBoolean("internal");
			}
			catch(SerializationException) {
			}
		}

		/// <summary>
		/// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data
		/// needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/>
		///		to populate with data.</param>
		/// <param name="context">The destination (see
		///		<see cref="T:System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
		/// <exception cref="ArgumentNullException">
		///		The <paramref name="info"/> parameter is a null reference.
		/// </exception>
		[CLSCompliant(false)]
		public void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");
			// Key names must match the deserialization constructor exactly.
			info.AddValue("manufacturer", this.manufacturer);
			info.AddValue("product", this.product);
			info.AddValue("productName", this.productName);
			info.AddValue("serialNumber", this.serialNumber);
			info.AddValue("firmwareVersion", this.firmwareVersion);
			info.AddValue("loss", this.loss);
			info.AddValue("internalFiberLength", this.internalFiberLength);
			info.AddValue("measuredLoss", this.measuredLoss);
			info.AddValue("measuredPosition", this.measuredPosition);
			info.AddValue("portNumber", this.portNumber);
			info.AddValue("maxPortNumber", this.maxPortNumber);
			info.AddValue("internal", this.@internal);
		}
		#endregion

		/// <summary>
		/// Creates a deep copy of this object.
		/// </summary>
		public virtual object Clone()
		{
			// First do a shallow copy.
			OpticalSwitch copy = (OpticalSwitch)MemberwiseClone();

			// Then clone member objects one level deep.
			copy.CloneReferenceMembers();

			// Done.
			return copy;
		}

		/// <summary>
		/// Clones reference type members of this object.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			// Clone from the most derived type to the base type.
		}

		#region Properties

		/// <summary>
		/// Gets or sets the optical switch manufacturer's name.
		/// </summary>
		[ DataMember(IsRequired = false) ]
		public string Manufacturer
		{
			get { return this.manufacturer; }
			set { this.manufacturer = value; }
		}

		/// <summary>
		/// Gets or sets the optical switch manufacturer's product number.
		/// </summary>
		[ DataMember(IsRequired = false) ]
		public string Product
		{
			get { return this.product; }
			set { this.product = value; }
		}

		/// <summary>
		/// Gets or sets the optical switch product name.
		/// </summary>
		[ DataMember(IsRequired = false) ]
		public string ProductName
		{
			get { return this.productName; }
			set { this.productName = value; }
		}

		/// <summary>
		/// Gets or sets the serial number.
		/// </summary>
		[ DataMember(IsRequired = false) ]
		public string SerialNumber
		{
			get { return this.serialNumber; }
			set { this.serialNumber = value; }
		}

		/// <summary>
		/// Gets or sets the firmware version.
		/// </summary>
		[ DataMember(IsRequired = false) ]
		public string FirmwareVersion
		{
			get { return this.firmwareVersion; }
			set { this.firmwareVersion = value; }
		}

		/// <summary>
		/// Gets or sets the manufacturer-specified loss of the optical switch port in dB.
		/// </summary>
		[ Unit(Unit.dB), DataMember(IsRequired = false) ]
		public double Loss
		{
			get { return this.loss; }
			set { this.loss = value; }
		}

		/// <summary>
		/// Gets or sets the internal optical fiber length present in the instrument ouside the
		/// optical switch.
		/// </summary>
		[ Unit(Unit.m), DataMember(IsRequired = false) ]
		public double InternalFiberLength
		{
			get { return this.internalFiberLength; }
			set { this.internalFiberLength = value; }
		}

		/// <summary>
		/// Gets or sets the optical switch port loss measured by calibration.
		/// </summary>
		[ Unit(Unit.dB), DataMember(IsRequired = false) ]
		public double MeasuredLoss
		{
			get { return this.measuredLoss; }
			set { this.measuredLoss = value; }
		}

		/// <summary>
		/// Gets or sets the optical switch port position measured by calibration. This is the
		/// distance from the beginning of the optical switch to the port. Positions of the beginning
		/// and ending of an optical switch are considered to be zero. The distance will vary for
		/// different ports of the same optical switch.
		/// </summary>
		[ Unit(Unit.m), DataMember(IsRequired = false) ]
		public double MeasuredPosition
		{
			get { return this.measuredPosition; }
			set { this.measuredPosition = value; }
		}

		/// <summary>
		/// Gets or sets the optical switch port number.
		/// </summary>
		[ DataMember(IsRequired = false) ]
		public int PortNumber
		{
			get { return this.portNumber; }
			set { this.portNumber = value; }
		}

		/// <summary>
		/// Gets or sets the maximum optical switch port number.
		/// </summary>
		[ DataMember(IsRequired = false) ]
		public int MaxPortNumber
		{
			get { return this.maxPortNumber; }
			set { this.maxPortNumber = value; }
		}

		/// <summary>
		/// Indicates whether the optical switch is internal to the AXO instrument.
		/// </summary>
		[ DataMember(IsRequired = false) ]
		public bool Internal
		{
			get { return this.@internal; }
			set { this.@internal = value; }
		}
		#endregion
		
		#region Instance Fields
		private string manufacturer;
		private string product;
		private string productName;
		private string serialNumber;
		private string firmwareVersion;
		private double loss;
		private double internalFiberLength;
		private double measuredLoss;
		/// <summary>
		/// NaN means no calibrated position has been filled in; FillOpticalSwitch overwrites it.
		/// </summary>
		private double measuredPosition = Double.NaN;
		/// <summary>
		/// OptionalField lets older binary streams without this member still load, leaving the
		/// default value.
		/// </summary>
		[ OptionalField ]
		private int portNumber;
		[ OptionalField ]
		private int maxPortNumber;
		[ OptionalField ]
		private bool @internal;
		#endregion
	}
}
