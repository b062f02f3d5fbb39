using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.PowerMeter.Eeprom
{
	/// <summary>
	/// One wavelength and its optical constant. It holds only doubles, so a memberwise copy is
	/// enough.
	/// </summary>
	[Serializable()]
	public class OpticalCalibrationData: ICloneable, ISerializableInfo, ISerializable
	{
		#region Constructors
		/// <summary>
		/// Constructor for the class OpticalCalibrationData.
		/// </summary>
		public OpticalCalibrationData()
		{
		}

		/// <summary>
		/// Constructor for the class OpticalCalibrationData which initializes using serialization.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter info cannot be null.
		/// </exception>
		[CLSCompliant(false)]
		protected OpticalCalibrationData(ISerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");
			// If wavelength is missing, neither value is read and both stay 0. If only
			// opticalConstant is missing, it alone stays 0.
			try
			{
				wavelength = info.GetDouble("wavelength");
				opticalConstant = info.GetDouble("opticalConstant");
			}
			catch(System.Runtime.Serialization.SerializationException)
			{}
		}

		/// <summary>
		/// Add values to SerializationInfo object during serialization.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter info cannot be null.
		/// </exception>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");
			info.AddValue("wavelength", wavelength);
			info.AddValue("opticalConstant", opticalConstant);
		}
		#endregion

		#region Cloning
		/// <summary>
		/// Create a clone of this instance.
		/// </summary>
		public virtual object Clone()
		{
			OpticalCalibrationData clone = (OpticalCalibrationData)MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}

		/// <summary>
		/// Clones all reference members.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{}
		#endregion

		#region Properties
		#region Wavelength
		private double wavelength;

		/// <summary>
		/// Stored in the Length unit, the same unit as the broadband span limits.
		/// </summary>
		[Unit(Unit.m)]
		public double Wavelength
		{
			get
			{
				return wavelength;
			}
			set
			{
				wavelength = value;
			}
		}
		#endregion

		#region OpticalConstant
		private double opticalConstant;

		public double OpticalConstant
		{
			get
			{
				return opticalConstant;
			}
			set
			{
				opticalConstant = value;
			}
		}
		#endregion
		#endregion

		#region Serializable
		/// <summary>
		/// Constructor for the class OpticalCalibrationData which initializes using serialization.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter info cannot be null.
		/// </exception>
		protected OpticalCalibrationData(SerializationInfo info, StreamingContext context): this(new SerializationInfoWrapper(info), context)
		{
		}

		/// <summary>
		/// Add values to SerializationInfo object during serialization.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter info cannot be null.
		/// </exception>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(new SerializationInfoWrapper(info), context);
		}
		#endregion
	}
}
