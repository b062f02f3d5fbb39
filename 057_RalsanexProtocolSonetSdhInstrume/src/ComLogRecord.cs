namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("76260BAF-A29E-51FC-9D82-8E0CA531425B")]
    public interface ComLogRecord : ILogRecord
    {
    }
}
