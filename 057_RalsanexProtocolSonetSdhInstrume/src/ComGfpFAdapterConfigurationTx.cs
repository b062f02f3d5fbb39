namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("C829ABBE-93E6-55EF-98A2-FB771BC39D99"), CoClass(typeof(ComGfpFAdapterConfigurationTxClass))]
    public interface ComGfpFAdapterConfigurationTx : IGfpFAdapterConfigurationTx, IGfpFAdapterConfigurationTxEvents_Event
    {
    }
}
