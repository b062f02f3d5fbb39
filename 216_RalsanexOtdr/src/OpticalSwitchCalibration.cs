using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Ralsanex.Kernos;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace Ralsanex.Otdr
{
	/// <summary>
	/// Represents the optical switch calibration. There are two possible classes of calibration:
	///		a) the internal optical switch located within the optical module of the AXO instrument.
	///		The calibration applies to all optical modules of the same type within the same
	///		AXO instrument.
	///		b) an external optical switch located at the customer premises. The calibration applies
	///		only to one instance of an optical switch, since the internal fiber paths may vary between
	///		instances.
	/// Both cases apply to optical switches of multiple ports. Calibrations of a 1x1 optical switch
	/// are not required because same as any other mechanical connections they are assumed to be
	/// non-varying.
	/// </summary>
	[ Serializable, DataContract(Name = "OtdrOpticalSwitchCalibration") ]
	public class OpticalSwitchCalibration : ICloneable
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Ralsanex.Otdr.OpticalSwitchCalibration"/> class.
		/// </summary>
        public OpticalSwitchCalibration()
        {
            // ports is never null after construction.
            ports = new OpticalSwitchCalibrationPortCollection();
        }
		#endregion
				
		/// <summary>
		/// Creates a deep copy of this object.
		/// </summary>
		public virtual object Clone()
		{
			// First do a shallow copy.
			OpticalSwitchCalibration copy = (OpticalSwitchCalibration)MemberwiseClone();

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
		/// Gets or sets the optical switch model name.
		/// </summary>
		[ DataMember(IsRequired = false) ]
		public string ModelName
		{
			get { return this.modelName; }
			set { this.modelName = value; }
		}

		/// <summary>
		/// Gets or sets the instrument serial number.
		/// </summary>
		[ DataMember(IsRequired = false) ]
		public string SerialNumber
		{
			get { return this.serialNumber; }
			set { this.serialNumber = value; }
		}

		/// <summary>
		/// Gets or sets the calibration measurement port position.
		/// </summary>
		[ Unit(Unit.m), DataMember(IsRequired = false) ]
		public double MeasuredPosition
		{
			get { return this.measuredPosition; }
			set { this.measuredPosition = value; }
		}

        /// <summary>
        /// Gets or sets the maximum optical switch port number.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int MaxPortNumber
        {
            get { return this.maxPortNumber; }
            set { this.maxPortNumber = value; }
        }

        /// <summary>
        /// A list of individually calibrated port calibration results.
        /// </summary>
        [DataMember(IsRequired = false)]
        public OpticalSwitchCalibrationPortCollection Ports
        {
            get
            {
                if (this.ports == null)
                    ports = new OpticalSwitchCalibrationPortCollection();
                return this.ports;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();
                this.ports = value;
            }
        }
		#endregion

        /// <summary>
        /// Fills in the optical switch object with the relevant calibration constants. Assumes
        /// that the optical switch was initialized with the correct port number prior to calling
        /// this method.
        /// </summary>
        /// <param name="opticalSwitch">An object representing the optical switch.</param>
        /// <param name="portNumber">The optical switch port number.</param>
        /// <returns>True if the calibration data for the port is present, false otherwise.</returns>
        public bool FillOpticalSwitch(OpticalSwitch opticalSwitch, int portNumber)
        {
            // A missing port is not added here, so the switch is left unchanged and false is
            // returned. opticalSwitch must not be null when the port exists.
            OpticalSwitchCalibrationPort port = Ports.GetPort(portNumber);
            if (port != null)
            {
                opticalSwitch.MeasuredLoss = port.MeasuredLoss;
                opticalSwitch.MeasuredPosition = this.measuredPosition;
                // The internal length is the port position minus the measurement position. For
                // example, 12.5 m - 10.0 m = 2.5 m. A port with a NaN position gives a NaN length.
                opticalSwitch.InternalFiberLength = port.MeasuredPosition - this.measuredPosition;
            }
            return port != null;
        }
		
		#region Instance Fields
		private string modelName;
		private string serialNumber;
		private double measuredPosition;

        /// <summary>
        /// The number of switch ports for the optical switch for which this port calibration has
        /// been performed.
        /// </summary>
        private int maxPortNumber;

        /// <summary>
        /// Optical switch port calibration constants.
        /// </summary>
        /// <remarks>
        /// OptionalField attribute is not important for this field: it is a collection and the correct
        /// initialization of an empty collection is the job of the constructor.
        /// </remarks>
        private OpticalSwitchCalibrationPortCollection ports;
		#endregion
	}

    /// <summary>
    /// Represents the calibration value for a single optical switch port.
    /// </summary>
	[ Serializable, DataContract(Name = "OtdrOpticalSwitchCalibrationPort") ]
    public class OpticalSwitchCalibrationPort : ICloneable
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Ralsanex.Otdr.OpticalSwitchCalibrationPort"/> class.
		/// </summary>
		public OpticalSwitchCalibrationPort()
		{
		}
		#endregion

		/// <summary>
		/// Creates a deep copy of this object.
		/// </summary>
		public virtual object Clone()
		{
			// First do a shallow copy.
			OpticalSwitchCalibrationPort copy = (OpticalSwitchCalibrationPort)MemberwiseClone();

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
		/// Gets or sets the optical switch port number (1-based).
		/// </summary>
        [DataMember(IsRequired = false)]
		public int PortNumber
		{
			get { return this.portNumber; }
			set { this.portNumber = value; }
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
		#endregion

		#region Instance Fields
		private int portNumber;
		private double measuredLoss;
		/// <summary>
		/// NaN means the port position has not been calibrated; it carries into InternalFiberLength
		/// through FillOpticalSwitch.
		/// </summary>
		private double measuredPosition = Double.NaN;
		#endregion
	}
    /// <summary>
    /// A collection of optical switch calibrated ports.
    /// </summary>
    [Serializable]
    [CollectionDataContract(Name = "OtdrOpticalSwitchCalibrationPortCollection")]
    public class OpticalSwitchCalibrationPortCollection :
        Collection<OpticalSwitchCalibrationPort>, ICloneable
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="T:OpticalSwitchCalibrationPortCollection"/> class.
        /// </summary>
        public OpticalSwitchCalibrationPortCollection()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpticalSwitchCalibrationPortCollection"/> 
        /// class as a wrapper for the specified list.
        /// </summary>
        /// <param name="list">The list that is wrapped by the new collection.</param>
        public OpticalSwitchCalibrationPortCollection(IList<OpticalSwitchCalibrationPort> list)
            : base(list)
        {
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Creates a deep copy of this collection.
        /// </summary>
        /// <remarks>
        /// Each item in the collection will also be cloned. The <see cref="ICloneable.Clone()"/>
        /// is used for that purpose, therefore the type of the item must implement the
        /// <see cref="ICloneable.Clone()"/> method.
        /// </remarks>
        public virtual object Clone()
        {
            // The result is always a plain OpticalSwitchCalibrationPortCollection, and null
            // entries are kept in place.
            OpticalSwitchCalibrationPortCollection list = new OpticalSwitchCalibrationPortCollection();
            foreach (OpticalSwitchCalibrationPort channel in this.Items)
            {
                if (channel != null)
                    list.Add((OpticalSwitchCalibrationPort)channel.Clone());
                else
                    list.Add(channel);
            }
            return list;
        }
        #endregion

        /// <summary>
        /// This overload is a lookup only; it returns null when no port with that number exists.
        /// </summary>
        public OpticalSwitchCalibrationPort GetPort(int portNumber)
        {
            return GetPort(portNumber, false);
        }

        public OpticalSwitchCalibrationPort GetPort(int portNumber, bool addIfNotPresent)
        {
            // This is a linear search that returns the first port with a matching number, so with
            // duplicate numbers the later ones are never returned. A null entry would throw here.
            foreach (OpticalSwitchCalibrationPort port in this)
            {
                if (port.PortNumber == portNumber)
                    return port;
            }
            OpticalSwitchCalibrationPort newPort = null;
            // When addIfNotPresent is true, a new port with a NaN position and zero loss is
            // appended and returned, so the result is never null.
            if (addIfNotPresent)
            {
                newPort = new OpticalSwitchCalibrationPort();
                newPort.PortNumber = portNumber;
                Add(newPort);
            }
            return newPort;
        }
    }
}
