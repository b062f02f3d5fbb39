namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of OamConfiguration.
    /// </summary>
    [ComImport, Guid("1C116662-8F59-4D92-B430-85BA23D55146"), CoClass(typeof(ComOamConfigurationClass))]
    public interface ComOamConfiguration : IOamConfiguration, IOamConfigurationEvents_Event
    {
    }
}
