/*
 * Process-wide holder for the trial service that RenewalManager uses. On first request the service
 * is created lazily as a TrialServiceProxy, unless SetTrialService has already supplied another
 * implementation.
 */
namespace Ralsanex.Kernos.Licensing.Extensions
{
    using Ralsanex.Kernos.Licensing.Extensions.Services;

    class ServiceLocator
    {
        private static readonly ServiceLocator ServiceLocatorInstance
            = new ServiceLocator();

        private ITrialService trialService;

        internal static ServiceLocator Instance
        {
            get
            {
                return ServiceLocatorInstance;
            }
        }

        internal ITrialService GetTrialService()
        {
            if (this.trialService == null)
            {
                this.trialService = new TrialServiceProxy();
            }

            return this.trialService;
        }

        /// <summary>
        /// Replaces the current service. Passing null makes the next GetTrialService call create a
        /// fresh proxy.
        /// </summary>
        internal void SetTrialService(ITrialService trialService)
        {
            this.trialService = trialService;
        }
    }
}
