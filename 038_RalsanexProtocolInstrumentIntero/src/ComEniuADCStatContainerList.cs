namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of EniuADCStatContainerList.
    /// </summary>
    [ComImport, Guid("C3EFF6E0-9D99-4407-817F-998B4814E501"), CoClass(typeof(ComEniuADCStatContainerListClass))]
    public interface ComEniuADCStatContainerList : IEniuADCStatContainerList
    {
    }
}
