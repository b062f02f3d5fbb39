namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("E00D2DE4-AE29-53C0-908F-D2CE8BDA297D"), CoClass(typeof(ComGfpChannelConfigurationTxClass))]
    public interface ComGfpChannelConfigurationTx : IGfpChannelConfigurationTx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IGfpChannelConfigurationTxEvents_Event
    {
    }
}
