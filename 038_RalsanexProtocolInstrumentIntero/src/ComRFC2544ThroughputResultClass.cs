/*
 * Wraps a COM object that holds one RFC 2544 throughput result. It has no events, and it gives the
 * result as bits per second or a percent for a chosen layer, and as frames per second.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [ComImportAttribute()]
    [GuidAttribute("349C9D3F-59C5-42D6-A1A0-6D2232C9165D")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class ComRFC2544ThroughputResultClass : IRFC2544ThroughputResult, ComRFC2544ThroughputResult {
        
        /// <summary>
        /// layerType picks the layer whose framing the bits-per-second figure is computed for.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(25)]
        public virtual extern double GetBps([In()] ERFC2544Layer layerType);
        
        /// <summary>
        /// Frames per second needs no layer argument, unlike GetBps and GetPercent.
        /// </summary>
        [DispIdAttribute(26)]
        public virtual extern double Fps { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// Like GetBps, this is computed for the layer that layerType selects.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(27)]
        public virtual extern double GetPercent([In()] ERFC2544Layer layerType);
    }
}
