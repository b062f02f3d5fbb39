/*
 * Imports a COM collection of alarm summary layer ids as plain int values. Count is exposed, the
 * indexer is the default DispId 0, and the enumerator is DispId -4, which the custom marshaler
 * wraps so foreach works. GetEnumerator is declared first here, which places its vtable slot ahead
 * of the indexer.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	[ComImport]
	[Guid("14498684-C1A7-4EE9-BD94-FFBF5937DBC4")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation|TypeLibTypeFlags.FDual)]
	public interface IAlarmSummaryLayerIdList : System.Collections.IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();
		[DispId(0)]
		int this[[In] int index] { get; }
		[DispId(1)]
		int Count { get; }
	}
}
