/*
 * Fills a test application indicator view with a fixed "BERT" label and a 16x16 icon, and blanks
 * it again when the models disconnect.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Telecom.Properties;

namespace Ralsanex.Protocol.Client.Telecom
{
    public class DsnPdhBertTestApplicationIndicatorPresenter : DbModelApplicationViewPresenter
    {
        #region Fields & Constants

        /// <summary>
        /// The same view object given to the base, kept under its indicator interface so the hooks
        /// can set the name and icon.
        /// </summary>
        private readonly ITestApplicationIndicatorView m_testApplicationIndicatorView;

        #endregion

        #region Methods

        #region Explicit Constructors

        public DsnPdhBertTestApplicationIndicatorPresenter(ITestApplicationIndicatorView view,
                                                   IModelDistributionManagerFactory modelDistributionManager,
                                                   IViewItemPresenterFactory viewItemPresenterFactory) :
            base(view,
                 modelDistributionManager,
                 viewItemPresenterFactory)
        {
            m_testApplicationIndicatorView = view;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// The indicator is filled when the view connects and again when the models connect,
        /// and cleared when the models disconnect, not when the view disconnects.
        /// </summary>
        protected override sealed void OnApplicationConnectView()
        {
            // Literal text rather than LanguageResources.Bert, so this label does not change with
            // the localized resources.
            m_testApplicationIndicatorView.TestApplicationName = "BERT";

            m_testApplicationIndicatorView.TestApplicationIcon = Resources.BertIcon16x16;
        }

        protected override sealed void OnApplicationConnectModels()
        {
            // The same two writes as the view hook, so whichever connect runs last leaves
            // identical values.
            m_testApplicationIndicatorView.TestApplicationName = "BERT";

            m_testApplicationIndicatorView.TestApplicationIcon = Resources.BertIcon16x16;
        }

        /// <summary>
        /// Leaves the name and icon as they are.
        /// </summary>
        protected override sealed void OnApplicationDisconnectView()
        {
        }

        protected override sealed void OnApplicationDisconnectModels()
        {
            // Reset to an empty string and a null icon.
            m_testApplicationIndicatorView.TestApplicationName = string.Empty;

            m_testApplicationIndicatorView.TestApplicationIcon = null;
        }

        #endregion

        #endregion
    }
}
