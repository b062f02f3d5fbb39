namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544FrameLossTestConfiguration.
    /// </summary>
    [ComImport, Guid("07C02420-B770-45BB-8530-50E2D1F59C01"), CoClass(typeof(ComRFC2544FrameLossTestConfigurationClass))]
    public interface ComRFC2544FrameLossTestConfiguration : IRFC2544FrameLossTestConfiguration, IRFC2544FrameLossTestConfigurationEvents_Event
    {
    }
}
