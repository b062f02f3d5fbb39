namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("EB1DBFEB-DA5C-4C95-8F0D-860F7F91EF81"), CoClass(typeof(ComTestLoggerClass))]
    public interface ComTestLogger : ITestLogger, ITestLoggerEvents_Event
    {
    }
}
