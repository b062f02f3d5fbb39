namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of StreamControllerStatisticRx.
    /// </summary>
    [ComImport, Guid("677EE6AE-5D1D-5DB4-97B8-D19B03F9D436"), CoClass(typeof(ComStreamControllerStatisticRxClass))]
    public interface ComStreamControllerStatisticRx : IStreamControllerStatisticRx, IStreamControllerStatisticRxEvents_Event
    {
    }
}
