namespace Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop
{
	using System.Runtime.InteropServices;


	// Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop.__OpenSaveDlg_FileNameTextClickEventHandler
	[ComVisible(false)]
	public delegate void __OpenSaveDlg_FileNameTextClickEventHandler();
}
