/*
 * Builds an IolmPayload whose constructor turns on the connector loss, reflectance, splice loss
 * and link ORL checks for every OTDR threshold entry, with reflectance at -45 and splice loss at
 * 0.3.
 */
namespace Ralsanex.CalvaVel.App.Models.Payloads;

[ExcludeFromCodeCoverage]
public class RtuConnectionPayload : IolmPayload
{
    public RtuConnectionPayload()
    {
        // The lambda dereferences each entry's four threshold objects, so all of them must already
        // exist.
        Thresholds.Otdr.ForEach(otdr =>
        {
            otdr.ConnectorLoss.Applicable = true;
            otdr.ConnectorLoss.Fail = 0.75;
            otdr.Reflectance.Applicable = true;
            otdr.Reflectance.Fail = -45;
            otdr.SpliceLoss.Applicable = true;
            otdr.SpliceLoss.Fail = 0.3;
            otdr.LinkOrl.Applicable = true;
            otdr.LinkOrl.Fail = 28;
        });
    }
}
