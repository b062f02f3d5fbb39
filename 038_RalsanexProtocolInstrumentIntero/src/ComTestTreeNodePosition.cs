namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TestTreeNodePosition.
    /// </summary>
    [ComImport, Guid("81A0F13A-EAC5-530D-B80E-0D7CAF93CC2C")]
    public interface ComTestTreeNodePosition : ITestTreeNodePosition
    {
    }
}
