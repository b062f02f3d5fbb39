namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("1858FBAF-069E-5B06-8785-E026A0E43C67"), CoClass(typeof(ComLogRecordListClass))]
    public interface ComLogRecordList : ILogRecordList
    {
    }
}
