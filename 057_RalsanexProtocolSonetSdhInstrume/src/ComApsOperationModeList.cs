namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("E794062A-84C9-5C30-9DC6-733D31415B70"), CoClass(typeof(ComApsOperationModeListClass))]
    public interface ComApsOperationModeList : IApsOperationModeList
    {
    }
}
