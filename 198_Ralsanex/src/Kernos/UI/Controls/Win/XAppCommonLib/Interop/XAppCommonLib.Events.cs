namespace Ralsanex.Kernos.UI.Controls.Win.XAppCommonLib.Interop
{
    using System.Runtime.InteropServices;
    using Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop;

    // The event sides of the source interfaces, which the runtime routes to their event providers
    // (whose add_/remove_ methods connect the handlers); nothing in the tree subscribes.

    [ComEventInterface(typeof(__OpenSaveDlg), typeof(__OpenSaveDlg_EventProvider)), ComVisible(false)]
    public interface __OpenSaveDlg_Event
    {
    }

    [ComEventInterface(typeof(__XPopUp), typeof(__XPopUp_EventProvider)), ComVisible(false)]
    public interface __XPopUp_Event
    {
    }

    [ComEventInterface(typeof(__cSubclass), typeof(__cSubclass_EventProvider)), ComVisible(false)]
    public interface __cSubclass_Event
    {
    }
}
