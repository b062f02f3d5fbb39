namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("921BDF6F-CB62-5700-A8FD-92802F80896B"), CoClass(typeof(ComSoftwareOptionStatisticClass))]
    public interface ComSoftwareOptionStatistic : ISoftwareOptionStatistic, ISoftwareOptionStatisticEvents_Event
    {
    }
}
