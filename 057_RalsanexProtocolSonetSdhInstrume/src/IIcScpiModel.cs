namespace Ralsanex.Kernos.Instrument.IcRemoteServerDef.Interop
{
    using System.Runtime.InteropServices;

    /// <summary>SCPI model interface of a Kernos instrument server, which the 8100 instrument class implements; no caller of the tree calls through it.</summary>
    [ComImport, Guid("C63D3EE3-CACC-59E5-8F00-367A71617115"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IIcScpiModel
    {
    }
}
