namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("BBA82E14-BE24-5070-946C-510B2EBF0957"), CoClass(typeof(ComGfpChannelInjectionClass))]
    public interface ComGfpChannelInjection : IGfpChannelInjection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IGfpChannelInjectionEvents_Event
    {
    }
}
