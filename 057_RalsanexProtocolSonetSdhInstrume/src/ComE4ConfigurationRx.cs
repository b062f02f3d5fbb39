namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("2BE01FBF-40FC-5010-8C46-470713EC187A"), CoClass(typeof(ComE4ConfigurationRxClass))]
    public interface ComE4ConfigurationRx : IE4ConfigurationRx, IE4ConfigurationRxEvents_Event
    {
    }
}
