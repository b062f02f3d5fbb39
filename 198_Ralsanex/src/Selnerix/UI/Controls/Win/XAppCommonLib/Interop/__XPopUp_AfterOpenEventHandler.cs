namespace Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop
{
	using System.Runtime.InteropServices;

	// Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop.__XPopUp_AfterOpenEventHandler
	[ComVisible(false)]
	public delegate void __XPopUp_AfterOpenEventHandler();
}
