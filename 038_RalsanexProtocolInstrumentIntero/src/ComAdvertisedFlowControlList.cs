namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of AdvertisedFlowControlList.
    /// </summary>
    [ComImport, Guid("87C39333-81EA-4F97-B83D-6FFB922EC2A7"), CoClass(typeof(ComAdvertisedFlowControlListClass))]
    public interface ComAdvertisedFlowControlList : IAdvertisedFlowControlList
    {
    }
}
