namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of PatternConfigurationRx.
    /// </summary>
    [ComImport, Guid("EB052BA2-BB9D-4BAF-AD09-158BECD54B31"), CoClass(typeof(ComPatternConfigurationRxClass))]
    public interface ComPatternConfigurationRx : IPatternConfigurationRx, IPatternConfigurationRxEvents_Event
    {
    }
}
