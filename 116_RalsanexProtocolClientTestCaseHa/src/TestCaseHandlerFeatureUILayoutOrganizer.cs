/*
 * Supplies the test case handler's shared UI items: a start/stop button, a global status indicator
 * and a reset toolbar item. Pre-initialize creates one presenter builder for each item and
 * registers each as a static builder. Activate adds the three builders to the shared layout
 * registration under their SharedUIItems keys, and deactivate removes them by the same keys.
 * Uninitialize only clears the fields. Pre-initialize must therefore run before activate, or null
 * builders would be handed to the registration.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    public sealed class TestCaseHandlerFeatureUILayoutOrganizer : ApplicationCoreUILayoutOrganizer, ITestCaseHandlerFeatureUILayoutOrganizer
    {
        /// <summary>
        /// Created in OnApplicationPreInitialize and read by OnApplicationActivate; they are null
        /// before pre-initialize and after uninitialize.
        /// </summary>
        private ISharedUIItemPresenterBuilder m_startStopButtonPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_globalStatusIndicatorPresenterBuilder;
        private ISharedUIItemPresenterBuilder m_resetToolBarItemPresenterBuilder;


        public TestCaseHandlerFeatureUILayoutOrganizer(OrganizationID organizationID, IApplicationCoreUILayoutOrganizerServicesProvider servicesProvider)
            : base(organizationID, servicesProvider)
        {
        }

        #region ApplicationUILayoutOrganizer overrides

        protected override void OnApplicationPreInitialize()
        {
            #region Item builder for start/stop button
            // The type arguments are, in order, the presenter, its model provider, its layout
            // parameter type and its view.
            m_startStopButtonPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemParametrizedPresenterBuilder<
                StartStopPresenter,
                IStartStopModelProvider,
                IStartStopViewIDLayoutParam,
                IStartStopView>();

            RegisterStaticBuilder(m_startStopButtonPresenterBuilder);
            #endregion

            #region Item builder for global status indicator

            m_globalStatusIndicatorPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemParametrizedPresenterBuilder<
                GlobalStatusIndicatorPresenter,
                IGlobalStatusAndPassFailIndicatorModelProvider,
                IAlarmIndicatorViewIDLayoutParam,
                IGlobalStatusIndicatorView>();


            RegisterStaticBuilder(m_globalStatusIndicatorPresenterBuilder);
            
            #endregion

            #region Item builder for reset ToolBarItem
            
            // Built with the non-parametrized factory method, so it has no layout parameter type;
            // it reuses the start/stop model provider.
            m_resetToolBarItemPresenterBuilder = SharedUIItemPresenterBuilderFactory.CreateSharedUIItemPresenterBuilder<
                ResetToolBarItemPresenter,
                IStartStopModelProvider,
                IToolBarItemView>();

            RegisterStaticBuilder(m_resetToolBarItemPresenterBuilder);
            
            #endregion
        }

        protected override void OnApplicationInitialize()
        {
        }

        protected override void OnApplicationUninitialize()
        {
            // This only drops the references and leaves the layout registration alone, which
            // deactivate handles; activating after this point needs a new pre-initialize first.
            m_startStopButtonPresenterBuilder = null;
            m_globalStatusIndicatorPresenterBuilder = null;
            m_resetToolBarItemPresenterBuilder = null;
        }

        protected override void OnApplicationActivate()
        {
            // The keys used here must match the keys removed in OnApplicationDeactivate.
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.StartStopButton, m_startStopButtonPresenterBuilder);
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.GlobalStatusIndicator, m_globalStatusIndicatorPresenterBuilder);
            SharedUILayoutRegistration.AddItemPresenterBuilder(SharedUIItems.ResetToolBarItem, m_resetToolBarItemPresenterBuilder);
        }
        protected override void OnApplicationDeactivate()
        {
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.StartStopButton);
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.GlobalStatusIndicator);
            SharedUILayoutRegistration.RemoveItemPresenterBuilder(SharedUIItems.ResetToolBarItem);
        }
        #endregion ApplicationUILayoutOrganizer overrides
    }
}
