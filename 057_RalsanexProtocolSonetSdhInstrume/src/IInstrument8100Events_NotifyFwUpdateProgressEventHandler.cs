namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void IInstrument8100Events_NotifyFwUpdateProgressEventHandler([In] int progress, [In] EOperationState state);
}
