/*
 * Builds an IolmPayload whose constructor turns on four OTDR checks for every threshold entry,
 * using the same values as RemoteCablePayload but adding no link results.
 */
namespace Ralsanex.CalvaVel.App.Models.Payloads;

[ExcludeFromCodeCoverage]
public class StandardIolmPayload : IolmPayload
{
    public StandardIolmPayload()
    {
        // Each entry's ConnectorLoss, Reflectance, SpliceLoss and LinkOrl must be non-null, or
        // this constructor throws.
        Thresholds.Otdr.ForEach(otdr =>
        {
            otdr.ConnectorLoss.Applicable = true;
            otdr.ConnectorLoss.Fail = 0.75;
            otdr.Reflectance.Applicable = true;
            otdr.Reflectance.Fail = -50;
            otdr.SpliceLoss.Applicable = true;
            otdr.SpliceLoss.Fail = 0.35;
            otdr.LinkOrl.Applicable = true;
            otdr.LinkOrl.Fail = 28;
        });
    }
}
