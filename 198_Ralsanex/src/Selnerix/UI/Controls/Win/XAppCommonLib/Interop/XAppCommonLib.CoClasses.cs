namespace Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop
{
	using System.Runtime.InteropServices;
	using Ralsanex.Kernos.UI.Controls.Win.XAppCommonLib.Interop;

	// Coclass interfaces of the classes declared in this namespace: each carries the GUID of its
	// default interface.

	[ComImport, Guid("79B56D14-D2C5-4B31-96E8-57C76E2463A6"), CoClass(typeof(ConfirmNotSavedClass))]
	public interface ConfirmNotSaved : _ConfirmNotSaved
	{
	}

	[ComImport, Guid("B9BF2678-356B-41FB-B3D4-1DB0B28E5ADA"), CoClass(typeof(FileNameCollectionClass))]
	public interface FileNameCollection : _FileNameCollection
	{
	}

	[ComImport, Guid("BE07F918-F54B-4727-9AA7-50264A6BA80B"), CoClass(typeof(XPopUpClass))]
	public interface XPopUp : _XPopUp, __XPopUp_Event
	{
	}

	[ComImport, Guid("7D69B8F5-6B14-4D87-A367-094937B92EE7"), CoClass(typeof(cWindowClass))]
	public interface cWindow : _cWindow
	{
	}
}
