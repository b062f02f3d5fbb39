namespace Ralsanex.Kernos.UI.Controls.Win.Imager.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The image's event (source) interface; the component fires no event that the tree handles,
    /// so it declares none. The GUID is the one _IImageEvents_EventProvider asks the connection
    /// point for.
    /// </summary>
    [ComImport, Guid("154AB3E4-2441-49C9-8D8A-DB01318AF581"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IImageEvents
    {
    }

    /// <summary>
    /// The add_/remove_ side of _IImageEvents, which the runtime routes to _IImageEvents_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(_IImageEvents), typeof(_IImageEvents_EventProvider)), ComVisible(false)]
    public interface _IImageEvents_Event
    {
    }
}
