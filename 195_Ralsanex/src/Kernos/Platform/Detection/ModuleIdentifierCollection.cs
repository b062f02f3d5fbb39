/*
 * Serializable, parameterless collection of ModuleIdentifier items with no behavior beyond
 * Collection<T>.
 */
using System.Collections.ObjectModel;

namespace Ralsanex.Kernos.Platform.Detection
{
    [System.Serializable]
    internal class ModuleIdentifierCollection : Collection<ModuleIdentifier>
    {
        public ModuleIdentifierCollection()
        {
        }
    }
}
