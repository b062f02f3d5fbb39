/*
 * Declares a dual COM interface holding one set of pipeline acquisition parameters as read/write
 * properties, from timing, gain and pulse values through noise and saturation levels to receiver
 * bandwidth. Because it is dual, it can be called through the vtable, where declaration order
 * fixes each slot. It can also be called late-bound through IDispatch, where the DispIds, which
 * step by two per property, identify each member.
 */
namespace Ralsanex.Otdr.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("150AE519-0B24-4056-9F45-8BD8FBC32B9C")]
    internal interface IPipelineSettings
    {
        
        [DispId(0x60020000)]
        double PulseSamplingDelay { get; set; }
        
        [DispId(0x60020002)]
        double AcquisitionTime { get; set; }
        
        [DispId(0x60020004)]
        double ApdGain { get; set; }
        
        [DispId(0x60020006)]
        double Pulse { get; set; }
        
        [DispId(0x60020008)]
        double Range { get; set; }
        
        [DispId(0x6002000a)]
        double RepetitionPeriod { get; set; }
        
        [DispId(0x6002000c)]
        double SamplingResolution { get; set; }
        
        /// <summary>
        /// TzCode and VampCode are single bytes, unlike the doubles around them.
        /// </summary>
        [DispId(0x6002000e)]
        byte TzCode { get; set; }
        
        [DispId(0x60020010)]
        byte VampCode { get; set; }
        
        [DispId(0x60020012)]
        double Wavelength { get; set; }
        
        [DispId(0x60020014)]
        double NumericFilterBandwidth { get; set; }
        
        [DispId(0x60020016)]
        double RmsNoiseFloor { get; set; }
        
        [DispId(0x60020018)]
        double SaturationLevel { get; set; }
        
        [DispId(0x6002001a)]
        double FresnelSaturationLevel { get; set; }
        
        [DispId(0x6002001c)]
        double RxBandwidth { get; set; }
    }
}
