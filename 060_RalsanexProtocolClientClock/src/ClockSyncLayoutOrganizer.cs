using System.Collections.Generic;
using System.Linq;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Client.Clock
{
    /// <summary>
    /// Implementation of Layout Organizer for Clock Sync application
    /// </summary>
    public class ClockSyncLayoutOrganizer : ApplicationCoreUILayoutOrganizer, IClockSyncLayoutOrganizer
    {
        #region Constants

        /// <summary>
        /// ID for the Clock sync help page
        /// </summary>
        const int ClockSyncHelpID = 1000002;

        #endregion //Constants

        #region Fields

        /// <summary>
        /// Builder for the Clock Sync page
        /// </summary>
        private IApplicationPageBuilder m_clockSyncPageBuilder;

        /// <summary>
        /// View ID of the Clock Sync page
        /// </summary>
        private ViewID m_clockSyncPageID;

        /// <summary>
        /// Builder for the Clock Sync status indicator presenter
        /// </summary>
        private ISharedUIItemPresenterBuilder m_clockSyncStatusIndicatorPresenterBuilder;

        #endregion //Fields

        #region Construction

        /// <summary>
        /// Standard constructor.
        /// </summary>
        /// <param name="organizationID">The ID for the organizer</param>
        /// <param name="servicesProvider">Field Organizer service provider.</param>
        public ClockSyncLayoutOrganizer(OrganizationID organizationID, IApplicationCoreUILayoutOrganizerServicesProvider servicesProvider)
            : base(organizationID, servicesProvider)
        {
        }

        #endregion // Construction

        #region Methods - Protocol (Layout Organizer)

        /// <summary>
        /// This function gets called when it's time to register all shared ui element builders with the layout organizer
        /// </summary>
        protected override void OnApplicationPreInitialize()
        {
            // The status indicator builder is created and registered in pre-initialize rather than
            // initialize, so it exists before runtime UI elements are built. Activate later hands
            // this same instance to the shared layout, so replacing it here alone would leave the
            // two out of step.
            m_clockSyncStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<ClockSyncStatusIndicatorPresenter, IClockSyncStatusIndicatorModelProvider, IClockSyncStatusIndicatorView>();

            // registering presenter builders
            this.RegisterStaticBuilder(m_clockSyncStatusIndicatorPresenterBuilder);
        }

        /// <summary>
        /// This function gets called when it's time to create all runtime UI elements
        /// </summary>
        protected override void OnApplicationInitialize()
        {
            // Create the view IDs
            m_clockSyncPageID = ViewBuildingServices.CreateViewID(typeof(ClockSyncPage), new ViewContext(OrganizationID));

            // Get the builders for the view IDs
            m_clockSyncPageBuilder = ViewBuilderFactory.CreateApplicationPageBuilder<ClockSyncPage, ClockSyncPresenter, IClockSyncPageModelProvider, IClockSyncView>(m_clockSyncPageID);

            // Create the help page and register it with the application
            IHelpPage clockSyncHelpPage = HelpPageFactory.CreateHelpPage(ClockSyncHelpID);
            // The help page is keyed by the page's view ID. So this registration has to come after
            // that ID is created above, and only once per initialize, because every initialize
            // creates a new view ID.
            HelpRegistrationService.Register(m_clockSyncPageID, clockSyncHelpPage);

            // Register all of the view builders
            this.RegisterStaticBuilder(m_clockSyncPageBuilder);
        }
        
        /// <summary>
        /// This function gets called when it's time to clean up all runtime UI elements
        /// </summary>
        protected override void OnApplicationUninitialize()
        {
            // Publicly exposed IView IDs
            m_clockSyncPageID = null;

            // Builders
            m_clockSyncPageBuilder = null;
            // Setting the builders to null after uninitialize leaves the class unusable until the
            // next initialize. Calling activate or deactivate in that state fails, because both
            // dereference these fields.
            m_clockSyncStatusIndicatorPresenterBuilder = null;
        }

        /// <summary>
        /// This function gets called when it's time to activate all UI elements
        /// </summary>
        protected override void OnApplicationActivate()
        {
            // Add the Clock Sync view
            this.PrimaryApplicationWorkspaceService.ViewRegistration.Add(m_clockSyncPageBuilder,
                ViewBuildingServices.CreateTabViewInfo(Ralsanex.Protocol.Client.Clock.Properties.LanguageResources.Clock, "Clock", true, ClockSyncPageIndex),
                InterfaceTabWorkspaceID);

            // Add the ClockSyncStatusIndicator to the shared position
            this.SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.ClockSyncStatusIndicator, m_clockSyncStatusIndicatorPresenterBuilder);
        }

        /// <summary>
        /// This function gets called when it's time to de-activate all UI elements
        /// </summary>
        protected override void OnApplicationDeactivate()
        {
            // Remove the ClockSyncStatusIndicator from the shared position
            this.SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.ClockSyncStatusIndicator);

            // Remove the main view
            this.PrimaryApplicationWorkspaceService.ViewRegistration.Remove(m_clockSyncPageBuilder.ViewID);
        }

        #endregion //Methods - Protocol (Layout Organizer)

        #region Methods - IClockSyncLayoutOrganizer

        /// <summary>
        /// The ID for the workspace interface tabs.
        /// </summary>
        public ViewID InterfaceTabWorkspaceID 
        {
            // The workspace the clock tab is added to is read only when the application activates.
            // It must be assigned before then, because nothing in this class sets it.
            get;
            set;
        }

        /// <summary>
        /// The index at which the ClockSyncPage should be inserted
        /// </summary>
        public int ClockSyncPageIndex
        {
            // Tab insertion position read at activation. It is zero unless set, so by default the
            // clock tab goes at the index it takes when the caller gives no value.
            get;
            set;
        }

        #endregion //Methods - IClockSyncLayoutOrganizer
    }

}
