namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of OamModeList.
    /// </summary>
    [ComImport, Guid("A3427AFA-8BF7-47BA-97AD-72CFB2C4DD51"), CoClass(typeof(ComOamModeListClass))]
    public interface ComOamModeList : IOamModeList
    {
    }
}
