/*
 * Wraps a COM-provided list of alarm-summary layer ids, each read as an int by index, with Count
 * giving the size and foreach walking the items.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.InteropServices;
	
	
	[Guid("7A01E1CB-4997-4A09-A953-F222A8860240")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport()]
	public class ComAlarmSummaryLayerIdListClass : IAlarmSummaryLayerIdList, ComAlarmSummaryLayerIdList
	{
		public virtual extern int this[[In] int index] { [DispId(0), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
		public virtual extern int Count { [DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		
		/// <summary>
		/// Dispatch id -4 is the standard enumerator id; the custom marshaler adapts the returned
		/// IEnumVARIANT to a managed IEnumerator so foreach works.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
			"CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f1" +
			"1d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
	}
}
