namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("8A328DB4-D25F-5AFD-B683-A8A6C3A1CDDC"), CoClass(typeof(ComGfpChannelStatisticRxClass))]
    public interface ComGfpChannelStatisticRx : IGfpChannelStatisticRx, IGfpChannelStatisticRxEvents_Event
    {
    }
}
