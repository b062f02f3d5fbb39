namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("CC2C38F6-9C45-50D0-861E-1F769C2E14B7"), CoClass(typeof(ComHardwareOptionClass))]
    public interface ComHardwareOption : IHardwareOption
    {
    }
}
