namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of PortTypeList.
    /// </summary>
    [ComImport, Guid("63C2C6BD-7018-4904-8F7B-BFBC3BDE26B8"), CoClass(typeof(ComPortTypeListClass))]
    public interface ComPortTypeList : IPortTypeList
    {
    }
}
