/*
 * Adds a lifecycle layer between the application core director model publisher and the application
 * director model publisher. It also holds the mounted scenario finder processor, which it exposes
 * as a scenario activation dependencies provider. Sealed overrides forward each core stage,
 * including client and instrument resource acquisition and release, to a virtual OnBaseApp hook.
 * Only activate and deactivate do work of their own. Activate fetches the finder processor from
 * the director model container before running the hook, and deactivate clears it after, so hooks
 * in either stage can use it.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Application.Framework
{
    public class BaseApplicationDirectorModelPublisher : ApplicationCoreDirectorModelPublisher
        ,IDbApplicationScenarioActivationProcessorDependenciesProvider
    {
        public BaseApplicationDirectorModelPublisher(OrganizationID organizationID, 
                                                     IBaseApplicationCoreDirectorResourcesCtrl directorResourcesCtrl) : 
            base(organizationID, directorResourcesCtrl)
        {
        }

        #region ApplicationCoreDirectorModelPublisher overrides
        /// <summary>
        /// The client and instrument resource stages carry no logic here; the derived publisher
        /// acquires its test portal in the instrument stage.
        /// </summary>
        protected sealed override void OnAppCoreDirectorAcquireAndBrowseClientResources()
        {
            OnBaseAppAcquireAndBrowseClientResources();
        }

        protected sealed override void OnAppCoreDirectorCleanupAndReleaseClientResources()
        {
            OnBaseAppCleanupAndReleaseClientResources();
        }

        protected sealed override void OnAppCoreDirectorAcquireAndBrowseInstrumentResources()
        {
            OnBaseAppAcquireAndBrowseInstrumentResources();
        }

        protected sealed override void OnAppCoreDirectorCleanupAndReleaseInstrumentResources()
        {
            OnBaseAppCleanupAndReleaseInstrumentResources();
        }

        protected sealed override void OnAppCoreDirectorPreInitialize()
        {
            OnBaseAppPreInitialize();
        }
        
        protected sealed override void OnAppCoreDirectorInitialize()
        {
            OnBaseAppInitialize();
        }
        
        protected sealed override void OnAppCoreDirectorPostInitialize()
        {
            OnBaseAppPostInitialize();
        }
        
        protected sealed override void OnAppCoreDirectorUninitialize()
        {
            OnBaseAppUninitialize();
        }
        
        protected sealed override void OnAppCoreDirectorPostUninitialize()
        {
            OnBaseAppPostUninitialize();
        }
        
        protected sealed override void OnAppCoreDirectorPreActivate()
        {
            OnBaseAppPreActivate();
        }
        
        protected sealed override void OnAppCoreDirectorActivate()
        {
            // The cast is used unchecked, so the director model container must implement
            // IApplicationCoreDirectorModelBrowser by the time activation runs.
            IApplicationCoreDirectorModelBrowser tmpBrowser = 
                DirectorModelContainer as IApplicationCoreDirectorModelBrowser;
            // Set before OnBaseAppActivate so the derived publisher can already rely on it when it
            // connects itself as a provider.
            MountedScenarioFinderProcessor = tmpBrowser.MountedScenarioFinderProcessor;
            OnBaseAppActivate();
        }
        
        protected sealed override void OnAppCoreDirectorPostActivate()
        {
            OnBaseAppPostActivate();
        }
        
        protected sealed override void OnAppCoreDirectorDeactivate()
        {
            OnBaseAppDeactivate();
            // Cleared after the hook so deactivation code, including the derived publisher's
            // disconnect, still sees the processor.
            MountedScenarioFinderProcessor = null;
        }
        
        protected sealed override void OnAppCoreDirectorPreDeactivate()
        {
            OnBaseAppPreDeactivate();
        }
        
        protected sealed override void OnAppCoreDirectorPostDeactivate()
        {
            OnBaseAppPostDeactivate();
        }
        #endregion

        #region Specialization methods for Ftb1_1 BaseApplicationDirectorModelPublisher

        /// <summary>
        /// Empty hooks; ApplicationDirectorModelPublisher overrides every one of them and seals it.
        /// </summary>
        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppPreInitialize()
        {}
        
        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppInitialize()
        {}
        
        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppPostInitialize()
        {}
        
        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppUninitialize()
        {}
        
        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppPostUninitialize()
        {}
        
        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppPreActivate()
        {}
        
        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppActivate()
        {}
        
        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppPostActivate()
        {}
        
        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppDeactivate()
        {}
        
        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppPreDeactivate()
        {}
        
        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppPostDeactivate()
        {}
        
        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppAcquireAndBrowseClientResources()
        {}

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppCleanupAndReleaseClientResources()
        {}

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppAcquireAndBrowseInstrumentResources()
        {}

        [CoverageExcludeAttribute]
        protected virtual void OnBaseAppCleanupAndReleaseInstrumentResources()
        {}

        #endregion
        
        public IDictionary<OrganizationID, IDbScenarioMountingProcessor> ScenarioProcessors { get; private set; }
        /// <summary>
        /// Non-null only from core activate to core deactivate; the setter is private, so only
        /// those two stages change it.
        /// </summary>
        public IDbMountedScenarioFinderProcessor MountedScenarioFinderProcessor { get; private set; }
    }
}
