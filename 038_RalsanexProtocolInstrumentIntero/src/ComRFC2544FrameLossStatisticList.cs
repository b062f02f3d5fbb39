namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544FrameLossStatisticList.
    /// </summary>
    [ComImport, Guid("460C9F2D-2917-46A1-8D5C-2262CDC3D8FB"), CoClass(typeof(ComRFC2544FrameLossStatisticListClass))]
    public interface ComRFC2544FrameLossStatisticList : IRFC2544FrameLossStatisticList, IRFC2544FrameLossStatisticListEvents_Event
    {
    }
}
