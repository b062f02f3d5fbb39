namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Event source interface of the instrument objects; the sink helper receives its calls.
    /// </summary>
    [ComImport, Guid("3D8B6A85-8AB6-4F18-BCA9-00A07FD734A4"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType((short)4096)]
    public interface IAlarmSummaryEvents
    {
    }
}
