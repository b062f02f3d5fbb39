namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TestLogger.
    /// </summary>
    [ComImport, Guid("BA43E322-045F-5BD8-A013-935F8DE269FE"), CoClass(typeof(ComTestLoggerClass))]
    public interface ComTestLogger : ITestLogger, ITestLoggerEvents_Event
    {
    }
}
