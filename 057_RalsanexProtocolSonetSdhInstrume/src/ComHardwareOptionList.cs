namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("09612BAB-3187-5030-BE22-B4DD205B8538"), CoClass(typeof(ComHardwareOptionListClass))]
    public interface ComHardwareOptionList : IHardwareOptionList
    {
    }
}
