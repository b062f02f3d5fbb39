namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("07C23280-78D3-5ED0-AA62-C266239C64A0"), CoClass(typeof(ComSfpDeviceClass))]
    public interface ComSfpDevice : ISfpDevice
    {
    }
}
