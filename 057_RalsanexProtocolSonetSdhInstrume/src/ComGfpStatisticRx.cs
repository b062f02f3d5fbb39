namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("EABC1A5E-99C5-5E8D-9155-32AC5F63CE9B"), CoClass(typeof(ComGfpStatisticRxClass))]
    public interface ComGfpStatisticRx : IGfpStatisticRx, IGfpStatisticRxEvents_Event
    {
    }
}
