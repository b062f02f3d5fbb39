namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Event source interface of the instrument objects; the sink helper receives its calls.
    /// </summary>
    [ComImport, Guid("2A431C1B-C780-4C79-B480-86AE57D37993"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType((short)4096)]
    public interface IRFC2544FrameLossThresholdInjectionEvents
    {
    }
}
