namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("24995769-967E-5A12-A385-203CB11C707E"), CoClass(typeof(ComExternalTimingClockModeListClass))]
    public interface ComExternalTimingClockModeList : IExternalTimingClockModeList
    {
    }
}
