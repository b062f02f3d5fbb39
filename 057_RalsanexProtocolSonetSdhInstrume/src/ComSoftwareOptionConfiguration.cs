namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("58317D7A-21E7-5178-8842-B7522AF3253F"), CoClass(typeof(ComSoftwareOptionConfigurationClass))]
    public interface ComSoftwareOptionConfiguration : ISoftwareOptionConfiguration, ISoftwareOptionConfigurationEvents_Event
    {
    }
}
