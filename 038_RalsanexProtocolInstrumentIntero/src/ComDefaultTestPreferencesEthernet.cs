namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of DefaultTestPreferencesEthernet.
    /// </summary>
    [ComImport, Guid("8360DD63-959F-442A-A976-1747DC8C28B1"), CoClass(typeof(ComDefaultTestPreferencesEthernetClass))]
    public interface ComDefaultTestPreferencesEthernet : IDefaultTestPreferencesEthernet, IDefaultTestPreferencesEthernetEvents_Event
    {
    }
}
