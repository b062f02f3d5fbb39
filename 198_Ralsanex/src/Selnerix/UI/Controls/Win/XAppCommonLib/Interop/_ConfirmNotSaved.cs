/*
 * Declares a COM interface, bound by its Guid, whose only member Show takes no arguments and
 * returns nothing; the runtime wrapper forwards each call.
 */
namespace Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	// Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop._ConfirmNotSaved
	[ComImport]
	[Guid("79B56D14-D2C5-4B31-96E8-57C76E2463A6"), TypeLibType((short) 4304)]
	public interface _ConfirmNotSaved
	{
		[DispId(1610809357), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Show();
	}
}
