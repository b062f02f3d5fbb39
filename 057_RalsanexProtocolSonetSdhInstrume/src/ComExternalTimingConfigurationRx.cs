namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("BBF4ACFC-107A-5054-A59F-375526C10591"), CoClass(typeof(ComExternalTimingConfigurationRxClass))]
    public interface ComExternalTimingConfigurationRx : IExternalTimingConfigurationRx, IExternalTimingConfigurationRxEvents_Event
    {
    }
}
