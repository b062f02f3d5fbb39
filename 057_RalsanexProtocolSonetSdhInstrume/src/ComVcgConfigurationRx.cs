namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("3F582552-82A8-5ABF-8941-C0B1EF1FF940"), CoClass(typeof(ComVcgConfigurationRxClass))]
    public interface ComVcgConfigurationRx : IVcgConfigurationRx, IVcgConfigurationRxEvents_Event
    {
    }
}
