/*
 * Declares the instrument's COM entry point, one capability list and a counter.
 * GetInterfaceInstance returns an IDispatch object picked by a string key. Casting that object to
 * a ComImport interface, such as the path interfaces, makes the runtime query it for that
 * interface's Guid.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region Base interfaces
	[ComImport]
	[Guid("4557F255-26CB-4EFD-B898-BD3D98AEA3E9")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IBaseProtocolInstrument
	{
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetInterfaceInstance([In, MarshalAs(UnmanagedType.BStr)] string interfaceKey);
	}
		#endregion

	#region Capability lists
	[ComImport]
	[Guid("FD43E28D-E250-4BBB-BECD-C286D2115DBF")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IClockModeList : System.Collections.IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard COM enumerator id. The custom marshaler turns the returned
		/// IEnumVARIANT into an IEnumerator so foreach works, and new hides
		/// IEnumerable.GetEnumerator with this marshaled version.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// DispId 0 makes the indexer the default member for late-bound callers.
		/// </summary>
		[DispId(0)]
		int this[[In] int Index]
		{
			get;
		}

		[DispId(1)]
		int Count
		{
			get;
		}

	}
	#endregion

	[ComImport]
	[Guid("9D05EFFB-56C9-4AF3-BB82-10AF55E40D31")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface ICounter
	{
		/// <summary>
		/// Both counts return as VARIANTs, so the instrument, not this declaration, decides their
		/// numeric type.
		/// </summary>
		[DispId(1)]
		object TotalCount
		{
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		[DispId(2)]
		object LastSecondCount
		{
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

	}
}
