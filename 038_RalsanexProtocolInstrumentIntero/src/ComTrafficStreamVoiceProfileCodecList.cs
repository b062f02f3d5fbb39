namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamVoiceProfileCodecList.
    /// </summary>
    [ComImport, Guid("D776090B-6B3C-4470-8778-D77DD0487B11"), CoClass(typeof(ComTrafficStreamVoiceProfileCodecListClass))]
    public interface ComTrafficStreamVoiceProfileCodecList : ITrafficStreamVoiceProfileCodecList
    {
    }
}
