namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TestTreeNodePositionList.
    /// </summary>
    [ComImport, Guid("DA556EA9-B87D-43A1-BB4B-19704F973DB5"), CoClass(typeof(ComTestTreeNodePositionListClass))]
    public interface ComTestTreeNodePositionList : ITestTreeNodePositionList
    {
    }
}
