/*
 * Keeps the next-acquisition naming list in memory and in a file, and builds current-acquisition
 * lists from measurement objects. Construction is delegated to ConfigBuilder and exchange with the
 * objects to IdentificationSynchronizer. GetNext loads the file only while nothing is cached, and
 * afterwards it revalidates the cached list against the test type on each call. GetCurrent
 * synchronizes against the cached next list, which stays null until GetNext or SaveNext has run.
 */
using Ralsanex.Catalog.Optical.Model.AutoNaming;
using Ralsanex.Catalog.Optical.Services;

namespace Ralsanex.Catalog.Olm.Models.Identification
{
    public class IdentificationRepository
    {
        private readonly string identificationFilePath;
        private readonly AutoNamingService autoNamingService;
        private readonly ReadOnlyIdentificationUpdater readOnlyUpdater;
        /// <summary>
        /// Cached next list; every GetNext may replace it with the list ConfigBuilder returns.
        /// </summary>
        private AutoNamingCustomIDConfigurationList nextConfigList;
        private readonly ConfigBuilder configBuilder;
        private readonly IdentificationSynchronizer identificationSynchronizer;

        public IdentificationRepository(AutoNamingService autoNamingService, ReadOnlyIdentificationUpdater readOnlyUpdater, string identificationFilePath)
        {
            this.autoNamingService = autoNamingService;
            this.readOnlyUpdater = readOnlyUpdater;
            this.identificationFilePath = identificationFilePath;

            configBuilder = new ConfigBuilder();
            identificationSynchronizer = new IdentificationSynchronizer();
        }

        /// <summary>
        /// The first call resets only default fields of a loaded list, translates it, and copies
        /// the Direction value if the list must be rebuilt. Later calls pass copyDirection false,
        /// so a rebuild keeps the new list's own Direction value.
        /// </summary>
        public AutoNamingCustomIDConfigurationList GetNext(bool loopback, bool bidir, bool isMpo)
        {
            if (nextConfigList == null)
            {
                nextConfigList = LoadConfigList();

                if (nextConfigList != null)
                {
                    // The loaded list may come back as a different instance, which is why the
                    // result is reassigned.
                    nextConfigList = configBuilder.SetDefaultConfiguration(nextConfigList, true, loopback, bidir, isMpo, true, true);
                }
                else
                {
                    nextConfigList = configBuilder.CreateNextConfig(loopback, bidir, isMpo, false);
                }
            }
            else
            {
                nextConfigList = configBuilder.ValidateNextConfigWithTestParameters(nextConfigList, loopback, bidir, isMpo, false);
            }

            identificationSynchronizer.UpdateSupportProperties(nextConfigList);
            readOnlyUpdater.Update(nextConfigList);

            return nextConfigList;
        }

        public AutoNamingCustomIDConfigurationList GetCurrent(IIdentificationFacade[] identifiableObjects, bool loopback, bool bidir, bool isMpo, bool isSaved, bool applyReadOnlyValues)
        {
            var current = configBuilder.CreateCurrentConfig(identifiableObjects, bidir, isMpo, isSaved);
            current = identificationSynchronizer.GetCurrent(identifiableObjects, current);
            // Resets only default fields, with no translation and with copyDirection false.
            current = configBuilder.SetDefaultConfiguration(current, false, loopback, bidir, isMpo, false, true);
            identificationSynchronizer.Synchronize(current, nextConfigList);
            // An empty array passes null as the reference list for the bidirectional fields.
            identificationSynchronizer.SynchronizeBidirFields(current, identifiableObjects.Length > 0 ? identifiableObjects[0].AutonamingCustomIDConfigurationList : null);
            identificationSynchronizer.UpdateSupportProperties(current);

            // Read-only values are applied to a current list only on request, whereas GetNext
            // always applies them.
            if (applyReadOnlyValues)
            {
                readOnlyUpdater.Update(current);
            }

            return current;
        }

        public void SaveNext(AutoNamingCustomIDConfigurationList newNextConfigList)
        {
            nextConfigList = newNextConfigList;
            // Caches the caller's own list and forces Id 1 and the next-acquisition name on it, so
            // a list passed in with any other Id is stored as a next list.
            configBuilder.IdentifyAsNextConfig(nextConfigList);
            SaveConfigList(nextConfigList);
        }

        public void SaveCurrent(AutoNamingCustomIDConfigurationList currentConfigList, IIdentificationFacade[] identifiableObjects, bool isSaved)
        {
            identificationSynchronizer.Save(currentConfigList, identifiableObjects, isSaved);
        }

        private AutoNamingCustomIDConfigurationList LoadConfigList()
        {
            return autoNamingService.LoadDefaultConfiguration(identificationFilePath);
        }

        private void SaveConfigList(AutoNamingCustomIDConfigurationList configurationList)
        {
            autoNamingService.SaveConfiguration(configurationList, identificationFilePath);
        }
    }
}
