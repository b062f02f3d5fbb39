using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.PowerMeter.Eeprom
{
	/// <summary>
	/// Electrical scale table of a channel; the scales collection is deep-copied by Clone.
	/// </summary>
	[Serializable()]
	public class ElectricalCalibration: ICloneable, ISerializableInfo, ISerializable
	{
		#region Constructors
		/// <summary>
		/// Constructor for the class ElectricalCalibration.
		/// </summary>
		public ElectricalCalibration()
		{
			scales = new ScaleCollection();
		}

		/// <summary>
		/// Constructor for the class ElectricalCalibration which initializes using serialization.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter info cannot be null.
		/// </exception>
		[CLSCompliant(false)]
		protected ElectricalCalibration(ISerializationInfo info, StreamingContext context)
		{
			if(info == null) throw new ArgumentNullException("info");
			// If the entry is missing, scales stays null even though the setter refuses null.
			try
			{
				scales = (ScaleCollection)info.GetValue("scales", typeof(ScaleCollection));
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
			info.AddValue("scales", scales);
		}
		#endregion

		#region Cloning
		/// <summary>
		/// Create a clone of this instance.
		/// </summary>
		public virtual object Clone()
		{
			ElectricalCalibration clone = (ElectricalCalibration)MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}

		/// <summary>
		/// Clones all reference members.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			// Cloning the collection keeps edits to the copy's scales out of the original.
			ICloneable member = scales;
			if(member != null) scales = (ScaleCollection)member.Clone();
		}
		#endregion

		#region Properties
		#region Scales
		private ScaleCollection scales;

		public ScaleCollection Scales
		{
			get
			{
				return scales;
			}
			set
			{
				// The setter refuses null, so code holding a value set through it need not check
				// for null.
				if(value == null) throw new ArgumentNullException();
				scales = value;
			}
		}
		#endregion
		#endregion

		#region Serializable
		/// <summary>
		/// Constructor for the class ElectricalCalibration which initializes using serialization.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">
		/// Parameter info cannot be null.
		/// </exception>
		protected ElectricalCalibration(SerializationInfo info, StreamingContext context): this(new SerializationInfoWrapper(info), context)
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
