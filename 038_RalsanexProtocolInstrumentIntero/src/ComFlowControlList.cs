namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of FlowControlList.
    /// </summary>
    [ComImport, Guid("EC6D00D8-A931-5146-B280-AFDB210CA514"), CoClass(typeof(ComFlowControlListClass))]
    public interface ComFlowControlList : IFlowControlList
    {
    }
}
