namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of LocalClockList.
    /// </summary>
    [ComImport, Guid("FED4E57B-20A4-43B7-900A-CD4666C149B3"), CoClass(typeof(ComLocalClockListClass))]
    public interface ComLocalClockList : ILocalClockList
    {
    }
}
