/*
 * Declares a vtable-bound COM interface of signal processing routines that act on a
 * ConvertOtdrData.ISinglePulseTrace. The trace methods return nothing, and the noise methods hand
 * back results only through out parameters. LowPassFilter alone works on a raw sample array and
 * returns a new array. Member order sets the vtable slots, so it must not change.
 */
namespace Ralsanex.Otdr.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("A117AC44-5901-4681-8DE8-BED289A04466")]
    internal interface ISignalProcessing
    {
        
        void GenerateOtdrTrace(
                    [In()] ConvertOtdrData.ISinglePulseTrace Trace, 
                    [In()] bool SkipFilter);
        
        /// <summary>
        /// Start and End bound the measured window. The five results come back as out values: raw
        /// and normalized noise, zero-corrected variants, and a single-average zero correction.
        /// </summary>
        void ComputeFilteredRmsNoise(
                    [In()] ConvertOtdrData.ISinglePulseTrace Trace, 
                    [In()] int GainMode, 
                    [In()] double Start, 
                    [In()] double End, 
                    out double NormalizedRmsNoise, 
                    out double RawRmsNoise, 
                    out double NormalizedRMSNoiseZeroCorrectedDbOtdr, 
                    out double RawRMSNoiseZeroCorrectedDbOtdr, 
                    out double RawZeroCorrectionOneAverage);
        
        void ComputeFiltered98PercentNoise(
                    [In()] ConvertOtdrData.ISinglePulseTrace Trace, 
                    [In()] int GainMode, 
                    [In()] double Start, 
                    [In()] double End, 
                    out double NormalizedNoise, 
                    out double RawNoise);
        
        void ComputeOtdrTraceInForcedGainMode(
                    [In()] ConvertOtdrData.ISinglePulseTrace Trace, 
                    [In()] int GainMode, 
                    [In()] bool SkipFilter);
        
        /// <summary>
        /// As parameters of a COM interface, the float arrays are marshaled as SAFEARRAYs by
        /// default.
        /// </summary>
        float[] LowPassFilter(
                    [In()] float[] Samples, 
                    [In()] double Bandwidth, 
                    [In()] double SamplingRate);
        
        void ComputeOtdrTraceForceHighStitch(
                    [In()] ConvertOtdrData.ISinglePulseTrace Trace, 
                    [In()] bool SkipFilter);
    }
}
