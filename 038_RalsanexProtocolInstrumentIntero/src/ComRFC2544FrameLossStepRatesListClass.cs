/*
 * Wraps a COM collection of doubles as an enumerable, read-only list with Count, an Item indexer
 * and GetEnumerator; GetAvailableStepRates on the frame loss test statistic wrapper returns this
 * type.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("DF617162-D7D1-4783-8C23-44E1129E12C3")]
	public class ComRFC2544FrameLossStepRatesListClass : IRFC2544FrameLossStepRatesList, ComRFC2544FrameLossStepRatesList, IEnumerable
	{
		/// <summary>
		/// DispId -4 is the new-enum member; the custom marshaler adapts the returned IEnumVARIANT
		/// to IEnumerator for foreach.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern IEnumerator GetEnumerator();
		[System.Runtime.InteropServices.DispId(1)]
		public virtual extern int Count { [System.Runtime.InteropServices.DispId(1)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// Items here are doubles, unlike the integer flow list; the indexer is the default member
		/// at DispId 0 and keeps the name Item.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Item")]
		[System.Runtime.InteropServices.DispId(0)]
		public virtual extern double this[[System.Runtime.InteropServices.In] int Index] { [System.Runtime.InteropServices.DispId(0)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
	}
}
