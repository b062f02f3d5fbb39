namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of ModuleInventory.
    /// </summary>
    [ComImport, Guid("224BF950-D7DE-5DA1-9D63-D6A20F17089C"), CoClass(typeof(ComModuleInventoryClass))]
    public interface ComModuleInventory : IModuleInventory, IModuleInventoryEvents_Event
    {
    }
}
