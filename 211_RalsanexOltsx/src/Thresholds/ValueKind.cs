namespace Ralsanex.Oltsx.Thresholds
{
    /// <summary>
    /// Kind of value a threshold of a standard limits.
    /// </summary>
    public enum ValueKind
    {
        Undefined,
        LinkLoss,
        LinkLength,
        LinkOrl,
        Attenuation,
        ConnectorLoss,
        SpliceLoss,
        CassetteLoss,
        ConnectorReflectance,
        MinLinkLoss,
        MinManualPower,
        MaxManualPower,
        DynamicConnectorLoss,
        DynamicLinkLossOffset,
        DynamicSpliceLoss = 15,
        ConnectorLossRefToRef,
        ConnectorLossRefToStd,
        DynamicFirstConnectorLoss,
        DynamicLastConnectorLoss,
        MaxManualLoss = 20,
        // Kinds the OLTS plug-in (153) reads from a standard: custom link and splice losses, reference losses, the
        // connector and jumper grades and the three-cord loss.
        CustomDynamicLinkLoss,
        CustomMaximumSpliceLoss,
        NoReferenceLoss,
        DorlerexReferenceLoss,
        ConnectorGrade,
        JumperGrade,
        ThreeCordLoss,
    }
}
