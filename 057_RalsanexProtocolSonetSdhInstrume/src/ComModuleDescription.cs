namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    [ComImport, Guid("60095D3B-25F1-41CC-AAB7-2C2A33FFB820")]
    public interface ComModuleDescription : IModuleDescription
    {
    }
}
