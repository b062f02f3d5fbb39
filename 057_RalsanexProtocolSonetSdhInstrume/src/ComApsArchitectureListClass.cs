/*
 * Gives managed code a COM-provided list of APS architecture values held as ints, reachable by
 * index, by Count and by foreach.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.InteropServices;
	
	
	[Guid("3B20401A-62CD-4F93-91F5-B8A0D4AEDA97")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport()]
	public class ComApsArchitectureListClass : IApsArchitectureList, ComApsArchitectureList
	{
		
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
			"CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f1" +
			"1d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
		
		/// <summary>
		/// Unlike the layer lists, these accessors carry DispId on the property itself rather than
		/// on its getter.
		/// </summary>
		[DispId(0)]
		public virtual extern int this[[In()] int Index] { get; }
		
		[DispId(1)]
		public virtual extern int Count { get; }
	}
}
