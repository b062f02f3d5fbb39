namespace Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop
{
	using System.Runtime.InteropServices;

	[ComVisible(false)]
	public delegate void __OpenSaveDlg_FolderChangedEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string FolderName);
}
