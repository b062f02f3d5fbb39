namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("9C04EFBC-40A0-5044-98F1-6095EC220DEF"), CoClass(typeof(ComOpticalConnectorInjectionClass))]
    public interface ComOpticalConnectorInjection : IOpticalConnectorInjection, IOpticalConnectorInjectionEvents_Event
    {
    }
}
