/*
 * Exposes a COM-provided list of alarm types as ints, readable by index or by foreach, with Count
 * holding its length.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.InteropServices;
	
	
	[Guid("9D212CB6-734A-4291-B97A-5956B374EDBA")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport()]
	public class ComAlarmTypeListClass : IAlarmTypeList, ComAlarmTypeList
	{
		
		/// <summary>
		/// The custom marshaler turns the COM enumerator returned for dispatch id -4 into an
		/// IEnumerator usable by foreach.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
			"CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f1" +
			"1d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
		
		[DispId(0)]
		public virtual extern int this[[In()] int Index] { get; }
		
		[DispId(1)]
		public virtual extern int Count { get; }
	}
}
