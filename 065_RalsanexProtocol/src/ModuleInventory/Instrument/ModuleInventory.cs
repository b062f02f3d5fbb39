using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Instrument;
using Ralsanex.Protocol.Design.Instrument;
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.ModuleInventory.Instrument
{
	///	<summary>
	///	The ModuleInventory class implements the IModuleInventory ComObject.
	///	</summary>
	///	
	///	<remarks>
	///	After retrieving an instance of this object, the contents will be a
	///	snapshot of the hardware at the time the instance was retrieved.
	///	<p>
	///	When used with an interface factory this class differs from its COM
	///	counterpart in that it only acts as a marshal, forwarding calls to the
	///	COM object it wraps. It does not maintain a local copy of any of the COM
	///	object's properties.
	///	</p>
	///	</remarks>
	public class ModuleInventory : BaseObject, IModuleInventory
	{
		/// <summary>
		/// Forwards every call; the three list properties build new snapshot lists on each read.
		/// </summary>
		private readonly IModuleInventory comObject;

		///	\cond NoCOM
		internal ModuleInventory(object comObject) : base((IModuleInventory)comObject)
		{
			this.comObject = (IModuleInventory)comObject;
		}
		///	\endcond

		///	<summary>
		///	Wraps the passed COM object.
		///	</summary>
		///	
		///	<param name="comObject">
		///	The COM object to wrap or an object implementing IModuleInventory.
		///	</param>
		internal ModuleInventory(IModuleInventory comObject) : base(comObject)
		{
			this.comObject = comObject;
		}

		///	<summary>
		///	See <see cref="Ralsanex.Protocol.Common.Instrument.ModuleInventory.GetInstance(IInterfaceFactoryProvider)" />
		///	</summary>
		public static ModuleInventory GetInstance(IInterfaceFactoryProvider factoryProvider)
		{
			ModuleInventory rc = factoryProvider.InterfaceFactory.GetModuleInventory() as ModuleInventory;

			return WrapBaseObjectInEventProxy(rc, factoryProvider.InterfaceFactory.Instrument);
		}

		#region Properties

		///	<summary>
		///	See <see cref="IModuleInventory.ModuleDescriptionList"/>.
		///	</summary>
		public ComModuleDescriptionList ModuleDescriptionList
		{
			// Each read creates a new list from the current COM list, so repeated reads are
			// separate copies.
			get { return new ModuleDescriptionList(comObject.ModuleDescriptionList); }
		}

		///	<summary>
		///	See <see cref="IModuleInventory.HardwareOptionList"/>.
		///	</summary>
		public ComHardwareOptionList HardwareOptionList
		{
			get { return new HardwareOptionList(comObject.HardwareOptionList); }
		}

		///	<summary>
		///	See <see cref="IModuleInventory.SoftwarePackageList"/>.
		///	</summary>
		public ComSoftwarePackageList SoftwarePackageList
		{
			get { return new SoftwarePackageList(comObject.SoftwarePackageList); }
		}

		#endregion
	}

	///	<summary>
	///	The Device implements the IDevice ComObject.
	///	</summary>
	///	
	///	<remarks>
	///	After retrieving an instance of this object, the contents will be a
	///	snapshot of the hardware at the time the instance was retrieved.
	///	</remarks>
	///	
	public class Device : ICloneable, ComDevice
	{
		/// <summary>
		/// These four fields are copied once in the constructor, so later reads do not touch the
		/// COM object and stay valid after it is released.
		/// </summary>
		private readonly string hostingModuleShortName;
		private readonly string partNumber;
		private readonly string serialNumber;
		private readonly string revision;

		///	<summary>
		///	Wraps the passed COM object and releases it.
		///	</summary>
		///	
		///	<param name="objectToCopy">
		///	The COM object to wrap or an object implementing IDevice.
		///	</param>
		///	
		///	<remarks>
		///	Use this constructor when the instance of IDevice is created by the
		///	user.
		///	</remarks>
		public Device(IDevice objectToCopy) : this(objectToCopy, true)
		{
		}
		///	<summary>
		///	Wraps the passed COM object and optionally releases it.
		///	</summary>
		///	
		///	<param name="objectToCopy">
		///	The COM object to wrap or an object implementing IDevice.
		///	</param>
		///	<param name="releaseComObject">
		///	Specifies whether the ReleaseComObject function should be called
		///	on the parameter objectToCopy.
		///	</param>
		///	
		///	<remarks>
		///	Use this constructor when the instance of IDevice is a result of a
		///	call the user invoked to retrieve one or more IDevice instances.
		///	<p>
		///	This is the case with the collection classes: the collection frees
		///	the COM objects upon collection destruction.
		///	</p>
		///	</remarks>
		public Device(IDevice objectToCopy, bool releaseComObject)
		{
			// All values must be read before the release below, because the COM object can no
			// longer be used afterwards.
			hostingModuleShortName = objectToCopy.HostingModuleShortName;
			partNumber = objectToCopy.PartNumber;
			serialNumber = objectToCopy.SerialNumber;
			revision = objectToCopy.Revision;

			// The loop calls ReleaseComObject until the count reaches zero, which drops every
			// runtime-callable-wrapper reference to the object, not just one.
			if (releaseComObject)
			{
				while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(objectToCopy) != 0);
			}
		}

		#region Properties

		///	<summary>
		///	See <see cref="IDevice.HostingModuleShortName"/>.
		///	</summary>
		public String HostingModuleShortName
		{
			get { return hostingModuleShortName; }
		}
		///	<summary>
		///	See <see cref="IDevice.PartNumber"/>.
		///	</summary>
		public string PartNumber
		{
			get { return partNumber; }
		}
		///	<summary>
		///	See <see cref="IDevice.SerialNumber"/>.
		///	</summary>
		public string SerialNumber
		{
			get { return serialNumber; }
		}
		///	<summary>
		///	See <see cref="IDevice.Revision"/>.
		///	</summary>
		public String Revision
		{
			get { return revision; }
		}
		#endregion Properties

		///	<summary>
		///	Clones the instance.
		///	</summary>
		public object Clone()
		{
			// Passes false because "this" is a managed Device; releasing it as a COM object would
			// be wrong.
			return new Device(this, false);
		}
	}
}
