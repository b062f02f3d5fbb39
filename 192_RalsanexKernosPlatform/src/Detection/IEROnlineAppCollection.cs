/*
 * Declares the COM collection of online apps: a count, an indexed item as the default member at
 * DispId 0, and the standard enumerator at DispId -4.
 */
namespace Ralsanex.Kernos.Platform.Detection
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("7749D653-A8BD-11D4-8560-00D0B7834D49"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IEROnlineAppCollection
    {
        [DispId(1)]
        int Count { get; }
        [DispId(0)]
        IERBasicApp Item(int nItem);
        [DispId(-4)]
        object _NewEnum { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
    }
}
