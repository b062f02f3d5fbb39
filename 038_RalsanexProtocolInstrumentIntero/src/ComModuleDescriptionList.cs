namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of ModuleDescriptionList.
    /// </summary>
    [ComImport, Guid("19CD3F14-87D9-5D06-9FDB-5B93D61F1B88"), CoClass(typeof(ComModuleDescriptionListClass))]
    public interface ComModuleDescriptionList : IModuleDescriptionList
    {
    }
}
