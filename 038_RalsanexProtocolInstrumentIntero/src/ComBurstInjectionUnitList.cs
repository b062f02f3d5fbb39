namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of BurstInjectionUnitList.
    /// </summary>
    [ComImport, Guid("7875AB5A-CECB-482E-88CD-0691EA72B8E0"), CoClass(typeof(ComBurstInjectionUnitListClass))]
    public interface ComBurstInjectionUnitList : IBurstInjectionUnitList
    {
    }
}
