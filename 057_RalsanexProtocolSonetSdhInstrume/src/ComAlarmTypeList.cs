namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("AD0E99A5-02C7-466B-B8C2-5A4B0B7CC2AB"), CoClass(typeof(ComAlarmTypeListClass))]
    public interface ComAlarmTypeList : IAlarmTypeList
    {
    }
}
