using System.Collections.Generic;
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.Connectors
{
    /// <summary>
    /// Class to define a TX RX as connector UI Installer
    /// </summary>
    [CoverageExcludeAttribute]
    public sealed class ConnectorTxRxFeatureUIInstaller : ApplicationCoreFeaturePresentationInstaller
    {
        /// <summary>
        /// Name of the unit being the feature name for this installer class 
        /// which should be: ConnectorCoupled
        /// </summary>
        public const string Name = "ConnectorCoupled";
        /// <summary>
        /// List of all connector feature settings
        /// </summary>
        private List<ConnectorFeatureSetting> m_connectorFeatureSetting = new List<ConnectorFeatureSetting>();
        /// <summary>
        /// Constructor where feature setting is not going to be added
        /// </summary>
        public ConnectorTxRxFeatureUIInstaller()
            : base()
        {
        }
        
        /// <summary>
        /// Constructor where the feature setting can be added
        /// </summary>
        /// <param name="connectorFeatureSetting">The connector feature setting.</param>
        public ConnectorTxRxFeatureUIInstaller(ConnectorFeatureSetting[] connectorFeatureSetting)
            : base()
        {
            // The settings array is copied into the list at construction, so later changes to the
            // caller's array do not affect which publishers get registered. Duplicate entries are
            // kept but have no extra effect, because only membership is tested.
            m_connectorFeatureSetting.AddRange(connectorFeatureSetting);            
        }

        /// <summary>
        /// Installs the model publisher.
        /// </summary>
        /// <param name="wc">The wc.</param>
        protected override void OnApplicationInstallModelPublisher(IWorkContext wc)
        {
            // The base connector publisher is always registered, whatever settings were given, and
            // is bound to this installer's organization id so it resolves against this feature
            // only.
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<ConnectorModelPublisher>(ApplicationCoreUnitPresentationFamily.UI)
                .DependsOn(Property.ForKey<Ralsanex.Protocol.Client.Framework.Types.OrganizationID>().Eq(Id)));

            // The optical lane and connector-and-lane publishers are added only when the
            // OpticalLane setting was passed in; the parameterless constructor leaves the list
            // empty, so those publishers are then never registered.
            if (m_connectorFeatureSetting.Contains(ConnectorFeatureSetting.OpticalLane))
            {
                // For optical lanes, the model publisher shall be installed
                wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<OpticLaneConnectorModelPublisher>(ApplicationCoreUnitPresentationFamily.UI)
                    .DependsOn(Property.ForKey<Ralsanex.Protocol.Client.Framework.Types.OrganizationID>().Eq(Id)));


                // For Connector & Lane, the model publisher shall be installed
                wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterPresentationModelPublisher<ConnectorAndLaneConnectorModelPublisher>(ApplicationCoreUnitPresentationFamily.UI)
                    .DependsOn(Property.ForKey<Ralsanex.Protocol.Client.Framework.Types.OrganizationID>().Eq(Id)));
            }
        }

        /// <summary>
        /// Installs the layout organizer.
        /// </summary>
        /// <param name="wc">The wc.</param>
        protected override void OnApplicationInstallLayoutOrganizer(IWorkContext wc)
        {
            // Both organizers are registered unconditionally and tied to the same organization id
            // as the publishers, so telecom and datacom layouts are available regardless of the
            // feature settings.
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<TelecomConnectorLayoutOrganizer>()
                .DependsOn(Property.ForKey<Ralsanex.Protocol.Client.Framework.Types.OrganizationID>().Eq(Id)));
            wc.Container().Register(ApplicationWindsorRegistrationHelper.RegisterLayoutOrganizer<DatacomConnectorLayoutOrganizer>()
                .DependsOn(Property.ForKey<Ralsanex.Protocol.Client.Framework.Types.OrganizationID>().Eq(Id)));
        }

        /// <summary>
        /// returns feature name
        /// </summary>
        /// <returns></returns>
        protected override string OnGetFeatureName()
        {
            // Returns the constant "ConnectorCoupled"; changing Name changes the feature name
            // reported by this installer.
            return Name;
        }
    }
}
