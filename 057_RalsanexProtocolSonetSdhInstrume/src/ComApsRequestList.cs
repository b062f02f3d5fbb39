namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("41BADA70-F9C3-5DA9-9E05-FEB3D80C338A"), CoClass(typeof(ComApsRequestListClass))]
    public interface ComApsRequestList : IApsRequestList
    {
    }
}
