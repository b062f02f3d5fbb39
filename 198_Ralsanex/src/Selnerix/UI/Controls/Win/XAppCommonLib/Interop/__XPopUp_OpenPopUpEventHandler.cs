namespace Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop
{
	using System.Runtime.InteropServices;

	// Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop.__XPopUp_OpenPopUpEventHandler
	[ComVisible(false)]
	public delegate void __XPopUp_OpenPopUpEventHandler([In, Out] ref int hWnd);
}
