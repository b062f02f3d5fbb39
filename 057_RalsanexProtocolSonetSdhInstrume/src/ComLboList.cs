namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("28ECC239-9FA7-5F21-80D5-303581EA5837"), CoClass(typeof(ComLboListClass))]
    public interface ComLboList : ILboList
    {
    }
}
