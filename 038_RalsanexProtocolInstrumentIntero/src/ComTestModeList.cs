namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TestModeList.
    /// </summary>
    [ComImport, Guid("2827AF2E-50A5-40CF-8BD4-A163DDE9CBD5"), CoClass(typeof(ComTestModeListClass))]
    public interface ComTestModeList : ITestModeList
    {
    }
}
