extern alias OtdrDataInterop;
using System.Runtime.InteropServices;
using OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop;

namespace Ralsanex.Otdr.Instrument
{
    /// <summary>The trace of the module's last OTDR acquisition, with or without its summed acquisition samples.</summary>
    [ComImport, Guid("4D7FA4E6-8E9E-4240-921F-F4D43CB86A52"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAcquisitionResults2
    {
        ITrace Trace { get; }
        ITrace TraceWithoutSummedAcquisitionsSamples { get; }
    }
}
