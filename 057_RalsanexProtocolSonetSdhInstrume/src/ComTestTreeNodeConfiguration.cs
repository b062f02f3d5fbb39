namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("57AE1210-D2DB-5EA1-BCB5-83FD37FC8A90"), CoClass(typeof(ComTestTreeNodeConfigurationClass))]
    public interface ComTestTreeNodeConfiguration : ITestTreeNodeConfiguration
    {
    }
}
