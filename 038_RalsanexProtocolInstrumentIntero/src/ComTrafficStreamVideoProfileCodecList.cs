namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamVideoProfileCodecList.
    /// </summary>
    [ComImport, Guid("47771722-1B2A-4337-B783-2B81F789E490"), CoClass(typeof(ComTrafficStreamVideoProfileCodecListClass))]
    public interface ComTrafficStreamVideoProfileCodecList : ITrafficStreamVideoProfileCodecList
    {
    }
}
