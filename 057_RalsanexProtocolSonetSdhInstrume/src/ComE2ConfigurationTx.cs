namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("7EF9701E-B84F-5B4A-AE2A-F9412780E0A6"), CoClass(typeof(ComE2ConfigurationTxClass))]
    public interface ComE2ConfigurationTx : IE2ConfigurationTx
    {
    }
}
