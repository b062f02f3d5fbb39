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
        Delete,
        // The OTDR plug-in (152) also reports its editing, EVAS information, markers, thresholds and view features; the host
        // has no home tab command for them.
        Edit, EvasInfo, Markers, Thresholds, View
    }
}
