/*
 * Imports a COM list of alarm type codes as int values, indexed through DispId 0, sized by Count
 * and enumerable through DispId -4. Each getter carries InternalCall, so the runtime routes it to
 * the COM object. The new modifier on GetEnumerator hides the IEnumerable version with the
 * marshaled one.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'IAlarmTypeList'
	//================
	[Guid("AD0E99A5-02C7-466B-B8C2-5A4B0B7CC2AB")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation|TypeLibTypeFlags.FDual)]
	public interface IAlarmTypeList : IEnumerable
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
	//================
	#endregion
}
