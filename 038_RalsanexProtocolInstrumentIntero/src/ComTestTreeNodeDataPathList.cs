namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TestTreeNodeDataPathList.
    /// </summary>
    [ComImport, Guid("D4FE3C47-8AFB-4EBA-82FB-D4BD551C6D33"), CoClass(typeof(ComTestTreeNodeDataPathListClass))]
    public interface ComTestTreeNodeDataPathList : ITestTreeNodeDataPathList
    {
    }
}
