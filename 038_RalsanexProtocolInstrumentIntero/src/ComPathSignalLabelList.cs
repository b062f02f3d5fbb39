namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of PathSignalLabelList.
    /// </summary>
    [ComImport, Guid("724974F8-054A-4622-B79C-34FE8151D278"), CoClass(typeof(ComPathSignalLabelListClass))]
    public interface ComPathSignalLabelList : IPathSignalLabelList
    {
    }
}
