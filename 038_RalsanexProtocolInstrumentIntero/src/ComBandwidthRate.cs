namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of BandwidthRate.
    /// </summary>
    [ComImport, Guid("8CE00380-D300-505B-BDC8-CE234F044CBA")]
    public interface ComBandwidthRate : IBandwidthRate
    {
    }
}
