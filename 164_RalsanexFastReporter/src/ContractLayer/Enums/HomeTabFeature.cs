using System.ComponentModel;

namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    /// <summary>
    /// Edit commands offered on the home tab.
    /// </summary>
    public enum HomeTabFeature
    {
        [Description ("Cut")]
        Cut,
        [Description("Copy")]
        Copy,
        [Description("Paste")]
        Paste,
        [Description("Delete")]
        Delete
    }
}
