namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("129AEA9B-FDE4-55F8-8AE0-D5C249547B76"), CoClass(typeof(ComE2InjectionClass))]
    public interface ComE2Injection : IE2Injection
    {
    }
}
