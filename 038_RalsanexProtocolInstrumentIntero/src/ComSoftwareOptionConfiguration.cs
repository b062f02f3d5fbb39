namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SoftwareOptionConfiguration.
    /// </summary>
    [ComImport, Guid("E67B8E98-BD53-587D-B74E-DE1B57DBD4EB"), CoClass(typeof(ComSoftwareOptionConfigurationClass))]
    public interface ComSoftwareOptionConfiguration : Ralsanex.Protocol.Instrument.Interop.ISoftwareOptionConfiguration, Ralsanex.Protocol.Instrument.Interop.ISoftwareOptionConfigurationEvents_Event
    {
    }
}
