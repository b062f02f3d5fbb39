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
        Vgn,
        // The report templates the OTDR Excel reports (174) tell apart.
        B6YSB100GBITREV, Lannedor, B3WLDISCONIP, Backscatter, THREE_TEMPLATE, TWO_TEMPLATE, ACME, CUSTOMER_B, EI_Customized,
        EventsCombinedPerFile, EventsPerFileAndMeasurementType, Extended_Customized, MatchListManual, NetworkRecord, RalsanexFtp
    }
}
