/*
 * Kinds of threshold value, numbered implicitly except where explicit values pin members.
 */
namespace Ralsanex.Otdr.Threshold.Standard
{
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
        /// <summary>
        /// Setting 15 skips 14 after DynamicLinkLossOffset (13), and ConnectorLossRefToRef follows
        /// as 16.
        /// </summary>
        DynamicSpliceLoss = 15, // 0x0000000F
        ConnectorLossRefToRef,
        ConnectorLossRefToStd,
        DynamicFirstConnectorLoss,
        DynamicLastConnectorLoss,
        MaxManualLoss = 20, // 0x00000014
        Value = 21, // 0x00000015
    }
}
