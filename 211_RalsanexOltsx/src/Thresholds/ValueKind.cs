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
    }
}
