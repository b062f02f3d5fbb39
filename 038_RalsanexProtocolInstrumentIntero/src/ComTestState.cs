namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TestState.
    /// </summary>
    [ComImport, Guid("ABCBEDE1-6F60-4E97-815E-953A40E14C4F"), CoClass(typeof(ComTestStateClass))]
    public interface ComTestState : ITestState, ITestStateEvents_Event
    {
    }
}
