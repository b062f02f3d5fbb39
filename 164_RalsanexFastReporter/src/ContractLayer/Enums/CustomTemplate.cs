using System.ComponentModel;

namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    /// <summary>
    /// None's description is a single space, not empty.
    /// </summary>
    public enum CustomTemplate
    {
        [Description(" ")]
        None,
        [Description("Google Report")]
        Google,
        [Description("Network Records and Acceptance Report")]
        NetworkRecords,
        // Template kinds an Excel template names in its configuration sheet.
        Delay,
        Xt,
        Vgn
    }
}
