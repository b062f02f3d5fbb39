/*
 * Exposes a list of modes and lets a caller switch to one.
 */
using System.Collections.Generic;

namespace Ralsanex.Catalog.Optical.Model.Elements
{
    public interface IModeSelector
    {
        List<Mode> Modes { get; }

        void ChangeMode(Mode newMode);
    }
}
