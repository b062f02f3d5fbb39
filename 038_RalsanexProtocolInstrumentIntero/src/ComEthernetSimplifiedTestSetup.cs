namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of EthernetSimplifiedTestSetup.
    /// </summary>
    [ComImport, Guid("B8546F2C-A75E-54D4-9F74-C2AF6279DD5B"), CoClass(typeof(ComEthernetSimplifiedTestSetupClass))]
    public interface ComEthernetSimplifiedTestSetup : IEthernetSimplifiedTestSetup, IEthernetSimplifiedTestSetupEvents_Event
    {
    }
}
