namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("B11425AF-A706-56F0-B9C8-45019C28F4D5"), CoClass(typeof(ComTestTreeNodePositionListClass))]
    public interface ComTestTreeNodePositionList : ITestTreeNodePositionList
    {
    }
}
