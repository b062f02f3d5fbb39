namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of RFC2544FrameLossThresholdInjection.
    /// </summary>
    [ComImport, Guid("AF908801-0E7A-4167-BA7F-AB970D0E8E91"), CoClass(typeof(ComRFC2544FrameLossThresholdInjectionClass))]
    public interface ComRFC2544FrameLossThresholdInjection : IRFC2544FrameLossThresholdInjection, IRFC2544FrameLossThresholdInjectionEvents_Event
    {
    }
}
