namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("68F59DEA-778B-5D28-AC8F-009787AE9427"), CoClass(typeof(ComLineCodingListClass))]
    public interface ComLineCodingList : ILineCodingList
    {
    }
}
