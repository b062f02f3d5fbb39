namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("5F8B604C-E107-462E-AC04-607F28BA0AE7"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IInstrument8100Events
    {
        [DispId(1)]
        void NotifyPwUpUpdateProgress([In] int progress, [In] EPowerUpOperationState state);
        [DispId(2)]
        void NotifyFwUpdateProgress([In] int progress, [In] EOperationState state);
    }
}
