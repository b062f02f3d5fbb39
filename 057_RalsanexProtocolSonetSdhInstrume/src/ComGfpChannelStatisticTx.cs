namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("753F97AF-7490-5BD0-81F5-16F9A963EBE4"), CoClass(typeof(ComGfpChannelStatisticTxClass))]
    public interface ComGfpChannelStatisticTx : IGfpChannelStatisticTx, IGfpChannelStatisticTxEvents_Event
    {
    }
}
