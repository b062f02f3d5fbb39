namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("FD43E28D-E250-4BBB-BECD-C286D2115DBF"), CoClass(typeof(ComClockModeListClass))]
    public interface ComClockModeList : IClockModeList
    {
    }
}
