namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TestPreferencesEthernet.
    /// </summary>
    [ComImport, Guid("2CCAD238-90DD-4F2C-B6D2-D934567083C7"), CoClass(typeof(ComTestPreferencesEthernetClass))]
    public interface ComTestPreferencesEthernet : ITestPreferencesEthernet, ITestPreferencesEthernetEvents_Event
    {
    }
}
