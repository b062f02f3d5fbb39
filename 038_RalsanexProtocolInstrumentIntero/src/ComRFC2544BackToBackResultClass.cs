/*
 * Wraps a read-only COM result object for a back-to-back test. Some values depend on the layer
 * passed in and some do not, and each value is returned as a double.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("3312D0EC-042E-450E-9900-43BED788DAD0"), ComImport]
    public class ComRFC2544BackToBackResultClass : IRFC2544BackToBackResult, ComRFC2544BackToBackResult
    {
        /// <summary>
        /// Bits per second, percent and bytes per burst take an ERFC2544Layer argument. Fps and
        /// FramesPerBurst take no argument.
        /// </summary>
        [DispId(50)]
        public virtual extern double GetBps([In] ERFC2544Layer layerType);
        [DispId(51)]
        public virtual extern double Fps { get; }
        [DispId(53)]
        public virtual extern double FramesPerBurst { get; }
        /// <summary>
        /// 0x34 is 52 and 0x36 is 54, so the dispatch IDs interleave with the properties: Fps is
        /// 51, GetPercent is 52, FramesPerBurst is 53 and GetBytesPerBurst is 54.
        /// </summary>
        [DispId(0x34)]
        public virtual extern double GetPercent([In] ERFC2544Layer layerType);
        [DispId(0x36)]
        public virtual extern double GetBytesPerBurst([In] ERFC2544Layer layerType);
    }
}
