namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("CC7372C0-BB00-5713-AA28-3D9A15F3E2C0"), CoClass(typeof(ComVcgMemberListClass))]
    public interface ComVcgMemberList : IVcgMemberList
    {
    }
}
