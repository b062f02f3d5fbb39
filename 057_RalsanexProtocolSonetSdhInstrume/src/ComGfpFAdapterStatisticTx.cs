namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("58A79CC3-0CCF-55BA-9CED-2714A3FB954C"), CoClass(typeof(ComGfpFAdapterStatisticTxClass))]
    public interface ComGfpFAdapterStatisticTx : IGfpFAdapterStatisticTx, IGfpFAdapterStatisticTxEvents_Event
    {
    }
}
