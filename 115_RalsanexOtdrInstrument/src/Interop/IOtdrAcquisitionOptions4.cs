/*
 * Declares a vtable-bound COM interface for reading and writing acquisition options such as gain,
 * repetition period, sampling resolution, filtering, dithering and tailing correction. It derives
 * from IUnknown only, so each call binds to a slot by declaration order. Members must not be
 * reordered, and the DispId attributes play no part in these calls.
 */
namespace Ralsanex.Otdr.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("8C317D77-1906-4166-A3A7-A6DA9D4CC9BE")]
    internal interface IOtdrAcquisitionOptions4
    {
        
        [DispId(0x60010000)]
        EGainModeOption GainModeOption { get; set; }
        
        [DispId(0x60010002)]
        int CustomGainMode { get; set; }
        
        [DispId(0x60010004)]
        ERepetitionPeriodOption RepetitionPeriodOption { get; set; }
        
        [DispId(0x60010006)]
        double CustomRepetitionPeriod { get; set; }
        
        [DispId(0x60010008)]
        bool NumericFilter { get; set; }
        
        /// <summary>
        /// The output connector offset is keyed by the MinimumFiberLength flag, so it is read and
        /// written through this method pair instead of a property.
        /// </summary>
        double GetOutputConnectorOffset(
                    [In()] bool MinimumFiberLength);
        
        void SetOutputConnectorOffset(
                    [In()] bool MinimumFiberLength, 
                    [In()] double newVal);
        
        [DispId(0x60020000)]
        bool LaserDithering { get; set; }
        
        [DispId(0x60030000)]
        ESamplingResolutionOption SamplingResolutionOption { get; set; }
        
        /// <summary>
        /// Phase count and added samples are set together here and read back through the two
        /// read-only properties below.
        /// </summary>
        void SetCustomNumberOfPhases(
                    [In()] int NumberOfPhases, 
                    [In()] int NumberOfAddedSamples);
        
        [DispId(0x60030003)]
        int CustomNumberOfPhases { get; }
        
        [DispId(0x60030004)]
        int CustomNumberOfAddedSamples { get; }
        
        [DispId(0x60040000)]
        bool TailingCorrection { get; set; }
    }
}
