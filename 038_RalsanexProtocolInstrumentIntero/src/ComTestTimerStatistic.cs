namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TestTimerStatistic.
    /// </summary>
    [ComImport, Guid("9D16CB8C-8508-463C-B75F-D8AEEAA4FB0A"), CoClass(typeof(ComTestTimerStatisticClass))]
    public interface ComTestTimerStatistic : ITestTimerStatistic, ITestTimerStatisticEvents_Event
    {
    }
}
