namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("FDF39325-5285-5090-9D52-63BE7A36E8F1"), CoClass(typeof(ComE2StatisticRxClass))]
    public interface ComE2StatisticRx : IE2StatisticRx
    {
    }
}
