/*
 * Declares a COM collection of file-name strings. Add takes a BSTR, Remove takes an integer index,
 * and enumeration goes through the COM enumerator, so managed code can iterate it with foreach.
 */
namespace Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop
{
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.Collections;

	// Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop._FileNameCollection
	[ComImport]
	[TypeLibType((short) 4304), Guid("B9BF2678-356B-41FB-B3D4-1DB0B28E5ADA")]
	public interface _FileNameCollection : IEnumerable
	{
		[DispId(1610809345), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Add([In, MarshalAs(UnmanagedType.BStr)] string sFileName);
		[DispId(1610809346), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Remove([In] int lIndex);
		/// <summary>
		/// DispId -4 is the standard new-enum id; the custom marshaler wraps the returned COM
		/// enumerator as a managed IEnumerator.
		/// </summary>
		[DispId(-4), TypeLibFunc((short) 0x40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();
	}
}
