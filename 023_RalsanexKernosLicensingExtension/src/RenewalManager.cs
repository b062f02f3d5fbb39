/*
 * Fetches a trial licensing document for this machine and hands it to the local trial manager.
 * GetTrial reads the platform's target identity and wraps the user name and password in the
 * service's Credentials type. It then asks the located trial service for the document and stores
 * it through a trial manager that is disposed afterwards.
 */
namespace Ralsanex.Kernos.Licensing.Extensions
{
    using Ralsanex.Kernos.Licensing.Data;
    using Ralsanex.Kernos.Licensing.Extensions.Services;
    using Ralsanex.Kernos.Licensing.Extensions.TrialService;
    using Ralsanex.Kernos.Licensing.PlatformDetection;
    using Ralsanex.Kernos.Licensing.Trial;

    class RenewalManager : ITrialExtensions
    {
        /// <summary>
        /// The constructor is private, so instances come only from Create.
        /// </summary>
        private RenewalManager()
        {
        }

        internal static RenewalManager Create()
        {
            return new RenewalManager();
        }

        public void GetTrial(int trialIdentifier, string userName, string password)
        {
            var targetId = PlatformIdAdapter.Instance.PlatformId;

            var credentials = new Credentials
                                  {
                                      UserName = userName,
                                      Password = password
                                  };

            var trialService = ServiceLocator.Instance.GetTrialService();
            // If the service throws, for example with a ServiceException subclass, the exception
            // propagates and SetTrial is never reached.
            var data = trialService.GetTrial(trialIdentifier, targetId, credentials);

            using (var manager = TrialFactory.GetTrialManager())
            {
                manager.SetTrial(data);
            }
        }
    }
}
