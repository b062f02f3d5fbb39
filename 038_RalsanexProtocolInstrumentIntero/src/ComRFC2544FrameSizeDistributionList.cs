namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544FrameSizeDistributionList.
    /// </summary>
    [ComImport, Guid("AEC3E67F-3B25-4C9F-B8BB-03B49BAB7342"), CoClass(typeof(ComRFC2544FrameSizeDistributionListClass))]
    public interface ComRFC2544FrameSizeDistributionList : IRFC2544FrameSizeDistributionList
    {
    }
}
