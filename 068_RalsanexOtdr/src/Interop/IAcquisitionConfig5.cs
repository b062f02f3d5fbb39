extern alias OtdrDataInterop;
using System.Runtime.InteropServices;
using OtdrDataInterop::Ralsanex.Otdr.OtdrData.Interop;

namespace Ralsanex.Otdr.Instrument
{
    /// <summary>
    /// The OTDR acquisition settings of the module controller. Wavelength, range, pulse and fiber code are set
    /// together (Settings_2), as the module checks them against each other.
    /// </summary>
    [ComImport, Guid("0B7A63D2-5E1B-4C55-9A39-57000000C005"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAcquisitionConfig5
    {
        double Wavelength { get; }
        double Range { get; }
        double Pulse { get; }
        EFiberCode FiberCode { get; }
        /// <summary>Acquisition time, in whole seconds.</summary>
        int Time { get; set; }
        int NumberOfAverages { get; set; }
        double ConnectorLoss { get; set; }
        AcquisitionMode Mode { get; set; }
        bool HighResolution { get; set; }
        double AcquisitionOffset { get; set; }
        double EndOfFiberDefinition { get; set; }
        bool AccurateReflectanceInRealTime { get; set; }
        void Settings_2([In] double Wavelength, [In] double Range, [In] double Pulse, [In] EFiberCode FiberCode);
    }
}
