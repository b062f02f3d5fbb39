namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("DCFF9F60-4C36-577C-9B21-D984A8E5A26A"), CoClass(typeof(ComTestTreeNodeDataPathListClass))]
    public interface ComTestTreeNodeDataPathList : ITestTreeNodeDataPathList
    {
    }
}
