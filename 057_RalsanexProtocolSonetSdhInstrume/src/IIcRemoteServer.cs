namespace Ralsanex.Kernos.Instrument.IcRemoteServerDef.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>Remote control interface of a Kernos instrument server, which the 8100 instrument class implements; no caller of the tree calls through it.</summary>
    [ComImport, Guid("AF6B75C3-1E01-5463-B5CC-2A26A408617E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IIcRemoteServer
    {
    }
}
