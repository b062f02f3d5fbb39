/*
 * Drives the test application indicator view. It shows the name BERT with the BERT icon when the
 * view or the models connect, and clears both when the models disconnect. Disconnecting the view
 * does nothing.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class SonetSdhBertTestApplicationIndicatorPresenter : DbModelApplicationViewPresenter
    {
        private readonly ITestApplicationIndicatorView m_testApplicationIndicatorView;

        public SonetSdhBertTestApplicationIndicatorPresenter(ITestApplicationIndicatorView view, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // The view is kept under its indicator interface so the hooks can set
            // TestApplicationName and TestApplicationIcon.
            m_testApplicationIndicatorView = view;
        }

        protected sealed override void OnApplicationConnectView()
        {
            m_testApplicationIndicatorView.TestApplicationName = "BERT";
            m_testApplicationIndicatorView.TestApplicationIcon = Properties.Resources.BertIcon16x16;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            // Repeating the values here restores the indicator after OnApplicationDisconnectModels
            // has cleared it and the models reconnect.
            m_testApplicationIndicatorView.TestApplicationName = "BERT";
            m_testApplicationIndicatorView.TestApplicationIcon = Properties.Resources.BertIcon16x16;
        }

        protected sealed override void OnApplicationDisconnectView()
        {
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
            // On model disconnect the indicator shows no name (empty string) and no icon (null).
            m_testApplicationIndicatorView.TestApplicationName = string.Empty;
            m_testApplicationIndicatorView.TestApplicationIcon = null;

        }
    }
}
