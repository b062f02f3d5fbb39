namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TestTreeNodeConfigurationList.
    /// </summary>
    [ComImport, Guid("5432F2BA-F4D2-4DEC-B12B-EECF18F6C6E1"), CoClass(typeof(ComTestTreeNodeConfigurationListClass))]
    public interface ComTestTreeNodeConfigurationList : ITestTreeNodeConfigurationList
    {
    }
}
