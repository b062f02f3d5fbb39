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
    }
}
