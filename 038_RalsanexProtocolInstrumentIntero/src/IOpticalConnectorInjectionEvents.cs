namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Event source interface of the instrument objects; the sink helper receives its calls.
    /// </summary>
    [ComImport, Guid("6E9BCF1C-D6D4-5992-B67F-FC74409B95AF"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType((short)4096)]
    public interface IOpticalConnectorInjectionEvents
    {
    }
}
