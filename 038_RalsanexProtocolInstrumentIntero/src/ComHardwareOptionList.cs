namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of HardwareOptionList.
    /// </summary>
    [ComImport, Guid("EF0B9FE4-B107-57F5-BBB8-A6BB7474649F"), CoClass(typeof(ComHardwareOptionListClass))]
    public interface ComHardwareOptionList : IHardwareOptionList
    {
    }
}
