namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of NetworkIeee8023SnapOuiTypeList.
    /// </summary>
    [ComImport, Guid("989C2355-921A-5F36-BC7C-274DC7CB40EB"), CoClass(typeof(ComNetworkIeee8023SnapOuiTypeListClass))]
    public interface ComNetworkIeee8023SnapOuiTypeList : INetworkIeee8023SnapOuiTypeList
    {
    }
}
