namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("DB74A76D-2F97-59A6-88C0-F33FA71F853C"), CoClass(typeof(ComSoftwarePackageClass))]
    public interface ComSoftwarePackage : ISoftwarePackage
    {
    }
}
