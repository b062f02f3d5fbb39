/*
 * Sets up and tears down the laser on/off UI for a datacom connector layout. Initialization
 * derives a child organization ID, creates a page builder and a form builder under it, and
 * registers both as static builders. Each activation builds a new form, titles it and centres it
 * on its parent, and deactivation disposes that form again. Two port-position switches choose the
 * port 1 or port 2 status indicator. Four empty virtual hooks let subclasses run code at the end
 * of initialization and activation, at the start of deactivation, and on uninitialization.
 */
namespace Ralsanex.Protocol.Client.Connectors
{
    using Application.Core;
    using Application.ModelViewPresenter;
    using Client.Framework.Types;
    using Kernos.UI.Framework;
    using Kernos.Framework.Core;

    public class DatacomConnectorLayoutOrganizer : ConnectorLayoutOrganizer, IDatacomConnectorLayoutOrganizer, ILaserOnOffLayoutParam
    {
        private ViewID m_LaserOnOffCallerViewID;

        private IApplicationPageBuilder m_LaserOnOffCallerBuilder;
        private IApplicationFormBuilder<MultiLaneLaserOnOffFormSmallFont> m_laserOnOffWorkspaceFormBuilder;
        private ViewID m_laserOnOffDeckWorkspaceId;
        /// <summary>
        /// Holds a form only between activation and deactivation; it is null before the first
        /// activation and after each deactivation.
        /// </summary>
        public MultiLaneLaserOnOffFormSmallFont LaserOnOffForm { get; private set; }

        public DatacomConnectorLayoutOrganizer(OrganizationID organizationID, IApplicationCoreUILayoutOrganizerServicesProvider servicesProvider, ISharedUIItemPresenterBuilderFactory sharedUIItemPresenterBuilderFactory, IGlobalInjectionSubViewIdProviderLayoutParam globalInjectionSubViewIdProviderLayoutParam, IGlobalInjectionViewAccessor globalInjectionViewAccessor) : base(organizationID, servicesProvider, globalInjectionSubViewIdProviderLayoutParam, globalInjectionViewAccessor)
        {
            Guard.ThrowIfParamNull(sharedUIItemPresenterBuilderFactory, "sharedUIItemPresenterBuilderFactory");
        }

        protected sealed override void OnApplicationConnectorPreInitialize()
        {
        }

        protected sealed override void OnApplicationConnectorInitialize()
        {
            // The page view ID and the form workspace ID share this derived organization, so both
            // sit in one context under the layout's own OrganizationID.
            var organizationID = ViewBuildingServices.CreateOrganizationID(OrganizationID, "Laser On/Off Form");
            m_LaserOnOffCallerViewID = ViewBuildingServices.CreateViewID(typeof(SinglePortInterfacePageSmallFont), new ViewContext(organizationID));
            m_laserOnOffDeckWorkspaceId = new ViewID(typeof(MultiLaneLaserOnOffFormSmallFont), new ViewContext(organizationID));

            m_LaserOnOffCallerBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<
                SinglePortInterfacePageSmallFont, 
                SinglePortInterfacePresenter, 
                ISinglePortInterfaceModelProvider, 
                ISinglePortInterfaceView
                >(m_LaserOnOffCallerViewID);
                        
            m_laserOnOffWorkspaceFormBuilder = ViewBuilderFactory.CreateApplicationFormBuilder<MultiLaneLaserOnOffFormSmallFont, MultiLaneLaserOnOffUpPresenter, IMultiLaneLaserOnOffModelProvider, IMultiLaneLaserOnOffView>();

            RegisterStaticBuilder(m_LaserOnOffCallerBuilder);
            RegisterStaticBuilder(m_laserOnOffWorkspaceFormBuilder);
            // The hook runs after both builders are registered, so overrides can rely on them.
            OnAppInitialize();
        }

        protected sealed override void OnApplicationConnectorActivate()
        {
            // A new form is built on every activation, because deactivation disposes the previous
            // one.
            LaserOnOffForm = m_laserOnOffWorkspaceFormBuilder.CreateForm();
            LaserOnOffForm.Text = Properties.LanguageResources.LasersOnOff;
            LaserOnOffForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            OnAppActivate();
        }

        protected sealed override void OnApplicationConnectorDeactivate()
        {            
            // The subclass hook runs before disposal, so an override can still use LaserOnOffForm.
            // Deactivating without a prior activation would dereference a null form.
            OnAppDeactivate();            
            LaserOnOffForm.Dispose();
            LaserOnOffForm = null;
        }

        protected override void OnApplicationConnectorUnInitialize()
        {
            OnAppUninitialize();
        }

        protected sealed override ViewID GetOpticalSharedUIItemId(PortPosition portPosition)
        {
            // Port1 and Main share the port 1 indicator; every other position falls to the port 2
            // indicator.
            switch (portPosition)
            {
                case PortPosition.Port1:
                case PortPosition.Main:
                    return SharedUIItems.Port1DatacomOpticalPortStatusIndicator;
                default:
                    return SharedUIItems.Port2DatacomOpticalPortStatusIndicator;
            }
        }

        protected sealed override ViewID GetElectricalSharedUIItemId(PortPosition portPosition)
        {
            // Uses the same position mapping as GetOpticalSharedUIItemId, so the two switches
            // should be changed together.
            switch (portPosition)
            {
                case PortPosition.Port1:
                case PortPosition.Main:
                    return SharedUIItems.Port1DatacomElectricalPortStatusIndicator;
                default:
                    return SharedUIItems.Port2DatacomElectricalPortStatusIndicator;
            }
        }

        [CoverageExcludeAttribute]
        protected virtual void OnAppInitialize() { }

        [CoverageExcludeAttribute]
        protected virtual void OnAppDeactivate() { }

        [CoverageExcludeAttribute]
        protected virtual void OnAppActivate() { }

        [CoverageExcludeAttribute]
        protected virtual void OnAppUninitialize() { }
    }
}
