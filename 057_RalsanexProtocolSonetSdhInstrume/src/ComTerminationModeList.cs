namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("78A8BA20-D33B-5C99-AF64-87A2C98A8352"), CoClass(typeof(ComTerminationModeListClass))]
    public interface ComTerminationModeList : ITerminationModeList
    {
    }
}
