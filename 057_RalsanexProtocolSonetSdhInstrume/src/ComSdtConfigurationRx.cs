namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("135F355D-926C-4301-B0C0-554F467784CA"), CoClass(typeof(ComSdtConfigurationRxClass))]
    public interface ComSdtConfigurationRx : ISdtConfigurationRx, ISdtConfigurationRxEvents_Event
    {
    }
}
