/*
 * Declares a COM interface that shows open and save dialogs and reports a vertical offset, with
 * window handles passed as 32-bit integers.
 */
namespace Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	// Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop._OpenSaveDlg
	[ComImport]
	[Guid("175C9CEB-03E3-4033-9DA5-64F575B34564"), TypeLibType((short) 4304)]
	public interface _OpenSaveDlg
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809429)]
		int GetDlgOffsetY();
		/// <summary>
		/// Both handles are optional by-reference arguments that default to 0, and the outcome
		/// comes back as a bool.
		/// </summary>
		[DispId(1610809442), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool ShowOpenDlg([In, Out, Optional, DefaultParameterValue(0)] ref int hWndOwner, [In, Out, Optional, DefaultParameterValue(0)] ref int hWndPreview);
		[DispId(1610809443), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		bool ShowSaveDlg([In, Out, Optional, DefaultParameterValue(0)] ref int hWndOwner);
	}
}
