namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of MacOverheadStackedVlanList.
    /// </summary>
    [ComImport, Guid("EB0AEC99-C978-46DD-9357-753A02DB8A80"), CoClass(typeof(ComMacOverheadStackedVlanListClass))]
    public interface ComMacOverheadStackedVlanList : IMacOverheadStackedVlanList
    {
    }
}
