namespace Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	// Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop.__XPopUp_TextChangedEventHandler
	[ComVisible(false)]
	public delegate void __XPopUp_TextChangedEventHandler();
}
