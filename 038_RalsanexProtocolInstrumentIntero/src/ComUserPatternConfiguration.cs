namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of UserPatternConfiguration.
    /// </summary>
    [ComImport, Guid("965465B0-B6AF-4292-8B0C-71CCF16864AB"), CoClass(typeof(ComUserPatternConfigurationClass))]
    public interface ComUserPatternConfiguration : IUserPatternConfiguration, IUserPatternConfigurationEvents_Event
    {
    }
}
