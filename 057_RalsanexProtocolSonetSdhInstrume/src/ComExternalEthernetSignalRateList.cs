namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("60F5266A-0FC2-59E1-84C1-8590E221E821"), CoClass(typeof(ComExternalEthernetSignalRateListClass))]
    public interface ComExternalEthernetSignalRateList : IExternalEthernetSignalRateList
    {
    }
}
