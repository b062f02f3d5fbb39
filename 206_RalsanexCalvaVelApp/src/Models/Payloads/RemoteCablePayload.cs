/*
 * Builds an IolmPayload for a remote cable. The constructor records one link result carrying the
 * given loss and stores the given length as the launch fiber length. It then turns on the
 * connector loss, reflectance, splice loss and link ORL checks for every OTDR threshold entry.
 */
namespace Ralsanex.CalvaVel.App.Models.Payloads;

[ExcludeFromCodeCoverage]
public class RemoteCablePayload : IolmPayload
{
    public List<LinkResult> LinkResults { get; set; } = new();
    public RemoteCablePayload(double loss, double length)
    {
        LinkResults.Add(new LinkResult
        {
            Loss = loss
        });

        LaunchFiberLength = length;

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

[ExcludeFromCodeCoverage]
public class LinkResult
{
    public double Loss { get; set; }
    /// <summary>
    /// Every link result gets this wavelength unless a caller sets another.
    /// </summary>
    public double Wavelength { get; set; } = 1.65e-06;
}
