using System;

namespace Ralsanex.Platform.Definitions.Detection
{
    /// <summary>
    /// Holds information about the platform (the unit itself) that Nucleus runs on.
    /// </summary>
    [Serializable]
    public class PlatformManifest : EquipmentManifest
    {
        /// <summary>
        /// Number of module slots of the platform.
        /// </summary>
        public int NumberOfSlots { get; set; }
    }
}
