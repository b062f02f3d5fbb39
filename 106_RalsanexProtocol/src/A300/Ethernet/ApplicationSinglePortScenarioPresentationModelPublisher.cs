/*
 * Adapts the application lifecycle of a compatible app scenario publisher to single port
 * scenarios. Each sealed OnApp* override forwards to a matching virtual OnSinglePortApp* hook,
 * which is empty by default, so derived publishers override only the hooks they need. Activation
 * also binds three shared models to the instrument, for the first port and the first test, before
 * the activate hook runs. Deactivation releases those models after the deactivate hook has run, so
 * derived code can read them from its activate hook through its deactivate hook. Outside that span
 * the three model properties are null, and only this class can set them.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Pcs.Instrument;
using Ralsanex.Protocol.TestCaseHandler.Instrument;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.InterfaceSetup.Instrument;

namespace Ralsanex.Protocol.A300.Ethernet
{
    /// <summary>
    /// Working implementation of an application instrument model publisher for use with a <see cref="CompatibleAppScenarioPresentationModelPublisher"/>
    /// for single port application scenarios.
    /// </summary>
    public abstract class ApplicationSinglePortScenarioPresentationModelPublisher : CompatibleAppScenarioPresentationModelPublisher,
        IDatacomElectricalPortStatusIndicatorModelProvider,
        IDatacomPortStatusIndicatorModelProvider,
        IDatacomPortSettingsModelProvider,
        IDatacomGeneralStatusIndicatorModelProvider,
        // The adaptive contents its scenarios register with it read their models here.
        IDatacomInterfaceTypeSettingAdaptiveContentModelProvider,
        IWISSettingAdaptiveContentModelProvider,
        IDuplexSettingAdaptiveContentModelProvider
    {
        #region Constructors/Destructors

        /// <exclude />
        protected ApplicationSinglePortScenarioPresentationModelPublisher(OrganizationID organizationID, ApplicationCoreUnitPresentationFamily presentationFamily, ICompatibilityAppDirectorResources directorPresentationResources, IScenarioActivationTypeAdaptiveModelContentController scenarioAdaptiveContent, ICommonServicesProvider servicesProvider, IRestoreToFactoryDefaultProcessorDependenciesController dependenciesController)
            : base(organizationID, presentationFamily, directorPresentationResources, scenarioAdaptiveContent, servicesProvider, dependenciesController)
        {

        }
        #endregion Constructors/Destructors

        #region Methods

        /// <exclude />
        [CoverageExcludeAttribute]
        protected sealed override void OnAppPreInitialize()
        {
            // The override is sealed, so a derived publisher cannot replace this lifecycle step
            // directly and must hook in through OnSinglePortAppPreInitialize instead; every
            // override below follows the same pattern.
            OnSinglePortAppPreInitialize();
        }

        /// <exclude />
        [CoverageExcludeAttribute]
        protected sealed override void OnAppInitialize()
        {
            OnSinglePortAppInitialize();
        }

        /// <exclude />
        [CoverageExcludeAttribute]
        protected sealed override void OnAppUninitialize()
        {
            // Nothing on the uninitialize path touches the three models; they are cleared only by
            // OnAppDeactivate.
            OnSinglePortAppUninitialize();
        }

        /// <exclude />
        [CoverageExcludeAttribute]
        protected sealed override void OnAppPostUninitialize()
        {
            OnSinglePortAppPostUninitialize();
        }

        /// <exclude />
        protected sealed override void OnAppActivate()
        {
            // The models are obtained before the activate hook so that overrides of
            // OnSinglePortAppActivate can use them; the cast throws InvalidCastException if
            // Instrument does not implement IInterfaceFactoryProvider.
            PcsStatisticRxModel = PcsStatisticRx.GetInstance(FilterPortNumber.PortNumber1, (IInterfaceFactoryProvider)Instrument);
            // Network configuration is keyed by test rather than by port, and TestNumber1 is the
            // only test this publisher binds.
            NetworkConfigurationModel = NetworkConfiguration.GetInstance(FilterTestNumber.TestNumber1, (IInterfaceFactoryProvider)Instrument);
            // Unlike the two calls above, this call passes Instrument without a cast.
            TestConditionStatisticModel = TestConditionStatistic.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            OnSinglePortAppActivate();
        }


        /// <exclude />
        [CoverageExcludeAttribute]
        protected sealed override void OnAppDeactivate()
        {
            // The hook runs before the releases below, so overrides still see live models while
            // they deactivate.
            OnSinglePortAppDeactivate();
            // Each model is released at most once and its property is then set to null, so a
            // repeated deactivation, or one after an activation that failed partway, skips models
            // that were already released or never obtained.
            if (PcsStatisticRxModel != null)
            {
                // The cast throws InvalidCastException if the instance held here is not a
                // BaseObject.
                BaseObject.ReleaseInstance((BaseObject)PcsStatisticRxModel);
                PcsStatisticRxModel = null;
            }
            if (NetworkConfigurationModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)NetworkConfigurationModel);
                NetworkConfigurationModel = null;
            }
            if (TestConditionStatisticModel != null)
            {
                BaseObject.ReleaseInstance((BaseObject)TestConditionStatisticModel);
                TestConditionStatisticModel = null;
            }
        }

        /// <exclude />
        [CoverageExcludeAttribute]
        protected sealed override void OnAppAcquireAndBrowseClientResources()
        {
            OnSinglePortAppAcquireClientResources();
        }

        /// <exclude />
        [CoverageExcludeAttribute]
        protected sealed override void OnAppPostActivate()
        {
            // Post-activation is a plain forward; no model work happens here.
            OnSinglePortAppPostActivate();
        }

        /// <exclude />
        [CoverageExcludeAttribute]
        protected sealed override void OnAppPostDeactivate()
        {
            OnSinglePortAppPostDeactivate();
        }

        /// <exclude />
        [CoverageExcludeAttribute]
        protected sealed override void OnAppPostInitialize()
        {
            OnSinglePortAppPostInitialize();
        }

        /// <exclude />
        [CoverageExcludeAttribute]
        protected sealed override void OnAppPreDeactivate()
        {
            OnSinglePortAppPreDeactivate();
        }

        /// <exclude />
        [CoverageExcludeAttribute]
        protected sealed override void OnAppCleanupAndReleaseInstrumentResources()
        {
            // Releasing instrument resources only calls the hook; the three instrument-bound
            // models are released in OnAppDeactivate, not here.
            OnSinglePortAppReleaseInstrumentResources();
        }

        /// <exclude />
        [CoverageExcludeAttribute]
        protected sealed override void OnAppCleanupAndReleaseClientResources()
        {
            OnSinglePortAppReleaseClientResources();
        }

        /// <exclude />
        protected sealed override void OnAppAcquireAndBrowseInstrumentResources()
        {
            OnSinglePortAppAcquireInstrumentResources();
        }

        /// <exclude />
        protected sealed override void OnAppPreActivate()
        {
            // This class assigns the models only in OnAppActivate, so an override of this hook
            // cannot rely on this class having set them.
            OnSinglePortAppPreActivate();
        }

        /// <exclude />
        [CoverageExcludeAttribute]
        protected virtual void OnSinglePortAppAcquireInstrumentResources()
        {

        }

        /// <exclude />
        [CoverageExcludeAttribute]
        protected virtual void OnSinglePortAppPreActivate()
        {

        }

        /// <exclude />
        [CoverageExcludeAttribute]
        protected virtual void OnSinglePortAppPreInitialize()
        {

        }

        /// <exclude />
        [CoverageExcludeAttribute]
        protected virtual void OnSinglePortAppInitialize()
        {

        }

        /// <exclude />
        [CoverageExcludeAttribute]
        protected virtual void OnSinglePortAppUninitialize()
        {

        }

        /// <exclude />
        [CoverageExcludeAttribute]
        protected virtual void OnSinglePortAppPostUninitialize()
        {

        }

        /// <exclude />
        protected virtual void OnSinglePortAppActivate()
        {
        }

        /// <exclude />
        [CoverageExcludeAttribute]
        protected virtual void OnSinglePortAppDeactivate()
        {
        }

        /// <exclude />
        [CoverageExcludeAttribute]
        protected virtual void OnSinglePortAppAcquireClientResources()
        {
        }

        /// <exclude />
        [CoverageExcludeAttribute]
        protected virtual void OnSinglePortAppPostActivate()
        {
        }

        /// <exclude />
        [CoverageExcludeAttribute]
        protected virtual void OnSinglePortAppPostDeactivate()
        {
        }

        /// <exclude />
        [CoverageExcludeAttribute]
        protected virtual void OnSinglePortAppPostInitialize()
        {
        }

        /// <exclude />
        [CoverageExcludeAttribute]
        protected virtual void OnSinglePortAppPreDeactivate()
        {
        }

        /// <exclude />
        [CoverageExcludeAttribute]
        protected virtual void OnSinglePortAppReleaseInstrumentResources()
        {
        }

        /// <exclude />
        [CoverageExcludeAttribute]
        protected virtual void OnSinglePortAppReleaseClientResources()
        {
        }

        #endregion Methods

        #region Properties

        /// <exclude />
        public ITestConditionStatistic TestConditionStatisticModel { get; private set; }

        /// <exclude />
        public IPcsStatisticRx PcsStatisticRxModel { get; private set; }

        /// <exclude />
        public INetworkConfiguration NetworkConfigurationModel { get; private set; }

        #endregion Properties
    }
}
