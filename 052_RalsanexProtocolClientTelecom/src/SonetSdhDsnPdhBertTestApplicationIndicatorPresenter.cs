using System;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Telecom.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Displays indicator to display that BERT test application is active.
    /// </summary>
    public class SonetSdhDsnPdhBertTestApplicationIndicatorPresenter : DbModelApplicationViewPresenter
    {
        #region Fields

        private readonly ITestApplicationIndicatorView m_testApplicationIndicatorView;
        #endregion
        #region Constructors

        public SonetSdhDsnPdhBertTestApplicationIndicatorPresenter(ITestApplicationIndicatorView view,IModelDistributionManagerFactory modelDistributionManager,
                                                                      IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
          m_testApplicationIndicatorView = view;
        }
        #endregion

        #region Methods

        /// <summary>
        /// The indicator is filled when the view connects and again when the models connect, and
        /// cleared only when the models disconnect. Disconnecting the view does not clear it.
        /// </summary>
        protected sealed override void OnApplicationConnectView()
        {
            m_testApplicationIndicatorView.TestApplicationName = "BERT";
            m_testApplicationIndicatorView.TestApplicationIcon = Resources.BertIcon16x16;
        }

        protected sealed override void OnApplicationConnectModels()
        {
            m_testApplicationIndicatorView.TestApplicationName = "BERT";
            m_testApplicationIndicatorView.TestApplicationIcon = Resources.BertIcon16x16;
        }

        protected sealed override void OnApplicationDisconnectView()
        {
        }

        /// <summary>
        /// Clearing the name and the icon hides the indicator once the BERT application is no
        /// longer active.
        /// </summary>
        protected sealed override void OnApplicationDisconnectModels()
        {
            m_testApplicationIndicatorView.TestApplicationName = String.Empty;
            m_testApplicationIndicatorView.TestApplicationIcon = null;         
        }

        #endregion
    }
}
