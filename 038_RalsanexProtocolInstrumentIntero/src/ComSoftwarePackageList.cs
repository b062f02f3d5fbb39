namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SoftwarePackageList.
    /// </summary>
    [ComImport, Guid("4383D2C5-6C59-4DD0-9D3E-12F06D1B9102"), CoClass(typeof(ComSoftwarePackageListClass))]
    public interface ComSoftwarePackageList : ISoftwarePackageList
    {
    }
}
