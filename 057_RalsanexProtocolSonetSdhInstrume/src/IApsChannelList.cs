/*
 * Imports a COM list of APS channel values as ints, reached by index, through Count or by
 * enumeration. Because the items are plain integers rather than interface pointers, reading one
 * creates no wrapper object, unlike IAlarmSummaryLayerList, whose items marshal as IDispatch.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
using System;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'IApsChannelList'
	//==================
	[Guid("D7B6AB80-EE1A-409E-91A1-BC13E46CCEE1")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation|TypeLibTypeFlags.FDual)]
	public interface IApsChannelList : IEnumerable
	{
		[DispId(0)]
		int this [ [In] int Index] {[MethodImpl(MethodImplOptions.InternalCall)][DispId(0)]get;}
		[DispId(1)]
		int Count {[MethodImpl(MethodImplOptions.InternalCall)][DispId(1)]get;}
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();
	}
	//==================
	#endregion
}
