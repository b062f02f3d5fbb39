namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544BackToBackTestConfiguration.
    /// </summary>
    [ComImport, Guid("ABBFF290-9622-4CEF-BC06-9E794A629A26"), CoClass(typeof(ComRFC2544BackToBackTestConfigurationClass))]
    public interface ComRFC2544BackToBackTestConfiguration : IRFC2544BackToBackTestConfiguration, IRFC2544BackToBackTestConfigurationEvents_Event
    {
    }
}
