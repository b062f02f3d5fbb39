namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SatStepOfSatSingleServiceTestStatisticBinaryMerged.
    /// </summary>
    [ComImport, Guid("85224C54-5B6A-40C0-8003-DC02E99478BB"), CoClass(typeof(ComSatStepOfSatSingleServiceTestStatisticBinaryMergedClass))]
    public interface ComSatStepOfSatSingleServiceTestStatisticBinaryMerged : ISatStepOfSatSingleServiceTestStatisticBinaryMerged, ISatStepOfSatSingleServiceTestStatisticBinaryMergedEvents_Event
    {
    }
}
