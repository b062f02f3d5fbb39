using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// A HardwareOption record of the instrument, read-only; written from its callers (065), which copy its values
	/// into a managed record and release it.
	/// </summary>
	[ComImport, Guid("4EAD21CD-2427-59A7-9928-0DBDF5A8335F"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IHardwareOption
	{
		[DispId(1)]
		string DeviceName
		{
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(2)]
		EDeviceType DeviceType
		{
			[DispId(2)]
			get;
		}

		[DispId(3)]
		IDeviceList DeviceList
		{
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
