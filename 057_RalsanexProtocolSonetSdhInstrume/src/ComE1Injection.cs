namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("ABD66382-B3C9-558A-81D4-7045BD6DF651"), CoClass(typeof(ComE1InjectionClass))]
    public interface ComE1Injection : IE1Injection, IE1InjectionEvents_Event
    {
    }
}
