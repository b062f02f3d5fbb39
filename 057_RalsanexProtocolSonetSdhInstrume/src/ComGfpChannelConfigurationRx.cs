namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("EE3326B6-E792-5567-A094-B5B44B1E38EF"), CoClass(typeof(ComGfpChannelConfigurationRxClass))]
    public interface ComGfpChannelConfigurationRx : IGfpChannelConfigurationRx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IGfpChannelConfigurationRxEvents_Event
    {
    }
}
