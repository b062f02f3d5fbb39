/*
 * Shows which test application is active by copying its name and icon from the layout parameters
 * onto the view. On disconnect, the view is reset to an empty name and no icon.
 */
using System;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.Core
{
    public class TestApplicationIndicatorPresenter : DbModelApplicationViewPresenter
    {
        private readonly ITestApplicationIndicatorView m_testApplicationIndicatorView;
        private readonly ITestApplicationIndicatorLayoutParam m_layoutParam;

        public TestApplicationIndicatorPresenter(ITestApplicationIndicatorView view, ITestApplicationIndicatorLayoutParam layoutParam,
            IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory) :
                base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            m_testApplicationIndicatorView = view;
            m_layoutParam = layoutParam;
        }

        /// <summary>
        /// The values are read from the layout parameters at each connect, so a reconnect picks up
        /// whatever they hold at that moment.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            m_testApplicationIndicatorView.TestApplicationName = m_layoutParam.ApplicationName;
            m_testApplicationIndicatorView.TestApplicationIcon = m_layoutParam.ApplicationIcon;
        }

        protected sealed override void OnApplicationDisconnectView()
        {
            // An empty string rather than null is used for the name, while the icon is cleared to
            // null.
            m_testApplicationIndicatorView.TestApplicationName = String.Empty;
            m_testApplicationIndicatorView.TestApplicationIcon = null;
        }
    }
}
