/*
 * Wraps a COM-provided list of alarm-summary layers, read by index, counted by Count and
 * enumerated with foreach.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.InteropServices;
	
	
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("2E315F75-A98D-4396-8E4D-5A567BB13509")]
	[ComImport()]
	public class ComAlarmSummaryLayerListClass : IAlarmSummaryLayerList, ComAlarmSummaryLayerList
	{
		/// <summary>
		/// Dispatch id 0 makes the indexer the default member; items are marshalled as IDispatch
		/// and handed back as object, so callers cast each one to the interface they need.
		/// </summary>
		public virtual extern object this[[In] int index] { [DispId(0), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
		public virtual extern int Count { [DispId(1), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
			"CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f1" +
			"1d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
	}
}
