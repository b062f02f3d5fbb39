namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("54C9474C-B6E2-5295-BB5D-5615F3C16D11"), CoClass(typeof(ComVcgMemberInjectionClass))]
    public interface ComVcgMemberInjection : IVcgMemberInjection, IVcgMemberInjectionEvents_Event
    {
    }
}
