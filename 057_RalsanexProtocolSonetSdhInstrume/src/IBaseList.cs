using System.Runtime.InteropServices;
using System;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'IBaseList'
	//===============
	[TypeLibType(TypeLibTypeFlags.FOleAutomation|TypeLibTypeFlags.FDual)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("A4279DA7-83AF-445C-A196-74A5ED314888")]
	public interface IBaseList : System.Collections.IEnumerable
	{
		/// <summary>
		/// This interface is dual, so early-bound calls bind by vtable order after the IDispatch slots. The DispIds here
		/// do not affect early-bound calls, but the member order does.
		/// </summary>
		[DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
		object get_Item([MarshalAs(UnmanagedType.I4), In] int Index);
		
		/// <summary>
		/// Count must stay in the second vtable slot, directly after get_Item.
		/// </summary>
		[DispId(1)]
		int Count {get;}
		
		/// <summary>
		/// The marshaler adapts IEnumVARIANT so the list can be used in foreach.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();
    }
	//===============
	#endregion
}
