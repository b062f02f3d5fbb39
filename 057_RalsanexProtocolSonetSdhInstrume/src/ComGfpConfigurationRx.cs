namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("DEFD3104-A7DC-559F-A406-E7AD16B2D47A"), CoClass(typeof(ComGfpConfigurationRxClass))]
    public interface ComGfpConfigurationRx : IGfpConfigurationRx, IGfpConfigurationRxEvents_Event
    {
    }
}
