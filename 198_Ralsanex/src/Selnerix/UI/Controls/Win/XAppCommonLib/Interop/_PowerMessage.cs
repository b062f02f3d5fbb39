/*
 * Declares a COM interface whose only member, Show, takes no arguments and returns nothing; the
 * runtime forwards each call to the COM object.
 */
namespace Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	// Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop._PowerMessage
	[ComImport]
	[Guid("900CD145-76FD-4209-BDE3-2778088312E7"), TypeLibType((short) 4304)]
	public interface _PowerMessage
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809349)]
		void Show();
	}
}
