namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// OAM information TLV.
    /// </summary>
    [ComImport, Guid("A46C888C-E70F-5F50-810A-7B4449A33EA0"), TypeLibType((short)4160)]
    public interface IOamInfoTlv
    {
    }
}
