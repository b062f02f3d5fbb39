namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("99C47354-9938-4CBB-AF50-36F72E30E79F"), CoClass(typeof(ComApsBridgeRequestListClass))]
    public interface ComApsBridgeRequestList : IApsBridgeRequestList
    {
    }
}
