namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface of ElectricalRj45ConfigurationTx.
    /// </summary>
    [ComImport, Guid("C4E46C41-D8DD-4301-AB9E-320B91EA8C22"), CoClass(typeof(ComElectricalRj45ConfigurationTxClass))]
    public interface ComElectricalRj45ConfigurationTx : IElectricalRj45ConfigurationTx, IElectricalRj45ConfigurationTxEvents_Event
    {
    }
}
