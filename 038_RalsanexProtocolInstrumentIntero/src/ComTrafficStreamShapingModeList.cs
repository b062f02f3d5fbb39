namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TrafficStreamShapingModeList.
    /// </summary>
    [ComImport, Guid("2F484571-E7A6-42F5-B2AD-7E9605F9CECF"), CoClass(typeof(ComTrafficStreamShapingModeListClass))]
    public interface ComTrafficStreamShapingModeList : ITrafficStreamShapingModeList
    {
    }
}
