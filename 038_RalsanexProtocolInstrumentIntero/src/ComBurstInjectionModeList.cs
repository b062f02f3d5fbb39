namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of BurstInjectionModeList.
    /// </summary>
    [ComImport, Guid("8FFDC368-295B-4445-93B8-B439D417C288"), CoClass(typeof(ComBurstInjectionModeListClass))]
    public interface ComBurstInjectionModeList : IBurstInjectionModeList
    {
    }
}
