namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of FrequencyOffset.
    /// </summary>
    [ComImport, Guid("7C1652E4-778C-55B6-A9FE-4D1A7B18F0E4")]
    public interface ComFrequencyOffset : IFrequencyOffset
    {
    }
}
