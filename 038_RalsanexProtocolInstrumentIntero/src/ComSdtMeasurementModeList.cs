namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of SdtMeasurementModeList.
    /// </summary>
    [ComImport, Guid("8D4C4C1A-5091-405B-8E3D-8E5B2E622D99"), CoClass(typeof(ComSdtMeasurementModeListClass))]
    public interface ComSdtMeasurementModeList : ISdtMeasurementModeList
    {
    }
}
