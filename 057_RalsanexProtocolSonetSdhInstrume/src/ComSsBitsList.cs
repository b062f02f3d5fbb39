namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("35B34B17-4DF4-53D8-BD34-8FE9497F531E"), CoClass(typeof(ComSsBitsListClass))]
    public interface ComSsBitsList : ISsBitsList
    {
    }
}
