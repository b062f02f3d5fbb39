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
	/// Represents the configuration of the VFL subsystem.
	/// </summary>
	[Serializable()]
	public class VflConfiguration : ISerializable, Ralsanex.Kernos.ISerializableInfo, ICloneable
	{
		#region .NET Serialization

		/// <summary>
		/// VflConfiguration serialization...
		/// </summary>
		protected VflConfiguration(SerializationInfo info, StreamingContext context)
			: this(new Info(info), context)
		{}

		/// <summary/>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The SerializationInfo is wrapped so that the IInfo overload holds the single list of
			// keys for both paths.
			this.GetObjectData(new Info(info), context);
		}

		#endregion

		#region Construction
		/// <summary>
		/// Initializes a new instance of the <see cref="VflConfiguration"/> class.
		/// </summary>
		public VflConfiguration() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="VflConfiguration"/> object from an <see cref="IInfo"/>.
		/// </summary>
		/// <param name="info">The <see cref="IInfo"/> to create the VflConfiguration from.</param>
		/// <param name="context">The <see cref="StreamingContext"/> that contains contextual information about the source or destination.</param>
		[CLSCompliant(false)]
		protected VflConfiguration(IInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			// Both fields share one try block, so a missing "enabled" also skips "blinking" and
			// leaves every field at its initializer.
			try
			{
				// The key names must match those written in GetObjectData, or saved settings load
				// as defaults.
				enabled = info.GetBoolean("enabled");
				blinking = info.GetBoolean("blinking");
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
		public virtual void GetObjectData(IInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			info.AddValue("enabled", enabled);
			info.AddValue("blinking", blinking);
		}
		#endregion

		#region ICloneable Members

		/// <summary>
		/// Returns a copy of this <see cref="VflConfiguration"/>.
		/// </summary>
		public virtual object Clone()
		{
			// MemberwiseClone copies both booleans; CloneReferenceMembers is the hook for
			// subclasses that add reference fields.
			VflConfiguration clone = (VflConfiguration)this.MemberwiseClone();
			clone.CloneReferenceMembers();
			return clone;
		}

		/// <summary>
		/// Called by the <see cref="Clone"/> method to clone the reference members of the original instance.
		/// </summary>
		protected virtual void CloneReferenceMembers() {}
		#endregion

		#region Properties
		private bool enabled = false;
		/// <summary>
		/// Gets or sets a boolean value indicating whether the VFL is enabled or not.
		/// </summary>
		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}

		private bool blinking = false;
		/// <summary>
		/// Gets or sets a boolean value indicating whether the VFL is blinking or not.
		/// </summary>
		public bool Blinking
		{
			get
			{
				return blinking;
			}
			set
			{
				blinking = value;
			}
		}
		#endregion
	}
}
