namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of WisOhStatisticRx.
    /// </summary>
    [ComImport, Guid("F347E21F-A4D8-4276-BE46-B817D4751546"), CoClass(typeof(ComWisOhStatisticRxClass))]
    public interface ComWisOhStatisticRx : IWisOhStatisticRx, IWisOhStatisticRxEvents_Event
    {
    }
}
