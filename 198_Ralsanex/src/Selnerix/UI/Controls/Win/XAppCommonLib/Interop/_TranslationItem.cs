/*
 * Declares a COM interface with a single initializer, Init, that ties an item to an owner object
 * and a string key.
 */
namespace Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	// Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop._TranslationItem
	[ComImport]
	[Guid("B0B1BF49-E700-4D44-A90C-1363AA0DA47F"), TypeLibType((short) 4304)]
	public interface _TranslationItem
	{
		/// <summary>
		/// oOwner crosses as IDispatch and sKey as a BSTR; sText and oFont are optional VARIANTs
		/// passed by reference, so callers may leave them out.
		/// </summary>
		[DispId(1610809351), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Init([In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object oOwner, [In, MarshalAs(UnmanagedType.BStr)] string sKey, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object sText, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object oFont);
	}
}
