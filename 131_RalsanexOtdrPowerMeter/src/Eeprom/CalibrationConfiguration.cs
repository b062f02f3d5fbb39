using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.PowerMeter.Eeprom
{
	/// <summary>
	/// Serial number and dates. Dates default to the time the object is created, so a new object
	/// never holds DateTime.MinValue.
	/// </summary>
	[Serializable()]
	public class CalibrationConfiguration: ICloneable, ISerializableInfo, ISerializable
	{
		#region Constructors
		/// <summary>
		/// Constructor for the class CalibrationConfiguration.
		/// </summary>
		public CalibrationConfiguration()
		{
			// Starts as empty rather than null.
			serialnumber = string.Empty;
			lastCalibrationDate = DateTime.Now;
			manufacturingDate = DateTime.Now;
		}

		/// <summary>
		/// Constructor for the class CalibrationConfiguration which initializes using serialization.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter info cannot be null.
		/// </exception>
		[CLSCompliant(false)]
		protected CalibrationConfiguration(ISerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");
			// A missing entry leaves that field and the later ones unread; they then keep the same
			// defaults as the public constructor sets, which are assigned here first.
			serialnumber = string.Empty;
			lastCalibrationDate = DateTime.Now;
			manufacturingDate = DateTime.Now;
			try
			{
				serialnumber = info.GetString("serialnumber");
				lastCalibrationDate = info.GetDateTime("lastCalibrationDate");
				manufacturingDate = info.GetDateTime("manufacturingDate");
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
			info.AddValue("serialnumber", serialnumber);
			info.AddValue("lastCalibrationDate", lastCalibrationDate);
			info.AddValue("manufacturingDate", manufacturingDate);
		}
		#endregion

		#region Cloning
		/// <summary>
		/// Create a clone of this instance.
		/// </summary>
		public virtual object Clone()
		{
			// String and DateTime fields are immutable, so a memberwise copy is enough.
			CalibrationConfiguration clone = (CalibrationConfiguration)MemberwiseClone();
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
		#region SerialNumberr
		private string serialnumber;

		public string SerialNumber
		{
			get
			{
				return serialnumber;
			}
			set
			{
				serialnumber = value;
			}
		}
		#endregion

		#region LastCalibrationDate
		private DateTime lastCalibrationDate;

		public DateTime LastCalibrationDate
		{
			get
			{
				return lastCalibrationDate;
			}
			set
			{
				lastCalibrationDate = value;
			}
		}
		#endregion

		#region ManufacturingDate
		private DateTime manufacturingDate;

		public DateTime ManufacturingDate
		{
			get
			{
				return manufacturingDate;
			}
			set
			{
				manufacturingDate = value;
			}
		}
		#endregion
		#endregion

		#region Serializable
		/// <summary>
		/// Constructor for the class CalibrationConfiguration which initializes using serialization.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter info cannot be null.
		/// </exception>
		protected CalibrationConfiguration(SerializationInfo info, StreamingContext context): this(new SerializationInfoWrapper(info), context)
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
