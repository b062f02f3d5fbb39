namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("5DC57DE2-40F2-4932-A232-C4A63E333666"), CoClass(typeof(ComRegeneratorSectionOhStatisticRxClass))]
    public interface ComRegeneratorSectionOhStatisticRx : IRegeneratorSectionOhStatisticRx, IRegeneratorSectionOhStatisticRxEvents_Event
    {
    }
}
