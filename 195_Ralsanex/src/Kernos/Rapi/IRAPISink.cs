using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Rapi
{
    /// <summary>
    /// Connection notifications RAPI sends to the sink given to IRAPIDesktop.Advise (RapiDesktop.RapiSink).
    /// </summary>
    [ComImport]
    [Guid("B4FD053E-4810-46DB-889B-20E638E334F0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IRAPISink
    {
        void OnDeviceConnected([MarshalAs(UnmanagedType.Interface)] IRAPIDevice pIDevice);
        void OnDeviceDisconnected([MarshalAs(UnmanagedType.Interface)] IRAPIDevice pIDevice);
    }
}
