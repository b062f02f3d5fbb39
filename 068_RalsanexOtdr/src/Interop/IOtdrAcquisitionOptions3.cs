using System.Runtime.InteropServices;
using Ralsanex.Otdr.Module7000D.Interop;

namespace Ralsanex.Otdr.Instrument
{
    /// <summary>
    /// The acquisition options of the module controller: gain mode, repetition period, filtering and sampling
    /// resolution. Phases and added samples are set together.
    /// </summary>
    [ComImport, Guid("0B7A63D2-5E1B-4C55-9A39-57000000C003"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOtdrAcquisitionOptions3
    {
        GainModeOption GainModeOption { get; set; }
        EGainMode CustomGainMode { get; set; }
        RepetionPeriodOption RepetitionPeriodOption { get; set; }
        double CustomRepetitionPeriod { get; set; }
        bool NumericFilter { get; set; }
        bool LaserDithering { get; set; }
        SamplingResolutionOption SamplingResolutionOption { get; set; }
        void SetCustomNumberOfPhases([In] int NumberOfPhases, [In] int NumberOfAddedSamples);
        int CustomNumberOfPhases { get; }
        int CustomNumberOfAddedSamples { get; }
    }
}
