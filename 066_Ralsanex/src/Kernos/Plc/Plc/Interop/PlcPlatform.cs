namespace Ralsanex.Kernos.Plc.Plc.Interop
{
    using System.Runtime.InteropServices;
    using Ralsanex.Selnerix.Plc.Plc.Interop;

    /// <summary>
    /// Coclass interface of PlcPlatformClass: its default interface IBasicPlatform plus its events.
    /// </summary>
    [CoClass(typeof(PlcPlatformClass))]
    public interface PlcPlatform : IBasicPlatform, _IBasicPlatformEvents_Event
    {
    }

    /// <summary>
    /// The event side of _IBasicPlatformEvents, which the runtime routes to
    /// _IBasicPlatformEvents_EventProvider (its add_/remove_ methods); nothing in the tree subscribes.
    /// </summary>
    [ComEventInterface(typeof(_IBasicPlatformEvents), typeof(_IBasicPlatformEvents_EventProvider)), ComVisible(false)]
    public interface _IBasicPlatformEvents_Event
    {
    }

    // Enums the platform passes to ActivateScreen and OnCloseDenied; their values are not in the tree.

    public enum EScreenType
    {
    }

    public enum ECloseAction
    {
    }
}
