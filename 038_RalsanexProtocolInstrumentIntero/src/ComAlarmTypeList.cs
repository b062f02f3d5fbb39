namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of AlarmTypeList.
    /// </summary>
    [ComImport, Guid("6C4008E4-4139-485D-87F0-4F64AF3749A0"), CoClass(typeof(ComAlarmTypeListClass))]
    public interface ComAlarmTypeList : IAlarmTypeList
    {
    }
}
