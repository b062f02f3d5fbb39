namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IInstrument8100Events_Event
    {
        event IInstrument8100Events_NotifyPwUpUpdateProgressEventHandler NotifyPwUpUpdateProgress;
        event IInstrument8100Events_NotifyFwUpdateProgressEventHandler NotifyFwUpdateProgress;
    }
}
