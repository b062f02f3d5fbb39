using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.PowerMeter.Eeprom
{
	/// <summary>
	/// Optical constants per wavelength for a channel; the list is deep-copied by Clone.
	/// </summary>
	[Serializable()]
	public class OpticalCalibration: ICloneable, ISerializableInfo, ISerializable
	{
		#region Constructors
		/// <summary>
		/// Constructor for the class OpticalCalibration.
		/// </summary>
		public OpticalCalibration()
		{
			opticalCalibrationDataList = new OpticalCalibrationDataCollection();
		}

		/// <summary>
		/// Constructor for the class OpticalCalibration which initializes using serialization.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter info cannot be null.
		/// </exception>
		[CLSCompliant(false)]
		protected OpticalCalibration(ISerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");
			// If the entry is missing, the list stays null, a state the setter never allows.
			try
			{
				opticalCalibrationDataList = (OpticalCalibrationDataCollection)info.GetValue("opticalCalibrationDataList", typeof(OpticalCalibrationDataCollection));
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
			info.AddValue("opticalCalibrationDataList", opticalCalibrationDataList);
		}
		#endregion

		#region Cloning
		/// <summary>
		/// Create a clone of this instance.
		/// </summary>
		public virtual object Clone()
		{
			OpticalCalibration clone = (OpticalCalibration)MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}

		/// <summary>
		/// Clones all reference members.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			// The list is cloned so that adding to or removing from the copy does not change the
			// source.
			ICloneable member = opticalCalibrationDataList;
			if(member != null) opticalCalibrationDataList = (OpticalCalibrationDataCollection)member.Clone();
		}
		#endregion

		#region Properties
		#region OpticalCalibrationDataList
		private OpticalCalibrationDataCollection opticalCalibrationDataList;

		public OpticalCalibrationDataCollection OpticalCalibrationDataList
		{
			get
			{
				return opticalCalibrationDataList;
			}
			set
			{
				// Null is refused; use an empty collection for a channel that has no optical data.
				if(value == null) throw new ArgumentNullException();
				opticalCalibrationDataList = value;
			}
		}
		#endregion
		#endregion

		#region Serializable
		/// <summary>
		/// Constructor for the class OpticalCalibration which initializes using serialization.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter info cannot be null.
		/// </exception>
		protected OpticalCalibration(SerializationInfo info, StreamingContext context): this(new SerializationInfoWrapper(info), context)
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
