/*
 * Exposes a COM-provided list of APS switching modes as ints, read by index, sized by Count and
 * walked with foreach.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.InteropServices;
	
	
	[Guid("748BDCE1-2613-41B5-B2B4-70DAF466BC8D")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport()]
	public class ComApsSwitchingModeListClass : IApsSwitchingModeList, ComApsSwitchingModeList
	{
		
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
			"CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f1" +
			"1d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
		
		/// <summary>
		/// Dispatch id 0 makes this the default member, so late-bound callers can index the object
		/// directly.
		/// </summary>
		[DispId(0)]
		public virtual extern int this[[In()] int Index] { get; }
		
		[DispId(1)]
		public virtual extern int Count { get; }
	}
}
