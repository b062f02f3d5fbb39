/*
 * Seam between RenewalManager and the web service: it takes the local platform identity and
 * returns the local LicensingDocument type, while the credentials stay in the SOAP type.
 */
namespace Ralsanex.Kernos.Licensing.Extensions.Services
{
    using Ralsanex.Kernos.Licensing.Data;
    using Ralsanex.Kernos.Licensing.PlatformDetection;

    interface ITrialService
    {
        LicensingDocument GetTrial(int trialIdentifier, TargetIdentification targetIdentification, TrialService.Credentials credentials);
    }
}
