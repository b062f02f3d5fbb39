namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("0D525221-CED4-57DB-90C6-C151EE0450DB"), CoClass(typeof(ComVcgMemberInjectionRxClass))]
    public interface ComVcgMemberInjectionRx : IVcgMemberInjectionRx, IVcgMemberInjectionRxEvents_Event
    {
    }
}
