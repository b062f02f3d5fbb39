namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("3DCDE185-6BD5-557E-8C44-3A28023B1421"), CoClass(typeof(ComTraceFormatListClass))]
    public interface ComTraceFormatList : ITraceFormatList
    {
    }
}
