/*
 * Imports a COM collection of alarm summary layer objects with a count, an indexer and an
 * enumerator. DispId -4 marks the enumerator, and EnumeratorToEnumVariantMarshaler turns the COM
 * enumerator into an IEnumerator.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	#region 'IAlarmSummaryLayerList'
	//======================
	[TypeLibType(TypeLibTypeFlags.FOleAutomation|TypeLibTypeFlags.FDual)]
	[ComImport]
	[Guid("ECDE7A7A-E959-4A56-880C-2CED794B1171")]
	public interface IAlarmSummaryLayerList : System.Collections.IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();
		/// <summary>
		/// Items arrive as IDispatch references typed as object, not as a specific layer interface.
		/// </summary>
		[DispId(0)]
		object this[[In] int index] { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		[DispId(1)]
		int Count { get; }
	}
	//======================
	#endregion
}
