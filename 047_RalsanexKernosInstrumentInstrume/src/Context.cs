using System;

namespace Ralsanex.Kernos.Instrument
{
    /// <summary>
    /// The context in which a <see cref="Factory"/> creates its instruments, handed to each
    /// instrument's constructor; an instrument created outside a factory gets none.
    /// </summary>
    [Serializable]
    public class Context
    {
    }
}
