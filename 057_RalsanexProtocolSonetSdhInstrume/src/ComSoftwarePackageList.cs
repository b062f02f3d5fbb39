namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("3FEEF001-4B73-5B86-90F3-966D28BAE080"), CoClass(typeof(ComSoftwarePackageListClass))]
    public interface ComSoftwarePackageList : ISoftwarePackageList
    {
    }
}
