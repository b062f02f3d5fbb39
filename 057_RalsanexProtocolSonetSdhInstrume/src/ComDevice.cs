namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("5BC93F9E-35FA-5973-9F14-952A7A5EC6DF"), CoClass(typeof(ComDeviceClass))]
    public interface ComDevice : IDevice
    {
    }
}
