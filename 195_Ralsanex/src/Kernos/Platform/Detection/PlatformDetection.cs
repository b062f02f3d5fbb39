/*
 * Holds the records that describe detected hardware: PlatformManifest and its subclasses describe
 * a platform, UnitManifest and its subclasses describe one unit at an address, and DetectedModule
 * pairs an address with its data and alternates. Each manifest persists through ISerializable by
 * wrapping the framework SerializationInfo in a SerializationInfoWrapper and passing it to a
 * virtual GetObjectData(ISerializationInfo) and a matching protected constructor. Each subclass
 * writes its keys after its base and reads them back after the base constructor. Copies come from
 * MemberwiseClone followed by a virtual CloneReferenceMembers hook.
 */
namespace Ralsanex.Kernos.Platform.Detection
{
	using System;
	using System.Globalization;

	/// <summary>
	/// Base record for a platform; its string properties never hold null, since the fields start as
	/// empty strings and the setters throw ArgumentNullException on null.
	/// </summary>
	[Serializable]
	public class PlatformManifest : ICloneable, ISerializableInfo, System.Runtime.Serialization.ISerializable
	{
		#region Attributes

		private int id;
		private string modelName = string.Empty;
		private string name = string.Empty;
		private string serialNumber = string.Empty;
		private Manufacturer manufacturer;
		private bool optionExpirySupport;

		#endregion

		#region Constructor

		public PlatformManifest()
		{
		}

		/// <summary>
		/// Reads the keys the base GetObjectData writes. Only the optionExpirySupport read is
		/// guarded, so a failure on any earlier key escapes the constructor, while a missing
		/// optionExpirySupport leaves the flag false.
		/// </summary>
		[CLSCompliant(false)]
		protected PlatformManifest(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			id = info.GetInt32("id");
			modelName = info.GetString("modelName");
			name = info.GetString("name");
			serialNumber = info.GetString("serialNumber");
			// The enum travels as its int value, so renumbering Manufacturer members changes what
			// stored data reads back as.
			manufacturer = (Manufacturer)info.GetInt32("manufacturer");
			try
			{
				optionExpirySupport = info.GetBoolean("optionExpirySupport");
			}
			catch (System.Runtime.Serialization.SerializationException)
			{
				// Older persisted data may not have this field.
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Writes every field under the key its constructor reads; subclasses call this first and
		/// add their own keys to the same info, so a subclass key must not reuse one of these
		/// names.
		/// </summary>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("id", id);
			info.AddValue("modelName", modelName);
			info.AddValue("name", name);
			info.AddValue("serialNumber", serialNumber);
			info.AddValue("manufacturer", (int)manufacturer);
			info.AddValue("optionExpirySupport", optionExpirySupport);
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// MemberwiseClone gives a shallow copy, then the virtual hook runs on the copy, not on
		/// this instance, so each subclass can replace shared references there.
		/// </summary>
		public virtual object Clone()
		{
			PlatformManifest copy = (PlatformManifest) MemberwiseClone();
			copy.CloneReferenceMembers();
			return copy;
		}

		/// <summary>
		/// Nothing to replace here: the only reference fields are strings, which the copy shares.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// E.g. Name "Unit", ModelName "A1" and SerialNumber "42" give "Unit: A1 42".
		/// </summary>
		public override string ToString()
		{
			return string.Format(
				CultureInfo.CurrentCulture,
				"{0}: {1} {2}",
				name,
				modelName,
				serialNumber);
		}

		#endregion

		#region Properties

		public int Id
		{
			get { return id; }
			set { id = value;}
		}

		public string ModelName
		{
			get { return modelName; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				modelName = value;
			}
		}

		public string Name
		{
			get { return name; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				name = value;
			}
		}

		public string SerialNumber
		{
			get { return serialNumber; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				serialNumber = value;
			}
		}

		public Manufacturer Manufacturer
		{
			get { return manufacturer; }
			set { manufacturer = value;}
		}

		public bool OptionExpirySupport
		{
			get { return optionExpirySupport; }
			set { optionExpirySupport = value; }
		}

		#endregion

		/// <summary>
		/// Returns the "MDI Name" value under HKLM\Software\Ralsanex as text. Returns an empty
		/// string, never null, when the key or value is absent.
		/// </summary>
		internal static string GetMdiName()
		{
			string val = string.Empty;
			// OpenSubKey opens the key read-only and returns null when it is missing; the using
			// block disposes the key when one is returned.
			using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Ralsanex"))
			{
				if (key != null)
				{
					object value = key.GetValue("MDI Name");
					if (value != null)
					{
						// Whatever type the value is stored as is turned into text with ToString,
						// so e.g. a DWORD of 5 comes back as "5".
						val = value.ToString();
					}
				}
			}
			return val;
		}

		/// <summary>
		/// Framework deserialization entry point: wraps the SerializationInfo and chains to the
		/// ISerializationInfo constructor, so all reading happens in one place.
		/// </summary>
		protected PlatformManifest(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: this((ISerializationInfo)new SerializationInfoWrapper(info), context)
		{ }

		/// <summary>
		/// Framework serialization entry point; the call to GetObjectData(ISerializationInfo) is
		/// virtual, so it reaches the most-derived override and every subclass key is written.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			GetObjectData((ISerializationInfo)new SerializationInfoWrapper(info), context);
		}
	}

	/// <summary>
	/// Platform manifest that adds power-meter, firmware version, slot count and language pack
	/// fields; the constructor presets the Dorlerex manufacturer and language pack 0.
	/// </summary>
	[Serializable]
	public class FtbPlatformManifest : PlatformManifest
	{
		private bool powerMeterPresent;
		private Optical.DetectorType powerMeterDetectorType;
		private Version aslVersion;
		private Version ecVersion;
		private Version pmicVersion;
		private Version fpgaVersion;
		private Version cpldVersion;
		private int slotCount;
		private int languagePack;

		public FtbPlatformManifest()
		{
			this.Manufacturer = Platform.Manufacturer.Dorlerex;
			this.languagePack = 0;
		}

		/// <summary>
		/// Runs after the base has read its keys. All reads share one try block, so the first key
		/// that fails ends the read and every later field keeps its default (false, 0 or null);
		/// e.g. data lacking "slotCount" also leaves languagePack, fpgaVersion and cpldVersion
		/// unset.
		/// </summary>
		[CLSCompliant(false)]
		protected FtbPlatformManifest(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			try
			{
				powerMeterPresent = info.GetBoolean("powerMeterPresent");
				powerMeterDetectorType = (Optical.DetectorType)info.GetInt32("powerMeterDetectorType");
				aslVersion = (Version) info.GetValue("aslVersion", typeof(Version));
				ecVersion = (Version) info.GetValue("ecVersion", typeof(Version));
				pmicVersion = (Version) info.GetValue("pmicVersion", typeof(Version));
				slotCount = info.GetInt32("slotCount");
				languagePack = info.GetInt32("languagePack");
				fpgaVersion = (Version) info.GetValue("fpgaVersion", typeof(Version));
				cpldVersion = (Version) info.GetValue("cpldVersion", typeof(Version));
			}
			catch (System.Runtime.Serialization.SerializationException)
			{
				// Older persisted data may not include the more recent fields.
			}
		}

		/// <summary>
		/// Writes the base keys first, then its own under the names the constructor reads; the
		/// detector type goes out as its int value.
		/// </summary>
		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("powerMeterPresent", powerMeterPresent);
			info.AddValue("powerMeterDetectorType", (int)powerMeterDetectorType);
			info.AddValue("aslVersion", aslVersion);
			info.AddValue("ecVersion", ecVersion);
			info.AddValue("pmicVersion", pmicVersion);
			info.AddValue("slotCount", slotCount);
			info.AddValue("languagePack", languagePack);
			info.AddValue("fpgaVersion", fpgaVersion);
			info.AddValue("cpldVersion", cpldVersion);
		}

		/// <summary>
		/// Same text as IqsPlatformManifest.ToString: model name, name and serial number, with none
		/// of the version fields.
		/// </summary>
		public override string ToString()
		{
			return
				string.Format(
					CultureInfo.CurrentCulture,
					"Name:{0} {1} S/N:{2}",
					ModelName,
					Name,
					SerialNumber);
		}

		public bool PowerMeterPresent
		{
			get { return powerMeterPresent; }
			set { powerMeterPresent = value; }
		}

		public Optical.DetectorType PowerMeterDetectorType
		{
			get { return powerMeterDetectorType; }
			set { powerMeterDetectorType = value; }
		}

		public Version AslVersion
		{
			get { return aslVersion; }
			set { aslVersion = value; }
		}

		public Version ECVersion
		{
			get { return ecVersion; }
			set { ecVersion = value; }
		}

		public Version PmicVersion
		{
			get { return pmicVersion; }
			set { pmicVersion = value; }
		}

		public Version FpgaVersion
		{
			get { return fpgaVersion; }
			set { fpgaVersion = value; }
		}

		public Version CpldVersion
		{
			get { return cpldVersion; }
			set { cpldVersion = value; }
		}

		public int SlotCount
		{
			get { return slotCount; }
			set { slotCount = value; }
		}

		public int LanguagePack
		{
			get { return languagePack; }
			set { languagePack = value; }
		}

		protected FtbPlatformManifest(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: this((ISerializationInfo)new SerializationInfoWrapper(info), context)
		{ }

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			GetObjectData((ISerializationInfo)new SerializationInfoWrapper(info), context);
		}
	}

	/// <summary>
	/// Base record for one unit at an address; like PlatformManifest its string properties start
	/// empty and reject null, while Address may hold any object, null included.
	/// </summary>
	[Serializable]
	public class UnitManifest : ICloneable, ISerializableInfo, System.Runtime.Serialization.ISerializable
	{
		#region Attributes

		private int id;
		private string modelName = string.Empty;
		private string name = string.Empty;
		private string serialNumber = string.Empty;
		/// <summary>
		/// Typed as object so any address form can be stored; on Clone it is copied only when it
		/// implements ICloneable.
		/// </summary>
		private object address;
		private ModuleCasing casing;
		private int modelNumber;
		private byte hardwareVersion;
		private int slotCount;
		private DevelopmentPhase developmentPhase;

		#endregion

		#region Constructor

		public UnitManifest()
		{
		}

		/// <summary>
		/// No read is guarded, so any missing key fails deserialization of this class and of every
		/// subclass built on it.
		/// </summary>
		[CLSCompliant(false)]
		protected UnitManifest(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			id = info.GetInt32("id");
			modelName = info.GetString("modelName");
			name = info.GetString("name");
			serialNumber = info.GetString("serialNumber");
			address = info.GetValue("address", typeof(object));
			casing = (ModuleCasing)info.GetInt32("casing");
			modelNumber = info.GetInt32("modelNumber");
			// Stored as a byte, so the hardware version is limited to 0 through 255.
			hardwareVersion = info.GetByte("hardwareVersion");
			slotCount = info.GetInt32("slotCount");
			developmentPhase = (DevelopmentPhase) info.GetInt32("developmentPhase");
		}

		#endregion

		#region Methods

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("id", id);
			info.AddValue("modelName", modelName);
			info.AddValue("name", name);
			info.AddValue("serialNumber", serialNumber);
			info.AddValue("address", address);
			info.AddValue("casing", (int) casing);
			info.AddValue("modelNumber", modelNumber);
			info.AddValue("hardwareVersion", hardwareVersion);
			info.AddValue("slotCount", slotCount);
			info.AddValue("developmentPhase", (int) developmentPhase);
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Shallow copy, then CloneReferenceMembers on the copy gives it its own address object
		/// when that object can clone itself.
		/// </summary>
		public virtual object Clone()
		{
			UnitManifest copy = (UnitManifest) MemberwiseClone();
			copy.CloneReferenceMembers();
			return copy;
		}

		/// <summary>
		/// Runs on the copy, where the local shadows the field: an ICloneable address is replaced
		/// by its clone, and any other address stays one object shared by both manifests.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			ICloneable address = this.address as ICloneable;
			if (address != null)
			{
				this.address = address.Clone();
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Address uses its own ToString and a null address formats as empty text; e.g. address 3,
		/// ModelName "A1", Name "Unit" and SerialNumber "42" give "3 Name:A1 Unit S/N:42".
		/// </summary>
		public override string ToString()
		{
			return
				string.Format(
					CultureInfo.CurrentCulture,
					"{0} Name:{1} {2} S/N:{3}",
					Address,
					ModelName,
					Name,
					SerialNumber);
		}

		#endregion

		#region Properties

		public int Id
		{
			get { return id; }
			set { id = value; }
		}

		public string ModelName
		{
			get { return modelName; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				modelName = value;
			}
		}

		public string Name
		{
			get { return name; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				name = value;
			}
		}

		public string SerialNumber
		{
			get { return serialNumber; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				serialNumber = value;
			}
		}

		public object Address
		{
			get { return address; }
			set { address = value; }
		}

		public ModuleCasing Casing
		{
			get { return casing; }
			set { casing = value; }
		}

		public int ModelNumber
		{
			get { return modelNumber; }
			set { modelNumber = value; }
		}

		public byte HardwareVersion
		{
			get { return hardwareVersion; }
			set { hardwareVersion = value; }
		}

		public int SlotCount
		{
			get { return slotCount; }
			set { slotCount = value; }
		}

		public DevelopmentPhase DevelopmentPhase
		{
			get { return developmentPhase; }
			set { developmentPhase = value; }
		}

		/// <summary>
		/// Framework deserialization entry point; wraps the info and chains to the constructor that
		/// does the reading.
		/// </summary>
		protected UnitManifest(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: this((ISerializationInfo)new SerializationInfoWrapper(info), context)
		{ }

		/// <summary>
		/// Wraps the framework info and dispatches virtually to the most-derived ISerializationInfo
		/// overload.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			GetObjectData((ISerializationInfo)new SerializationInfoWrapper(info), context);
		}

		#endregion
	}

	/// <summary>
	/// Unit manifest preset to the Ftb casing and the Production phase; it stores nothing beyond
	/// UnitManifest, and its ToString repeats the base format.
	/// </summary>
	[Serializable]
	internal class FtbUnitManifest : UnitManifest
	{
		public FtbUnitManifest()
		{
			this.Casing = ModuleCasing.Ftb;
			this.DevelopmentPhase = DevelopmentPhase.Production;
		}

		[CLSCompliant(false)]
		protected FtbUnitManifest(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{ }

		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		public override string ToString()
		{
			return
				string.Format(
					CultureInfo.CurrentCulture,
					"{0} Name:{1} {2} S/N:{3}",
					Address,
					ModelName,
					Name,
					SerialNumber);
		}

		protected FtbUnitManifest(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: this((ISerializationInfo)new SerializationInfoWrapper(info), context)
		{ }

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			GetObjectData((ISerializationInfo)new SerializationInfoWrapper(info), context);
		}
	}

	/// <summary>
	/// Platform manifest for a handheld device that adds a device id, counts and memory sizes,
	/// presence flags and per-component firmware versions. DeviceId rejects null, and the FanCount,
	/// FlashMemorySize, RamMemorySize and SlotCount setters throw ArgumentOutOfRangeException below
	/// zero.
	/// </summary>
	[Serializable]
	internal class HandheldManifest : PlatformManifest
	{
		#region Attributes

		private string deviceId = string.Empty;
		private int fanCount;
		private long flashMemorySize;
		private bool powerMeterPresent;
		private bool probePresent;
		private long ramMemorySize;
		private int slotCount;
		private bool vflPresent;
		/// <summary>
		/// An int here, unlike the byte hardware version in UnitManifest.
		/// </summary>
		private int hardwareVersion;
		private Version fpgaVersion;
		private Version pmicVersion;
		private Version bootLoaderVersion;
		private Version kernelVersion;
		private Version diskVersion;
		private Version baselineDiskVersion;
		private Version maceVersion;
		private Version pmicChargerVersion;
		private Version xIPVersion;
		private Version appVersion;

		#endregion

		#region Constructor

		public HandheldManifest()
		{
		}

		/// <summary>
		/// Runs after the base reads its keys, inside one try block, so the first missing key stops
		/// the read and all later fields keep their defaults; e.g. data without "maceVersion" also
		/// leaves pmicChargerVersion, xIPVersion and appVersion null. Values go straight into the
		/// fields, so the setters' null and range checks are not applied to stored data.
		/// </summary>
		[CLSCompliant(false)]
		protected HandheldManifest(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			try
			{
				deviceId = info.GetString("deviceId");
				fanCount = info.GetInt32("fanCount");
				flashMemorySize = info.GetInt64("flashMemorySize");
				powerMeterPresent = info.GetBoolean("powerMeterPresent");
				probePresent = info.GetBoolean("probePresent");
				ramMemorySize = info.GetInt64("ramMemorySize");
				slotCount = info.GetInt32("slotCount");
				vflPresent = info.GetBoolean("vflPresent");
				hardwareVersion = info.GetInt32("hardwareVersion");
				fpgaVersion = (Version) info.GetValue("fpgaVersion", typeof(Version));
				pmicVersion = (Version) info.GetValue("pmicVersion", typeof(Version));
				bootLoaderVersion = (Version) info.GetValue("bootLoaderVersion", typeof(Version));
				kernelVersion = (Version) info.GetValue("kernelVersion", typeof(Version));
				diskVersion = (Version) info.GetValue("diskVersion", typeof(Version));
				baselineDiskVersion = (Version) info.GetValue("baselineDiskVersion", typeof(Version));
				maceVersion = (Version) info.GetValue("maceVersion", typeof(Version));
				pmicChargerVersion = (Version) info.GetValue("pmicChargerVersion", typeof(Version));
				// The key is spelled "xipVersion" while the field is xIPVersion; GetObjectData
				// writes the same key, so a rename must change both.
				xIPVersion = (Version) info.GetValue("xipVersion", typeof(Version));
				appVersion = (Version) info.GetValue("appVersion", typeof(Version));
			}
			catch (System.Runtime.Serialization.SerializationException)
			{
				// Older persisted instrument manifests may not contain recently added attributes.
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Writes the base keys first, then its own under the names the constructor reads.
		/// </summary>
		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("deviceId", deviceId);
			info.AddValue("fanCount", fanCount);
			info.AddValue("flashMemorySize", flashMemorySize);
			info.AddValue("powerMeterPresent", powerMeterPresent);
			info.AddValue("probePresent", probePresent);
			info.AddValue("ramMemorySize", ramMemorySize);
			info.AddValue("slotCount", slotCount);
			info.AddValue("vflPresent", vflPresent);
			info.AddValue("hardwareVersion", hardwareVersion);
			info.AddValue("fpgaVersion", fpgaVersion);
			info.AddValue("pmicVersion", pmicVersion);
			info.AddValue("bootLoaderVersion", bootLoaderVersion);
			info.AddValue("kernelVersion", kernelVersion);
			info.AddValue("diskVersion", diskVersion);
			info.AddValue("baselineDiskVersion", baselineDiskVersion);
			info.AddValue("maceVersion", maceVersion);
			info.AddValue("pmicChargerVersion", pmicChargerVersion);
			info.AddValue("xipVersion", xIPVersion);
			info.AddValue("appVersion", appVersion);
		}

		/// <summary>
		/// Null version fields format as empty text; e.g. with only the FPGA version set to 1.2 the
		/// text reads "Unit: A1 42 Fpga:1.2 PMIC: BootLoader: ...".
		/// </summary>
		public override string ToString()
		{
			return
				string.Format(
					CultureInfo.CurrentCulture,
					"{0}: {1} {2} Fpga:{3} PMIC:{4} BootLoader:{5} Kernel:{6} Disk:{7} Baseline:{8} MACE:{9} PMICCHARGER:{10} XIP:{11} APP:{12}",
					Name,
					ModelName,
					SerialNumber,
					fpgaVersion,
					pmicVersion,
					bootLoaderVersion,
					kernelVersion,
					diskVersion,
					baselineDiskVersion,
					maceVersion,
					pmicChargerVersion,
					xIPVersion,
					appVersion);
		}

		#endregion

		#region Properties

		public string DeviceId
		{
			get { return deviceId; }
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				deviceId = value;
			}
		}

		public int FanCount
		{
			get { return fanCount; }
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException();
				}

				fanCount = value;
			}
		}

		public long FlashMemorySize
		{
			get { return flashMemorySize; }
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException();
				}

				flashMemorySize = value;
			}
		}

		public bool PowerMeterPresent
		{
			get { return powerMeterPresent; }
			set { powerMeterPresent = value; }
		}

		public bool ProbePresent
		{
			get { return probePresent; }
			set { probePresent = value; }
		}

		public long RamMemorySize
		{
			get { return ramMemorySize; }
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException();
				}

				ramMemorySize = value;
			}
		}

		public int SlotCount
		{
			get { return slotCount; }
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException();
				}

				slotCount = value;
			}
		}

		public bool VflPresent
		{
			get { return vflPresent; }
			set { vflPresent = value; }
		}

		public int HardwareVersion
		{
			get { return hardwareVersion; }
			set { hardwareVersion = value; }
		}

		public Version FpgaVersion
		{
			get { return fpgaVersion; }
			set { fpgaVersion = value; }
		}

		public Version PmicVersion
		{
			get { return pmicVersion; }
			set { pmicVersion = value; }
		}

		public Version BootLoaderVersion
		{
			get { return bootLoaderVersion; }
			set { bootLoaderVersion = value; }
		}

		public Version KernelVersion
		{
			get { return kernelVersion; }
			set { kernelVersion = value; }
		}

		public Version DiskVersion
		{
			get { return diskVersion; }
			set { diskVersion = value; }
		}

		public Version BaselineDiskVersion
		{
			get { return baselineDiskVersion; }
			set { baselineDiskVersion = value; }
		}

		public Version MaceVersion
		{
			get { return maceVersion; }
			set { maceVersion = value; }
		}

		public Version PmicChargerVersion
		{
			get { return pmicChargerVersion; }
			set { pmicChargerVersion = value; }
		}

		public Version XIPVersion
		{
			get { return xIPVersion; }
			set { xIPVersion = value; }
		}

		public Version AppVersion
		{
			get { return appVersion; }
			set { appVersion = value; }
		}

		protected HandheldManifest(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: this((ISerializationInfo)new SerializationInfoWrapper(info), context)
		{ }

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			GetObjectData((ISerializationInfo)new SerializationInfoWrapper(info), context);
		}

		#endregion
	}

	/// <summary>
	/// Pairs an address with the data found at it, both fixed at construction. AlternateAddresses
	/// starts empty for each instance and callers fill it through the getter, since only the list
	/// reference is read-only. Unlike the manifests it is not marked serializable.
	/// </summary>
	internal class DetectedModule
	{
		private object _moduleAddress;
		private object _moduleData;
		private System.Collections.Generic.List<DetectedModule> _alternateAddresses
			= new System.Collections.Generic.List<DetectedModule>();

		/// <summary>
		/// No null checks: either argument may be null.
		/// </summary>
		public DetectedModule(object moduleAddress, object moduleData)
		{
			_moduleAddress = moduleAddress;
			_moduleData = moduleData;
		}

		public object ModuleAddress
		{
			get { return _moduleAddress; }
		}

		public object ModuleData
		{
			get { return _moduleData; }
		}

		public System.Collections.Generic.List<DetectedModule> AlternateAddresses
		{
			get { return _alternateAddresses; }
		}
	}
}
