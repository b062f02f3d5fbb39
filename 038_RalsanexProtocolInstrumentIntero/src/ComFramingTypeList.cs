namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of FramingTypeList.
    /// </summary>
    [ComImport, Guid("A6759B4E-F589-5DDD-97F5-3EF30B5A6AD2"), CoClass(typeof(ComFramingTypeListClass))]
    public interface ComFramingTypeList : IFramingTypeList
    {
    }
}
