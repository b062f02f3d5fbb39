namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of ErrorTypeList.
    /// </summary>
    [ComImport, Guid("3EFC72ED-56EA-4B66-9EE2-DD46324DF3E1"), CoClass(typeof(ComErrorTypeListClass))]
    public interface ComErrorTypeList : IErrorTypeList
    {
    }
}
