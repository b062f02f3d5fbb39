namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of StreamControllerSequenceCriteriaList.
    /// </summary>
    [ComImport, Guid("A4E5302D-217D-5F6B-BBF3-30F436C848BB"), CoClass(typeof(ComStreamControllerSequenceCriteriaListClass))]
    public interface ComStreamControllerSequenceCriteriaList : IStreamControllerSequenceCriteriaList
    {
    }
}
