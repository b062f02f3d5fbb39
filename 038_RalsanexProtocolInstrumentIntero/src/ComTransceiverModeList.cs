namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of TransceiverModeList.
    /// </summary>
    [ComImport, Guid("E5F309A1-7FE8-48E6-9766-C6E30AC9BE55"), CoClass(typeof(ComTransceiverModeListClass))]
    public interface ComTransceiverModeList : ITransceiverModeList
    {
    }
}
