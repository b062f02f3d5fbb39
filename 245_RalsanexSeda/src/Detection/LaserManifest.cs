using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Seda.Detection
{
	/// <summary>
	/// Represents the laser characteristics such as the wavelength, the associated fiber code and the connector type.
	/// </summary>
	[Serializable]
	public class LaserManifest: ICloneable
	{
		#region Constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		public LaserManifest()
		{
		}


		#endregion

		#region ICloneable Members

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public virtual object Clone()
		{
			// All fields are value types, so MemberwiseClone copies them fully.
			LaserManifest copy = (LaserManifest)this.MemberwiseClone();
			copy.CloneReferenceMembers();
			return copy;
		}

		/// <summary>
		/// Method provided to subclasses for deep copying of reference members. The MemberwiseClone
		/// method is called prior to this call so that value members are already copied. This
		/// method provides a generic implementation to achieve deep-copying of reference members;
		/// however, subclasses may wish to provide their own implementation to cut down on
		/// copying overhead by limiting referenced objects that are deep-copied to those that are
		/// mutable and specifically required to be copied.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
		}


		#endregion

		#region Properties

		/// <summary>
		/// The laser output wavelength in meter.
		/// </summary>
		[Unit(Unit.m)]
		public double Wavelength
		{
			get { return this.wavelength; }
			set { this.wavelength = value; }
		}
		private double wavelength;

		/// <summary>
		/// The laser output nominal wavelength in nanometer.
		/// </summary>
		[Unit(Unit.nm)]
		public int NominalWavelength
		{
			// This rounds meters to whole nanometers; for example, 1.3101e-6 m gives 1310. It can
			// be passed to Wavelength.IsSingleMode(int).
			get { return (int)Math.Round(this.wavelength * 1e9); }
		}

		/// <summary>
		/// Gets or sets the FiberCode of the connected module.
		/// </summary>
		public FiberCode FiberCode
		{
			get { return this.fiberCode; }
			set { this.fiberCode = value; }
		}
		private FiberCode fiberCode;

		/// <summary>
		/// Gets or sets the ConnectorType of the connected module.
		/// </summary>
		public ConnectorType ConnectorType
		{
			get { return this.connectorType; }
			set { this.connectorType = value; }
		}
		private ConnectorType connectorType;

		/// <summary>
		/// Gets or sets the OutputPortNumber of the connected module.
		/// </summary>
		public int OutputPortNumber
		{
			get { return this.outputPortNumber; }
			set { this.outputPortNumber = value; }
		}
		private int outputPortNumber;

		/// <summary>
		/// Gets or sets the Filtered value of the connected module.
		/// </summary>
		public bool Filtered
		{
			get { return this.filtered; }
			set { this.filtered = value;  }
		}
		private bool filtered;

		/// <summary>
		/// Gets or sets the Tunable value of the connected module.
		/// </summary>
		public bool Tunable
		{
			get { return this.tunable; }
			set { this.tunable = value; }
		}
		/// <summary>
		/// With OptionalField, streams saved without this field still deserialize, and the field
		/// reads as false.
		/// </summary>
		[OptionalField]
		private bool tunable;

		/// <summary>
		/// Gets or sets the Channel value of the connected module.
		/// </summary>
		public bool Channel
		{
			get { return this.channel; }
			set { this.channel = value; }
		}
		/// <summary>
		/// Streams saved without this field still deserialize, and the field reads as false.
		/// </summary>
		[OptionalField]
		private bool channel;

		#endregion
	}
}
