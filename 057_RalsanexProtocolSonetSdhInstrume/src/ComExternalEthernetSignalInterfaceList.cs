namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("AA774890-5D6B-55C9-93A8-2BA5E1034BB3"), CoClass(typeof(ComExternalEthernetSignalInterfaceListClass))]
    public interface ComExternalEthernetSignalInterfaceList : IExternalEthernetSignalInterfaceList
    {
    }
}
