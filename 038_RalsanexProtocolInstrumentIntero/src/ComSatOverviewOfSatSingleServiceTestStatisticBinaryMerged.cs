namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SatOverviewOfSatSingleServiceTestStatisticBinaryMerged.
    /// </summary>
    [ComImport, Guid("21EDAC79-024C-40C5-BB70-4D1E54E1FC2C"), CoClass(typeof(ComSatOverviewOfSatSingleServiceTestStatisticBinaryMergedClass))]
    public interface ComSatOverviewOfSatSingleServiceTestStatisticBinaryMerged : ISatOverviewOfSatSingleServiceTestStatisticBinaryMerged, ISatOverviewOfSatSingleServiceTestStatisticBinaryMergedEvents_Event
    {
    }
}
