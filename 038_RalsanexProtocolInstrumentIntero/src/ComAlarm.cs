namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of Alarm.
    /// </summary>
    [ComImport, Guid("32BF2607-C504-57BB-8B4E-92078F0274B8")]
    public interface ComAlarm : IAlarm
    {
    }
}
