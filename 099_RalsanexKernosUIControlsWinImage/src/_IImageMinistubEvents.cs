namespace Ralsanex.Kernos.UI.Controls.Win.Imager.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The image ministub's event (source) interface; the component fires no event that the tree handles,
    /// so it declares none. The GUID is the one _IImageMinistubEvents_EventProvider asks the connection
    /// point for.
    /// </summary>
    [ComImport, Guid("CB0C4C96-3E3F-4756-AA7E-ACFAEECDC48B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IImageMinistubEvents
    {
    }

    /// <summary>
    /// The add_/remove_ side of _IImageMinistubEvents, which the runtime routes to _IImageMinistubEvents_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(_IImageMinistubEvents), typeof(_IImageMinistubEvents_EventProvider)), ComVisible(false)]
    public interface _IImageMinistubEvents_Event
    {
    }
}
