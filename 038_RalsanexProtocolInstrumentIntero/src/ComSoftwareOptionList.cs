namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SoftwareOptionList.
    /// </summary>
    [ComImport, Guid("B720A89B-F577-4726-81E7-6854BF74F9BB"), CoClass(typeof(ComSoftwareOptionListClass))]
    public interface ComSoftwareOptionList : ISoftwareOptionList
    {
    }
}
