namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of MultiStreamStatisticRx.
    /// </summary>
    [ComImport, Guid("E4C6EBF5-B597-597C-9730-F0952CC47D20"), CoClass(typeof(ComMultiStreamStatisticRxClass))]
    public interface ComMultiStreamStatisticRx : IMultiStreamStatisticRx, IMultiStreamStatisticRxEvents_Event
    {
    }
}
