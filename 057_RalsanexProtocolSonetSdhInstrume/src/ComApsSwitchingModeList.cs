namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("535A77A1-52B2-5123-89F3-C8AFB9483D57"), CoClass(typeof(ComApsSwitchingModeListClass))]
    public interface ComApsSwitchingModeList : IApsSwitchingModeList
    {
    }
}
