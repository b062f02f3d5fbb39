namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("AF6A853A-731A-5056-B6C9-411CA9F1F752"), CoClass(typeof(ComPointerAdjustmentInjectionClass))]
    public interface ComPointerAdjustmentInjection : IPointerAdjustmentInjection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IPointerAdjustmentInjectionEvents_Event
    {
    }
}
