using System.Runtime.InteropServices;

namespace Ralsanex.Otdr.Instrument
{
    /// <summary>Starts and stops the module's OTDR acquisition.</summary>
    [ComImport, Guid("26340EF9-C124-4C43-BEFB-2FC53477C6D5"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAcquisitionControl
    {
        void StartAcquisition();
        void Stop();
    }
}
