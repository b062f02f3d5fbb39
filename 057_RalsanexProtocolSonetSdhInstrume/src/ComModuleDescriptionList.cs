namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    [ComImport, Guid("88FFC1C5-9CC5-4745-BD56-34E7A39C8281")]
    public interface ComModuleDescriptionList : IModuleDescriptionList
    {
    }
}
