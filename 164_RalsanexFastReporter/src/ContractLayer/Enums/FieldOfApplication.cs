using System.ComponentModel;

namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    /// <summary>
    /// Application area a measurement belongs to.
    /// </summary>
    public enum FieldOfApplication
    {
        [Description("Not Available")]
        None,
        [Description("Broadband")]
        BroadBand,
        [Description("FttX")]
        Fttx,
        [Description("Certification")]
        Certification
    }
}
