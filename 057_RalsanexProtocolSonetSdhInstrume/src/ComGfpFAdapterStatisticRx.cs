namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("1AAE4921-276A-5E5F-9E01-6E17799A7F7F"), CoClass(typeof(ComGfpFAdapterStatisticRxClass))]
    public interface ComGfpFAdapterStatisticRx : IGfpFAdapterStatisticRx, IGfpFAdapterStatisticRxEvents_Event
    {
    }
}
