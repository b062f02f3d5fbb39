/*
 * Declares the COM interface that XPopUpClass implements. It has methods to open and close the
 * pop-up and properties for height, item data, icon and icon visibility. Each property is a get_
 * and set_ pair sharing one DispId, and every setter receives its value by reference, so the value
 * is marshaled both ways. XPopUpClass repeats these members with the same DispIds, and the two
 * sets must stay in step.
 */
namespace Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop
{
	using System.Runtime.InteropServices;
	using stdole;
	using System.Runtime.CompilerServices;
	
	// Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop._XPopUp
	[ComImport]
	[Guid("BE07F918-F54B-4727-9AA7-50264A6BA80B"), TypeLibType((short) 4304)]
	public interface _XPopUp
	{
		/// <summary>
		/// -552 is the standard about-box dispatch id.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-552)]
		void About();
		[DispId(1610809371), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void ClosePopUp();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809372)]
		void OpenPopUp();
		/// <summary>
		/// PopUpHeight is a float property; its getter and setter share this DispId.
		/// </summary>
		[DispId(1745027092), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		float get_PopUpHeight();
		[DispId(1745027092), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void set_PopUpHeight([In, Out] ref float p0);
		/// <summary>
		/// ItemData is a VARIANT with both a let_ and a set_ writer on one DispId, the value and
		/// by-reference assignment forms of the same property.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027089)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object get_ItemData();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027089)]
		void let_ItemData([In, Out, MarshalAs(UnmanagedType.Struct)] ref object p0);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027089)]
		void set_ItemData([In, Out, MarshalAs(UnmanagedType.Struct)] ref object p0);
		/// <summary>
		/// Icon is exchanged as a StdPicture interface pointer.
		/// </summary>
		[DispId(1745027087), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		StdPicture get_Icon();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027087)]
		void set_Icon([In, Out, MarshalAs(UnmanagedType.Interface)] ref StdPicture p0);
		/// <summary>
		/// ShowIcon is a separate bool property with its own DispId.
		/// </summary>
		[DispId(1745027086), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool get_ShowIcon();
		[DispId(1745027086), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void set_ShowIcon([In, Out] ref bool p0);
	}
}
