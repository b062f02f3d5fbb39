namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of MacRateRecordList.
    /// </summary>
    [ComImport, Guid("689E6FB5-3132-47A6-B51A-7869B28F3199"), CoClass(typeof(ComMacRateRecordListClass))]
    public interface ComMacRateRecordList : IMacRateRecordList
    {
    }
}
