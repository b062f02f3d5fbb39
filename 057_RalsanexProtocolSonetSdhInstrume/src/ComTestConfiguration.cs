namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("E626C715-E619-58CB-B6A9-CCE0D56D9FE8"), CoClass(typeof(ComTestConfigurationClass))]
    public interface ComTestConfiguration : ITestConfiguration, ITestConfigurationEvents_Event
    {
    }
}
