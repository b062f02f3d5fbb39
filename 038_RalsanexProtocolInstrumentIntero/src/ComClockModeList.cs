namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of ClockModeList.
    /// </summary>
    [ComImport, Guid("420C04C8-62D8-439E-BF9D-F403FC57BACC"), CoClass(typeof(ComClockModeListClass))]
    public interface ComClockModeList : IClockModeList
    {
    }
}
