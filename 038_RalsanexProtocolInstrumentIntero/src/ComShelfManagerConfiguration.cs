namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of ShelfManagerConfiguration.
    /// </summary>
    [ComImport, Guid("D989F6BD-685E-55A3-90CD-B910DD769358"), CoClass(typeof(ComShelfManagerConfigurationClass))]
    public interface ComShelfManagerConfiguration : Ralsanex.Protocol.Instrument.Interop.IShelfManagerConfiguration, Ralsanex.Protocol.Instrument.Interop.IShelfManagerConfigurationEvents_Event
    {
    }
}
