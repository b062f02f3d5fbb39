namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TestConfiguration.
    /// </summary>
    [ComImport, Guid("DC53E596-4889-463B-973F-98A8F678697F"), CoClass(typeof(ComTestConfigurationClass))]
    public interface ComTestConfiguration : ITestConfiguration, ITestConfigurationEvents_Event
    {
    }
}
