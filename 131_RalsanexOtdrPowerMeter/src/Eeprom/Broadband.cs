using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.PowerMeter.Eeprom
{
	/// <summary>
	/// Wavelength span of the broadband range. It holds only value fields, so a memberwise copy is
	/// already a full copy.
	/// </summary>
	[Serializable()]
	public class Broadband : ICloneable, ISerializableInfo, ISerializable
	{
		#region Constructors
		/// <summary>
		/// Constructor for the class Broadband.
		/// </summary>
		public Broadband()
		{
		}

		/// <summary>
		/// Constructor for the class Broadband which initializes using serialization.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter info cannot be null.
		/// </exception>
		[CLSCompliant(false)]
		protected Broadband(ISerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");
			// A missing entry ends the read at that point: the fields already read are kept and
			// the rest stay at their defaults (0), with no error raised.
			try
			{
				logicalIndex = info.GetInt32("logicalIndex");
				wavelengthSpanStart = info.GetDouble("wavelengthSpanStart");
				wavelengthSpanEnd = info.GetDouble("wavelengthSpanEnd");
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
			info.AddValue("logicalIndex", logicalIndex);
			info.AddValue("wavelengthSpanStart", wavelengthSpanStart);
			info.AddValue("wavelengthSpanEnd", wavelengthSpanEnd);
		}
		#endregion

		#region Cloning
		/// <summary>
		/// Create a clone of this instance.
		/// </summary>
		public virtual object Clone()
		{
			Broadband clone = (Broadband)MemberwiseClone();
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
		#region LogicalIndex
		private int logicalIndex;

		public int LogicalIndex
		{
			get
			{
				return logicalIndex;
			}
			set
			{
				logicalIndex = value;
			}
		}
		#endregion

		#region WavelengthSpanStart
		private double wavelengthSpanStart;

		[Unit(Unit.m)]
		public double WavelengthSpanStart
		{
			get
			{
				return wavelengthSpanStart;
			}
			set
			{
				wavelengthSpanStart = value;
			}
		}
		#endregion

		#region WavelengthSpanEnd
		private double wavelengthSpanEnd;

		[Unit(Unit.m)]
		public double WavelengthSpanEnd
		{
			get
			{
				return wavelengthSpanEnd;
			}
			set
			{
				wavelengthSpanEnd = value;
			}
		}
		#endregion
		#endregion

		#region Serializable
		/// <summary>
		/// Constructor for the class Broadband which initializes using serialization.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter info cannot be null.
		/// </exception>
		protected Broadband(SerializationInfo info, StreamingContext context): this(new SerializationInfoWrapper(info), context)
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
			// The standard serialization path goes through the wrapper so that both paths write
			// the same entry names.
			GetObjectData(new SerializationInfoWrapper(info), context);
		}
		#endregion
	}
}
