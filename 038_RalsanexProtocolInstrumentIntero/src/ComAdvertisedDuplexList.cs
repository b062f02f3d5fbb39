namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of AdvertisedDuplexList.
    /// </summary>
    [ComImport, Guid("9EDFAAC8-5C55-41E4-9617-CDE761FB1D9D"), CoClass(typeof(ComAdvertisedDuplexListClass))]
    public interface ComAdvertisedDuplexList : IAdvertisedDuplexList
    {
    }
}
