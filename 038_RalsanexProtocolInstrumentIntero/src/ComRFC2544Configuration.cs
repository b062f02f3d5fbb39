namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544Configuration.
    /// </summary>
    [ComImport, Guid("86EC11CC-20FF-4AEF-9665-67BF07F402C7"), CoClass(typeof(ComRFC2544ConfigurationClass))]
    public interface ComRFC2544Configuration : IRFC2544Configuration, IRFC2544ConfigurationEvents_Event
    {
    }
}
