namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("2202E67B-92BD-51EB-9228-FFCA47C25BAC"), CoClass(typeof(ComPatternConfigurationRxClass))]
    public interface ComPatternConfigurationRx : IPatternConfigurationRx, IPatternConfigurationRxEvents_Event
    {
    }
}
