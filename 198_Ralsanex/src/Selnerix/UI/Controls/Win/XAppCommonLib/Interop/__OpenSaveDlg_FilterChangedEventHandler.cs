namespace Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	// Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop.__OpenSaveDlg_FilterChangedEventHandler
	[ComVisible(false)]
	public delegate void __OpenSaveDlg_FilterChangedEventHandler([In] int FilterIndex);
}
