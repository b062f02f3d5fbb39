namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of AdvertisedSpeedList.
    /// </summary>
    [ComImport, Guid("CFAF410F-E2BF-4F0F-99A1-225807079365"), CoClass(typeof(ComAdvertisedSpeedListClass))]
    public interface ComAdvertisedSpeedList : IAdvertisedSpeedList
    {
    }
}
