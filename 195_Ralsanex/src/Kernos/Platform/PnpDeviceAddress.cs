/*
 * Wraps a PnP device path string as an immutable value with ordinal equality and the text form
 * "pnpdevice:" plus the path, produced by ToString and read back by Parse. The framework
 * SerializationInfo overloads wrap their argument in SerializationInfoWrapper and delegate to the
 * ISerializationInfo versions, so both serialization routes store the path under the same
 * "devicePath" key.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsanex.Kernos.Platform
{
	/// <summary>
	/// A reference to a PNP device on a PC interface bus.
	/// </summary>
	[Serializable()]
	public sealed class PnpDeviceAddress : ICloneable, ISerializableInfo, ISerializable
	{
		/// <summary>
		/// ToString prepends this and Parse requires it, so the two round-trip; a path "abc"
		/// becomes "pnpdevice:abc".
		/// </summary>
		private const string prefix = "pnpdevice:";
		private readonly string devicePath;

		public PnpDeviceAddress(string devicePath)
		{
			// An empty string also throws ArgumentNullException, so this constructor never leaves
			// a null or empty path.
			if (String.IsNullOrEmpty(devicePath))
			{
				throw new ArgumentNullException("devicePath");
			}

			this.devicePath = devicePath;
		}

		private PnpDeviceAddress(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			devicePath = info.GetString("devicePath");
		}

		#region ISerializable implementation

		[CLSCompliant(false)]
		public void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			info.AddValue("devicePath", devicePath);
		}

		#endregion

		#region ICloneable implementation

		public object Clone()
		{
			// Returns the same instance rather than a copy; its only field is readonly.
			return this;
		}

		#endregion

		/// <summary>
		/// System path/filename of the device
		/// </summary>
		public string DevicePath
		{
			get { return devicePath; }
		}

		public override bool Equals(object obj)
		{
			PnpDeviceAddress d = obj as PnpDeviceAddress;

			// A null or non-PnpDeviceAddress argument gives false; paths compare case-sensitively
			// by ordinal.
			return !Object.ReferenceEquals(d, null) && d.devicePath.Equals(devicePath, StringComparison.Ordinal);
		}

		public static bool Equals(PnpDeviceAddress obj1, PnpDeviceAddress obj2)
		{
			// Two nulls are equal; a null obj1 with non-null obj2 gives false, and otherwise the
			// instance Equals handles a null obj2.
			if (Object.ReferenceEquals(obj1, obj2))
			{
				return true;
			}

			return !Object.ReferenceEquals(obj1, null) && obj1.Equals(obj2);
		}

		public static bool operator ==(PnpDeviceAddress obj1, PnpDeviceAddress obj2)
		{
			return Equals(obj1, obj2);
		}

		public static bool operator !=(PnpDeviceAddress obj1, PnpDeviceAddress obj2)
		{
			return !Equals(obj1, obj2);
		}

		public override int GetHashCode()
		{
			return devicePath.GetHashCode();
		}

		public override string ToString()
		{
			return String.Format(CultureInfo.InvariantCulture, "{0}{1}", prefix, devicePath);
		}

		public static PnpDeviceAddress Parse(string value)
		{
			if (value != null && value.StartsWith(prefix, StringComparison.Ordinal))
			{
				// Input equal to just the prefix leaves an empty path, which the constructor
				// rejects with an exception rather than returning null.
				return new PnpDeviceAddress(value.Substring(prefix.Length));
			}

			return null;
		}

		#region ISerializable implementation

		private PnpDeviceAddress(SerializationInfo info, StreamingContext context) :
			this(new SerializationInfoWrapper(info), context)
		{
		}

		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(new SerializationInfoWrapper(info), context);
		}

		#endregion
	}
}
