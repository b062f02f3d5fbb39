namespace Ralsanex.Oltsx.Thresholds
{
    /// <summary>
    /// Group of result rows of a report (see RowGroupExtensions.GetText).
    /// </summary>
    public enum RowGroup
    {
        None,
        AvgLinkLoss,
        WorstLinkLoss,
        UnidirLinkLoss,
        LinkLoss,
        LinkORL,
        ManualORL,
        Reference,
        TcVerif,
        ManualLoss,
        ManualPower,
        ManualReferencePower,
        LinkORLReference,
        ManualORLSensitivity,
        // The rows the OLTS controls (212) show for threshold sets, fiber information, TLA and other test types.
        ObltsRecommended = 14, ObltsCustom, ObltsDefault, UserEnforced, UserRecommended, FiberInformation,
        TLAMax, TLALess1, TLAMin, iOLTS, Reflex, OTDR, OTDRBack, OTDRLength, OTDRPairedLoss, OTDRClosureLoss,
    }
}
