namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of MemberList.
    /// </summary>
    [ComImport, Guid("63CBBF1D-288D-560C-8094-3DE8870AF098"), CoClass(typeof(ComMemberListClass))]
    public interface ComMemberList : IMemberList
    {
    }
}
