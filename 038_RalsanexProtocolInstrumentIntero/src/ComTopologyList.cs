namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TopologyList.
    /// </summary>
    [ComImport, Guid("1E9ACDA7-334C-49C9-9450-402D1EB5A7E2"), CoClass(typeof(ComTopologyListClass))]
    public interface ComTopologyList : ITopologyList
    {
    }
}
