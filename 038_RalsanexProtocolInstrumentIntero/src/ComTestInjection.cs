namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TestInjection.
    /// </summary>
    [ComImport, Guid("639DD1E0-E8D6-5C80-A8F0-B1D0AC03FA33"), CoClass(typeof(ComTestInjectionClass))]
    public interface ComTestInjection : ITestInjection, ITestInjectionEvents_Event
    {
    }
}
