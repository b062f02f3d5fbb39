namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("C68D54B7-11F6-5B1D-848B-2BD9ADDA292E"), CoClass(typeof(ComUserPatternConfigurationClass))]
    public interface ComUserPatternConfiguration : IUserPatternConfiguration, IUserPatternConfigurationEvents_Event
    {
    }
}
