/*
 * Imports a COM list of APS architecture codes as int values. The indexer is DispId 0, the default
 * member, so late-bound callers can index the list directly. Count is DispId 1, and GetEnumerator
 * at DispId -4 is wrapped by EnumeratorToEnumVariantMarshaler so the list works with foreach.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
using System;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'IApsArchitectureList'
	//======================
	[Guid("C16D4078-BD21-4B8A-AF93-567763CC111B")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation|TypeLibTypeFlags.FDual)]
	public interface IApsArchitectureList : IEnumerable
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
	//======================
	#endregion
}
