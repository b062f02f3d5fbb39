using System;
using Ralsanex.Kernos.Instrument;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Instrument
{
    /// <summary>
    /// The module instrument as its users see it: its state, and its disposal when the module goes.
    /// </summary>
    public interface IModuleInstrument : IDisposable
    {
        State State { get; }
    }
}
