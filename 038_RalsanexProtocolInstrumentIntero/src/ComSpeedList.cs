namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SpeedList.
    /// </summary>
    [ComImport, Guid("ED47629B-36DE-4B04-ACB7-AD8E978A7DF8"), CoClass(typeof(ComSpeedListClass))]
    public interface ComSpeedList : ISpeedList
    {
    }
}
