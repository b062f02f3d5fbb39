namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TestTreeNodeInformation.
    /// </summary>
    [ComImport, Guid("2A69E330-7490-4B63-BC13-DC4E0D924B84"), CoClass(typeof(ComTestTreeNodeInformationClass))]
    public interface ComTestTreeNodeInformation : ITestTreeNodeInformation
    {
    }
}
