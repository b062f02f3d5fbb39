namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("07095EB5-4673-5933-A400-C2CD8057821D"), CoClass(typeof(ComSoftwareOptionClass))]
    public interface ComSoftwareOption : ISoftwareOption
    {
    }
}
