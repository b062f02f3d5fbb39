namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("AE026054-94C3-5CA6-9632-EDC75CBFF4BC"), CoClass(typeof(ComApsNodeIdListClass))]
    public interface ComApsNodeIdList : IApsNodeIdList
    {
    }
}
