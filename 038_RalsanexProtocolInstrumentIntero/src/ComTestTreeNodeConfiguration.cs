namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TestTreeNodeConfiguration.
    /// </summary>
    [ComImport, Guid("223CD551-F586-4D70-877F-BBB2DFB5B6F8"), CoClass(typeof(ComTestTreeNodeConfigurationClass))]
    public interface ComTestTreeNodeConfiguration : ITestTreeNodeConfiguration
    {
    }
}
