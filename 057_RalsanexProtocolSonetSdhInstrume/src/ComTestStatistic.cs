namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("37CAA22C-CF83-5D45-8AFC-484E0310A5B0"), CoClass(typeof(ComTestStatisticClass))]
    public interface ComTestStatistic : ITestStatistic, ITestStatisticEvents_Event
    {
    }
}
