#region Using Directives

using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Info = Ralsanex.Kernos.SerializationInfoWrapper;
using IInfo = Ralsanex.Kernos.ISerializationInfo;

#endregion

namespace Ralsanex.CertificationOlts
{
	/// <summary>
	/// Represents the configuration of the PM Display sub system.
	/// </summary>
	[Serializable()]
	public class PMDisplayConfiguration : ISerializable, ICloneable, Ralsanex.Kernos.ISerializableInfo
	{
		#region .NET Serialization

		/// <summary>
		/// PMDisplayConfiguration serialization...
		/// </summary>
		protected PMDisplayConfiguration(SerializationInfo info, StreamingContext context)
			: this(new Info(info), context)
		{}

		/// <summary/>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(new Info(info), context);
		}

		#endregion

		#region Construction
		/// <summary>
		/// Initializes a new instance of the <see cref="PMDisplayConfiguration"/> class.
		/// </summary>
		public PMDisplayConfiguration()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PMDisplayConfiguration"/> object from an <see cref="IInfo"/>.
		/// </summary>
		/// <param name="info">The <see cref="IInfo"/> to create the PMDisplayConfiguration from.</param>
		/// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
		[CLSCompliant(false)]
		protected PMDisplayConfiguration(IInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// A SerializationException here keeps whatever fields were already read and leaves the
			// rest at defaults, so the read order decides which values survive a partial load.
			try
			{
				// If this cast or read fails, the field initializer's empty collection stays in
				// place, so Wavelengths is not null after a failed load.
				wavelengths = (PMWavelengthCollection)info.GetValue("wavelengths", typeof(PMWavelengthCollection));
				// Enums are stored as int, so reordering or renumbering Kernos.Unit or
				// PMDisplayMode changes the meaning of saved data.
				unit = (Kernos.Unit)info.GetInt32("unit");
				displayMode = (PMDisplayMode)info.GetInt32("displayMode");
				displayOffsetNullingWarning = info.GetBoolean("displayOffsetNullingWarning");
			}
			catch (SerializationException)
			{
				// otherwise, let's assume we loaded a non-compatible data structure
				// so we just load defaults
			}
		}

		/// <summary>
		/// Perform the serialization given the specified <see cref="IInfo"/> and <see cref="StreamingContext"/>.
		/// </summary>
		/// <param name="info">The <see cref="IInfo"/> that describes the serialized object.</param>
		/// <param name="context">The source or the destination of the serialization.</param>
		/// <exception cref="ArgumentNullException"><paramref name="info"/> is a null reference (Nothing in Visual Basic).</exception>
		[CLSCompliant(false)]
		public void GetObjectData(IInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// The collection is stored as a nested object and read back with GetValue under the
			// same key and type.
			info.AddValue("wavelengths", wavelengths);
			info.AddValue("unit", (int)unit);
			info.AddValue("displayMode", (int)displayMode);
			info.AddValue("displayOffsetNullingWarning", displayOffsetNullingWarning);
		}
		#endregion

		#region ICloneable Members

		/// <summary>
		/// Returns a copy of this <see cref="PMDisplayConfiguration"/>.
		/// </summary>
		public object Clone()
		{
			// MemberwiseClone shares the wavelength collection with the original until
			// CloneReferenceMembers replaces it with its own copy.
			PMDisplayConfiguration clone = (PMDisplayConfiguration)this.MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}

		/// <summary>
		/// Called by the <see cref="Clone"/> method to copy the reference members of the original instance.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			// The null check covers a collection set to null by a load; Clone then keeps null
			// rather than throwing.
			ICloneable cw = this.wavelengths;
			if (cw != null)
				this.wavelengths = (PMWavelengthCollection)cw.Clone();
		}
		#endregion

		#region Properties
		/// <summary>
		/// There is no setter, so callers change the contents of this collection but never replace
		/// it; only load and clone assign it.
		/// </summary>
		private PMWavelengthCollection wavelengths = new PMWavelengthCollection();
		/// <summary>
		/// Gets a list of <see cref="Wavelength"/> used by the PM Display.
		/// </summary>
		public PMWavelengthCollection Wavelengths
		{
			get
			{
				return wavelengths;
			}
		}

		private Kernos.Unit unit;
		/// <summary>
		/// Gets or sets the <see cref="Kernos.Unit">Unit</see> in which power measures are displayed.
		/// </summary>
		/// <value>One of the values specified in the <see cref="Kernos.Unit">Unit</see> enumeration.</value>
		[CLSCompliant(false)]
		public Kernos.Unit Unit
		{
			get
			{
				return unit;
			}
			set
			{
				unit = value;
			}
		}

		private PMDisplayMode displayMode;

		/// <summary>
		/// Gets or sets the <see cref="PMDisplayMode">display mode</see> of the PM display subsystem.
		/// </summary>
		public PMDisplayMode DisplayMode
		{
			get
			{
				return displayMode;
			}
			set
			{
				displayMode = value;
			}
		}

		/// <summary>
		/// True by default, so the warning shows unless settings saved with false are restored.
		/// </summary>
		private bool displayOffsetNullingWarning = true;
		/// <summary>
		/// Gets or sets a boolean that determines whether or not a warning message is displayed
		/// when the dBRel offset is different from zero.
		/// </summary>
		/// <value>True if we do display the warning, false otherwise.</value>
		public bool DisplayOffsetNullingWarning
		{
			get
			{
				return displayOffsetNullingWarning;
			}
			set
			{
				displayOffsetNullingWarning = value;
			}
		}
		#endregion
	}
}
