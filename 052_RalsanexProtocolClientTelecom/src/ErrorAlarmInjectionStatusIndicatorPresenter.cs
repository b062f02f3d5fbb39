/*
 * Drives a tool-strip status indicator that shows error and alarm injection status. The view and
 * model provider are checked for null and stored when the presenter is built. Connecting the
 * models adds no distributions in this class. Disconnecting the models clears the indicator icon.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.SonetSdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Presenter for the error/alarm injection status indicator. Consumers are responsible for 
    /// providing the model provider and the view.
    /// </summary>
    public class ErrorAlarmInjectionStatusIndicatorPresenter : DbModelApplicationViewPresenter
    {
        #region Fields

        /// <summary>
        /// Tool-strip indicator whose icon this presenter controls.
        /// </summary>
        private readonly IToolStripStatusIndicatorView m_view;

        /// <summary>
        /// Overhead override general status provider. It is checked for null and stored, but no
        /// model from it is subscribed in this class.
        /// </summary>
        private readonly IOhOverrideGeneralStatusModelProvider m_modelProvider; 

        #endregion

        public ErrorAlarmInjectionStatusIndicatorPresenter(IToolStripStatusIndicatorView view, IOhOverrideGeneralStatusModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory) : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            m_view = view;
            m_modelProvider = modelProvider;
        }

        #region DbModelApplicationViewPresenter.OnApplicationConnectModels(), OnApplicationDisconnectModels()

        /// <summary>
        /// Adds no distributions, so nothing reaches the indicator through this class while the
        /// models are connected.
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
            // A null icon removes the indicator from view when the models go away.
            m_view.IndicatorIcon = null;
        }

        #endregion
    }
}
