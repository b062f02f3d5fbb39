namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RemoteLoopbackConfig.
    /// </summary>
    [ComImport, Guid("BBB98464-1688-5E82-9253-CF7BC62561E9"), CoClass(typeof(ComRemoteLoopbackConfigClass))]
    public interface ComRemoteLoopbackConfig : global::Ralsanex.Protocol.Instrument.Interop.IRemoteLoopbackConfig, IRemoteLoopbackConfigEvents_Event
    {
    }
}
