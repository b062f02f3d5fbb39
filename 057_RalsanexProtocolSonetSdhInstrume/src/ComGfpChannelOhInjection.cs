namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("E6520FC9-C6F4-56D1-847F-B46B241137DA"), CoClass(typeof(ComGfpChannelOhInjectionClass))]
    public interface ComGfpChannelOhInjection : IGfpChannelOhInjection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IGfpChannelOhInjectionEvents_Event
    {
    }
}
