namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("47BDA7BA-A20E-5867-A0FD-3FC1881666C8"), CoClass(typeof(ComPatternStatisticRxClass))]
    public interface ComPatternStatisticRx : IPatternStatisticRx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IPatternStatisticRxEvents_Event
    {
    }
}
