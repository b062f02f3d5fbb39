namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("5464402E-2299-51FB-922B-859F4A3E8B0D"), CoClass(typeof(ComHighOrderOhStatisticRxClass))]
    public interface ComHighOrderOhStatisticRx : IHighOrderOhStatisticRx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IHighOrderOhStatisticRxEvents_Event
    {
    }
}
