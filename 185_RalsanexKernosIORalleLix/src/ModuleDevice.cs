using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Ralsanex.Kernos.IO.RalleLix
{
	/// <summary>
	/// A device inside a module: GPIB, FPGA, etc.
	/// </summary>
	[Serializable]
	public class ModuleDevice : ICloneable, ISerializableInfo
	{
		/// <summary>
		/// The serialization constructor and GetObjectData use the field names as keys, so renaming
		/// a field also means renaming its key in both places.
		/// </summary>
		private int cpuIndex = 0;
		private int deviceIndex = 0;
		private string name = String.Empty;
		private string applicationName = String.Empty;
		private Version version = null;
		private Version pcbVersion = null;

		/// <summary>
		///  Initializes a new instance of the <see cref="ModuleDevice"></see> class.
		/// </summary>
		public ModuleDevice()
		{
		}

		/// <summary>
		/// Initializes a new instance of the ModuleDevice class based on serialization data.
		/// </summary>
		/// <param name="info">The information needed to serialize or deserialize an object.</param>
		/// <param name="context">The source and destination of serialized stream.</param>
		private ModuleDevice(ISerializationInfo info, StreamingContext context)
		{
			// Keys must match those written in GetObjectData; data missing a key cannot be read
			// back into this device.
			this.cpuIndex = info.GetInt32("cpuIndex");
			this.deviceIndex = info.GetInt32("deviceIndex");
			this.name = info.GetString("name");
			this.applicationName = info.GetString("applicationName");
			// Version may have been stored as null, since neither version field is required to be
			// set.
			this.version = (Version) info.GetValue("version", typeof(Version));
			this.pcbVersion = (Version) info.GetValue("pcbVersion", typeof(Version));
		}

		/// <summary>
		/// Gets the data necessary to serialize the <see cref="ModuleDevice"></see> class.
		/// </summary>
		/// <param name="info">The information needed to serialize or deserialize an object.</param>
		/// <param name="context">The source and destination of serialized stream.</param>
		[CLSCompliant(false)]
		public void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			// Each key added here must be read under the same name by the private constructor.
			info.AddValue("cpuIndex", this.cpuIndex);
			info.AddValue("deviceIndex", this.deviceIndex);
			info.AddValue("name", this.name);
			info.AddValue("applicationName", this.applicationName);
			info.AddValue("version", this.version);
			info.AddValue("pcbVersion", this.pcbVersion);
		}

		#region Object.ToString

		/// <summary>
		/// Returns a string representing this device.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Null versions format as empty text, so a device without versions still prints.
			return String.Format(CultureInfo.CurrentCulture, "CPU:{0} Device:{1} Name:{2} ApplicationName:{3} Version:{4} PcbVersion:{5}", this.cpuIndex, this.deviceIndex, this.name, this.applicationName, this.version, this.pcbVersion);
		}

		#endregion

		#region ICloneable

		/// <summary>
		/// Creates a copy of this object.
		/// </summary>
		/// <returns></returns>
		public virtual object Clone()
		{
			// MemberwiseClone shares the name strings and Version objects with the original;
			// subclasses that hold mutable references should copy them in CloneReferenceMembers.
			ModuleDevice clone = (ModuleDevice)this.MemberwiseClone();
			// This is called on the copy, so an override changes only the clone's members, never
			// the original's.
			clone.CloneReferenceMembers();
			return clone;
		}

		/// <summary>
		/// Called from Clone() method after making a bitwise copy of the object
		/// and before returning the copy. The purpose of this method is to
		/// clone any reference objects within this object, leaving the bitwise
		/// copy references unchanged from the original.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Gets or sets the index of the CPU.
		/// </summary>
		/// <value>The CPU index.</value>
		public int CpuIndex
		{
			get
			{
				return this.cpuIndex;
			}
			set
			{
				cpuIndex = value;
			}
		}

		/// <summary>
		/// Gets or sets the index of the device inside the FPGA.
		/// </summary>
		/// <value>The device index.</value>
		public int DeviceIndex
		{
			get
			{
				return this.deviceIndex;
			}
			set
			{
				deviceIndex = value;
			}
		}

		/// <summary>
		/// Gets or sets the name of the device.
		/// </summary>
		/// <value>The name of the device.</value>
		/// <exception cref="ArgumentNullException">Can not assign a null string.</exception>
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
                // Keeping the name non-null lets ToString and serialization rely on a string being
                // present; the empty string is the default.
                if (value == null) throw new ArgumentNullException();
				name = value;
			}
		}

		/// <summary>
		/// Gets or sets the application name.
		/// </summary>
		/// <value>The name of the application.</value>
		/// <exception cref="ArgumentNullException">Can not assign a null string.</exception>
		public string ApplicationName
		{
			get
			{
				return this.applicationName;
			}
			set
			{
                // Same rule as Name: the application name may be empty but never null.
                if (value == null) throw new ArgumentNullException();
				applicationName = value;
			}
		}

		/// <summary>
		/// Gets or sets the version of this device.
		/// </summary>
		/// <value>The version.</value>
		public Version Version
		{
			get
			{
				return this.version;
			}
			set
			{
				version = value;
			}
		}

		/// <summary>
		///  Gets or sets the PCB version of this device.
		/// </summary>
		/// <value>The PCB version.</value>
		public Version PcbVersion
		{
			get
			{
				return this.pcbVersion;
			}
			set
			{
				pcbVersion = value;
			}
		}

		#endregion
	}
}
