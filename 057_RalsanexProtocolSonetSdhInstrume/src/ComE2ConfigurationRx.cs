namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("29C2F287-CC3D-5CDB-9BB5-2BCF2FE526E0"), CoClass(typeof(ComE2ConfigurationRxClass))]
    public interface ComE2ConfigurationRx : IE2ConfigurationRx, IE2ConfigurationRxEvents_Event
    {
    }
}
