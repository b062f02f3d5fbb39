namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("B1B41E80-8E2A-5953-A371-B95C5C6BE810"), CoClass(typeof(ComE3ConfigurationRxClass))]
    public interface ComE3ConfigurationRx : IE3ConfigurationRx
    {
    }
}
